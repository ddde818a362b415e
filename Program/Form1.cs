/*
 * Event handlers of the main form. Two combo boxes turn a named period into from/to dates on a
 * pair of pickers and then refresh their list. Several calendar and panel events, and a timer
 * tick, all forward to scrollBarCalendarz. Menu and ribbon items start helper programs found under
 * the program folder, which get their job through command-line arguments. Every .exe started here
 * is waited for, so the form does not respond until it exits. The invoice actions share one gate:
 * an allowed document type in the current row of dgvSprzedazFV and a subscription date setting not
 * earlier than today.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Program.Properties;

namespace Program
{
    public partial class Form1 : Form
    {
		/// <summary>
		/// Sets dtZlecOd and dtZlecDo from the period text in cbZlecZakresDat, then reloads the
		/// list. The checks are separate ifs, not else-ifs, but the texts differ, so at most one
		/// block matches. Text that matches none leaves both pickers unchanged and still reloads.
		/// </summary>
		private void cbZlecZakresDat_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The open range starts on 1 January 1999 and ends on 31 December of the current year,
			// so dates later in the year are still covered.
			if (cbZlecZakresDat.Text == "Dowolny")
			{
				dtZlecOd.Value = new DateTime(1999, 1, 1);
				dtZlecDo.Value = new DateTime(DateTime.Now.Year, 12, 31);
			}
			if (cbZlecZakresDat.Text == "Bieżący miesiąc")
			{
				// The first day of the current month; the end is one month later minus one day,
				// which is that month's last day. Starting from 1 April gives 1 May minus one day,
				// which is 30 April.
				dtZlecOd.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
				dtZlecDo.Value = dtZlecOd.Value.AddMonths(1).AddDays(-1.0);
			}
			if (cbZlecZakresDat.Text == "Bieżący rok")
			{
				dtZlecOd.Value = new DateTime(DateTime.Now.Year, 1, 1);
				dtZlecDo.Value = dtZlecOd.Value.AddYears(1).AddDays(-1.0);
			}
			// Each named month of the current year uses the same
			// first-day-plus-one-month-minus-one-day rule. For February this gives 28 or 29 by
			// leap year: 1 February to 1 March, minus one day.
			if (cbZlecZakresDat.Text == "Styczeń br.")
			{
				dtZlecOd.Value = new DateTime(DateTime.Now.Year, 1, 1);
				dtZlecDo.Value = dtZlecOd.Value.AddMonths(1).AddDays(-1.0);
			}
			if (cbZlecZakresDat.Text == "Luty br.")
			{
				dtZlecOd.Value = new DateTime(DateTime.Now.Year, 2, 1);
				dtZlecDo.Value = dtZlecOd.Value.AddMonths(1).AddDays(-1.0);
			}
			if (cbZlecZakresDat.Text == "Marzec br.")
			{
				dtZlecOd.Value = new DateTime(DateTime.Now.Year, 3, 1);
				dtZlecDo.Value = dtZlecOd.Value.AddMonths(1).AddDays(-1.0);
			}
			if (cbZlecZakresDat.Text == "Kwiecień br.")
			{
				dtZlecOd.Value = new DateTime(DateTime.Now.Year, 4, 1);
				dtZlecDo.Value = dtZlecOd.Value.AddMonths(1).AddDays(-1.0);
			}
			if (cbZlecZakresDat.Text == "Maj br.")
			{
				dtZlecOd.Value = new DateTime(DateTime.Now.Year, 5, 1);
				dtZlecDo.Value = dtZlecOd.Value.AddMonths(1).AddDays(-1.0);
			}
			if (cbZlecZakresDat.Text == "Czerwiec br.")
			{
				dtZlecOd.Value = new DateTime(DateTime.Now.Year, 6, 1);
				dtZlecDo.Value = dtZlecOd.Value.AddMonths(1).AddDays(-1.0);
			}
			if (cbZlecZakresDat.Text == "Lipiec br.")
			{
				dtZlecOd.Value = new DateTime(DateTime.Now.Year, 7, 1);
				dtZlecDo.Value = dtZlecOd.Value.AddMonths(1).AddDays(-1.0);
			}
			if (cbZlecZakresDat.Text == "Sierpień br.")
			{
				dtZlecOd.Value = new DateTime(DateTime.Now.Year, 8, 1);
				dtZlecDo.Value = dtZlecOd.Value.AddMonths(1).AddDays(-1.0);
			}
			if (cbZlecZakresDat.Text == "Wrzesień br.")
			{
				dtZlecOd.Value = new DateTime(DateTime.Now.Year, 9, 1);
				dtZlecDo.Value = dtZlecOd.Value.AddMonths(1).AddDays(-1.0);
			}
			if (cbZlecZakresDat.Text == "Październik br.")
			{
				dtZlecOd.Value = new DateTime(DateTime.Now.Year, 10, 1);
				dtZlecDo.Value = dtZlecOd.Value.AddMonths(1).AddDays(-1.0);
			}
			if (cbZlecZakresDat.Text == "Listopad br.")
			{
				dtZlecOd.Value = new DateTime(DateTime.Now.Year, 11, 1);
				dtZlecDo.Value = dtZlecOd.Value.AddMonths(1).AddDays(-1.0);
			}
			if (cbZlecZakresDat.Text == "Grudzień br.")
			{
				dtZlecOd.Value = new DateTime(DateTime.Now.Year, 12, 1);
				dtZlecDo.Value = dtZlecOd.Value.AddMonths(1).AddDays(-1.0);
			}
			// The reload with argument "0" is skipped while the wczytuje field is true, so setting
			// the pickers at that time does not trigger TabelaSerwisZlecenia.
			if (!wczytuje)
			{
				TabelaSerwisZlecenia("0");
			}
		}

		/// <summary>
		/// The same period mapping as cbZlecZakresDat_SelectedIndexChanged, for dtRezOd and
		/// dtRezDo, plus relative shifts of the current values. btSzukaj_Click runs at the end in
		/// every case, even when no text matched.
		/// </summary>
		private void cbRezZakres_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbRezZakres.Text == "Dowolny")
			{
				// Unlike the other options, this one sets dtRezDo even when that picker is hidden.
				dtRezOd.Value = new DateTime(1999, 1, 1);
				dtRezDo.Value = new DateTime(DateTime.Now.Year, 12, 31);
			}
			if (cbRezZakres.Text == "Bieżący miesiąc")
			{
				dtRezOd.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
				// The end date is only recalculated when dtRezDo is visible. A hidden picker keeps
				// its old value while the start date moves.
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezOd.Value.AddMonths(1).AddDays(-1.0);
				}
			}
			if (cbRezZakres.Text == "Bieżący rok")
			{
				dtRezOd.Value = new DateTime(DateTime.Now.Year, 1, 1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezOd.Value.AddYears(1).AddDays(-1.0);
				}
			}
			if (cbRezZakres.Text == "Styczeń br.")
			{
				dtRezOd.Value = new DateTime(DateTime.Now.Year, 1, 1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezOd.Value.AddMonths(1).AddDays(-1.0);
				}
			}
			if (cbRezZakres.Text == "Luty br.")
			{
				dtRezOd.Value = new DateTime(DateTime.Now.Year, 2, 1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezOd.Value.AddMonths(1).AddDays(-1.0);
				}
			}
			if (cbRezZakres.Text == "Marzec br.")
			{
				dtRezOd.Value = new DateTime(DateTime.Now.Year, 3, 1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezOd.Value.AddMonths(1).AddDays(-1.0);
				}
			}
			if (cbRezZakres.Text == "Kwiecień br.")
			{
				dtRezOd.Value = new DateTime(DateTime.Now.Year, 4, 1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezOd.Value.AddMonths(1).AddDays(-1.0);
				}
			}
			if (cbRezZakres.Text == "Maj br.")
			{
				dtRezOd.Value = new DateTime(DateTime.Now.Year, 5, 1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezOd.Value.AddMonths(1).AddDays(-1.0);
				}
			}
			if (cbRezZakres.Text == "Czerwiec br.")
			{
				dtRezOd.Value = new DateTime(DateTime.Now.Year, 6, 1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezOd.Value.AddMonths(1).AddDays(-1.0);
				}
			}
			if (cbRezZakres.Text == "Lipiec br.")
			{
				dtRezOd.Value = new DateTime(DateTime.Now.Year, 7, 1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezOd.Value.AddMonths(1).AddDays(-1.0);
				}
			}
			if (cbRezZakres.Text == "Sierpień br.")
			{
				dtRezOd.Value = new DateTime(DateTime.Now.Year, 8, 1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezOd.Value.AddMonths(1).AddDays(-1.0);
				}
			}
			if (cbRezZakres.Text == "Wrzesień br.")
			{
				dtRezOd.Value = new DateTime(DateTime.Now.Year, 9, 1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezOd.Value.AddMonths(1).AddDays(-1.0);
				}
			}
			if (cbRezZakres.Text == "Październik br.")
			{
				dtRezOd.Value = new DateTime(DateTime.Now.Year, 10, 1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezOd.Value.AddMonths(1).AddDays(-1.0);
				}
			}
			if (cbRezZakres.Text == "Listopad br.")
			{
				dtRezOd.Value = new DateTime(DateTime.Now.Year, 11, 1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezOd.Value.AddMonths(1).AddDays(-1.0);
				}
			}
			if (cbRezZakres.Text == "Grudzień br.")
			{
				dtRezOd.Value = new DateTime(DateTime.Now.Year, 12, 1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezOd.Value.AddMonths(1).AddDays(-1.0);
				}
			}
			// The relative options shift the current picker values instead of setting fixed ones,
			// so picking one again shifts again. The end date is shifted as the day after it, so a
			// month's last day stays the last day: Feb 28 becomes Mar 31.
			if (cbRezZakres.Text == "-  miesiąc")
			{
				dtRezOd.Value = dtRezOd.Value.AddMonths(-1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezDo.Value.AddDays(1.0).AddMonths(-1).AddDays(-1.0);
				}
			}
			if (cbRezZakres.Text == "+ miesiąc")
			{
				dtRezOd.Value = dtRezOd.Value.AddMonths(1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezDo.Value.AddDays(1.0).AddMonths(1).AddDays(-1.0);
				}
			}
			if (cbRezZakres.Text == "-  rok")
			{
				dtRezOd.Value = dtRezOd.Value.AddYears(-1);
				if (dtRezDo.Visible)
				{
					// AddYears keeps the month and day. A 29 February end date becomes 28 February
					// in a non-leap year.
					dtRezDo.Value = dtRezDo.Value.AddYears(-1);
				}
			}
			if (cbRezZakres.Text == "+ rok")
			{
				dtRezOd.Value = dtRezOd.Value.AddYears(1);
				if (dtRezDo.Visible)
				{
					dtRezDo.Value = dtRezDo.Value.AddYears(1);
				}
			}
			// The search handler is called with null sender and arguments, so it must not depend
			// on either.
			btSzukaj_Click(null, null);
		}

		private void calendarView1_SelectedOwnerChanged(object sender, DevComponents.DotNetBar.Schedule.SelectedOwnerChangedEventArgs e)
		{
			// Passes 3 and this handler's own name; the timer tick, the tooltip event and the
			// panel hover make the same call, each with its own name.
			scrollBarCalendarz(3, "calendarView1_SelectedOwnerChanged");
		}

		private void calendarView1_ToolTipShowing(object sender, EventArgs e)
		{
			scrollBarCalendarz(3, "calendarView1_ToolTipShowing");
		}

		private void panelWypozyczalnia_MouseHover(object sender, EventArgs e)
		{
			scrollBarCalendarz(3, "panelWypozyczalnia_MouseHover");
		}

		private void tabZlecenia_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Any exception from szczegolyRezerwacja is dropped, so changing tabs never shows
				// an error.
				szczegolyRezerwacja();
			}
			catch
			{
			}
		}

		private void dgvZleceniaLista_MouseUp(object sender, MouseEventArgs e)
		{
			multiselectRow(dgvZleceniaLista);
		}

		private void timerScrollBarCalendarz_Tick(object sender, EventArgs e)
		{
			scrollBarCalendarz(3, "timerScrollBarCalendarz_Tick");
		}

		private void calendarView1_TimeLineViewScrollDateChanged(object sender, DevComponents.DotNetBar.Schedule.DateChangeEventArgs e)
		{
		}

		private void raportDobowyFiskalnyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Builds initials from the first letters of at most the first two space-separated
			// parts of the user's stored name. A name of two words gives two letters.
			string pracownik = "";
			try
			{
				string pracownikNazwiskoImie = Settings.Default.programUzytkownikNazwiskoImie;
				string[] separator = new string[1] { " " };
				// StringSplitOptions.None keeps empty parts, so a double space yields an empty
				// part. Its Substring throws, and the catch keeps only the initials gathered so
				// far.
				string[] nazwiskoImie = pracownikNazwiskoImie.Split(separator, StringSplitOptions.None);
				int licz = 0;
				string[] array = nazwiskoImie;
				for (int i = 0; i < array.Length; i++)
				{
					if (licz > 1)
					{
						break;
					}
					pracownik += nazwiskoImie[licz].Substring(0, 1);
					licz++;
				}
			}
			catch
			{
			}
			// Polish letters with diacritics are mapped to plain ASCII letters, upper and lower
			// case, before the initials go on the helper's command line.
			pracownik = pracownik.Replace("ó", "o").Replace("Ó", "O").Replace("ę", "e")
				.Replace("Ę", "E")
				.Replace("ś", "s")
				.Replace("Ś", "S")
				.Replace("ą", "a")
				.Replace("Ą", "A")
				.Replace("ż", "z")
				.Replace("Ż", "Z")
				.Replace("ź", "z")
				.Replace("Ź", "Z")
				.Replace("ć", "c")
				.Replace("Ć", "C")
				.Replace("ń", "n")
				.Replace("Ń", "N")
				.Replace("ł", "l")
				.Replace("Ł", "L");
			try
			{
				// The placeholder text stored in DfDrukarka means no printer was chosen, so only a
				// message is shown.
				if (Settings.Default.DfDrukarka == "Wybierz drukarkę fiskalną")
				{
					MessageBox.Show("Nie wybrano drukarki fiskalnej w ustawieniach programu");
					return;
				}
				if (Settings.Default.DfDrukarka == "Novitus XML online")
				{
					ProcessStartInfo novitus = new ProcessStartInfo
					{
						FileName = Application.StartupPath + "\\drNovitus\\novitus.exe"
					};
					// Arguments are, each in double quotes: the connection string, "RD", "1" and
					// the initials. The second supported printer setting passes the same four
					// arguments to its own helper.
					novitus.Arguments = "\"" + Settings.Default.connectString + "\"" + " \"RD\"" + " \"1\"" + " \"" + pracownik + "\"";
					// Waits for the helper to exit, so the form is blocked while it runs.
					Process.Start(novitus).WaitForExit();
					return;
				}
				if (Settings.Default.DfDrukarka == "Posnet online")
				{
					ProcessStartInfo posnet = new ProcessStartInfo
					{
						FileName = Application.StartupPath + "\\drPosnet\\Posnet.exe"
					};
					posnet.Arguments = "\"" + Settings.Default.connectString + "\"" + " \"RD\"" + " \"1\"" + " \"" + pracownik + "\"";
					Process.Start(posnet).WaitForExit();
				}
				else
				{
					// Any other printer setting only gets this message. Exceptions from starting
					// either helper are swallowed, so a missing helper file ends the handler with
					// no message.
					MessageBox.Show("Jeszcze nie obsługujemy raportu dobowego tej drukarki\r\nWykonaj go z Drukarki fiskalnej");
				}
			}
			catch
			{
			}
		}

		private void kartaProduktowToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Needs the permission code "91200002" from uprawnieniaOdczt before anything else
			// happens.
			if (!uprawnieniaOdczt("91200002"))
			{
				MessageBox.Show("Nie masz uprawnień do tej czynności", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			DataGridView aktywnaTabela = null;
			// The order id is taken from dgvSerwisGt when programWybrany is "SerwisGT", and from
			// dgvOptyk for any other value.
			if (Settings.Default.programWybrany == "SerwisGT")
			{
				aktywnaTabela = dgvSerwisGt;
			}
			else
			{
				aktywnaTabela = dgvOptyk;
			}
			zlecenieBB f39 = new zlecenieBB();
			try
			{
				// With no current row, or a null cell, this line throws. The catch then shows the
				// same select-an-order tooltip as a non-positive id.
				f39.idZlecenia = aktywnaTabela.CurrentRow.Cells["zl_id"].Value.ToString();
				// The dialog opens only for an id above zero. A zero or negative id falls through
				// to the tooltip, and a non-numeric id throws into the catch.
				if (Convert.ToInt64(aktywnaTabela.CurrentRow.Cells["zl_id"].Value.ToString()) > 0)
				{
					f39.ShowDialog();
					return;
				}
				toolTip11.ToolTipTitle = "Zaznacz zlecenie";
				toolTip11.ToolTipIcon = ToolTipIcon.Warning;
				// Shows the warning for 3000 ms at offset 50,50 from label11.
				toolTip11.Show("\r\nProszę zaznaczyć zlecenie", label11, 50, 50, 3000);
			}
			catch
			{
				toolTip11.ToolTipTitle = "Zaznacz zlecenie";
				toolTip11.ToolTipIcon = ToolTipIcon.Warning;
				toolTip11.Show("\r\nProszę zaznaczyć zlecenie", label11, 50, 50, 3000);
			}
		}

		private void ustawieniaStronyWydrukToolStripMenuItem_Click(object sender, EventArgs e)
		{
			new drukujUstawieniaStrony().ShowDialog();
		}

		private void pomocZdalnaStronaWwwToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Hands the web address to the shell, which opens it with the default handler. Nothing
			// waits for it.
			Process.Start("https://helpdesk.example/pomoc-techniczna");
		}

		private void inicjalizujSprawdzKSeFToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// The OS bitness, not the bitness of this process, picks which runtime registry
				// branch and installer are used.
				bool system64bit = Environment.Is64BitOperatingSystem;
				string pathToCheck = "";
				if (system64bit)
				{
					pathToCheck = "SOFTWARE\\dotnet\\Setup\\InstalledVersions\\x64\\sharedfx\\Microsoft.WindowsDesktop.App";
				}
				else
				{
					pathToCheck = "SOFTWARE\\dotnet\\Setup\\InstalledVersions\\x86\\sharedfx\\Microsoft.WindowsDesktop.App";
				}
				// The runtime counts as present if this key exists under HKEY_LOCAL_MACHINE; its
				// contents are not read.
				RegistryKey key = Registry.LocalMachine.OpenSubKey(pathToCheck);
				if (key == null)
				{
					if (system64bit)
					{
						// A local installer is run if it is already on disk. Otherwise
						// FormPobieracz downloads it to that path, and the installer runs only if
						// the dialog returns OK.
						if (File.Exists("C:\\ValraNex_install\\install_m\\windowsdesktop-runtime-8.0.23-win-x64.exe"))
						{
							// Passive install without restart; the handler waits for it to finish
							// before it starts the helper.
							Process.Start("C:\\ValraNex_install\\install_m\\windowsdesktop-runtime-8.0.23-win-x64.exe", "/install /passive /norestart").WaitForExit();
						}
						else
						{
							FormPobieracz f30 = new FormPobieracz("https://pliki.example/!valranexpakiet/!install/windowsdesktop-runtime-8.0.23-win-x64.exe", "C:\\ValraNex_install\\install_m\\windowsdesktop-runtime-8.0.23-win-x64.exe");
							if (f30.ShowDialog() == DialogResult.OK)
							{
								Process.Start("C:\\ValraNex_install\\install_m\\windowsdesktop-runtime-8.0.23-win-x64.exe", "/install /passive /norestart").WaitForExit();
							}
						}
					}
					else if (File.Exists("C:\\ValraNex_install\\install_m\\windowsdesktop-runtime-8.0.23-win-x86.exe"))
					{
						Process.Start("C:\\ValraNex_install\\install_m\\windowsdesktop-runtime-8.0.23-win-x86.exe", "/install /passive /norestart").WaitForExit();
					}
					else
					{
						FormPobieracz f31 = new FormPobieracz("https://pliki.example/!valranexpakiet/!install/windowsdesktop-runtime-8.0.23-win-x86.exe", "C:\\ValraNex_install\\install_m\\windowsdesktop-runtime-8.0.23-win-x86.exe");
						if (f31.ShowDialog() == DialogResult.OK)
						{
							Process.Start("C:\\ValraNex_install\\install_m\\windowsdesktop-runtime-8.0.23-win-x86.exe", "/install /passive /norestart").WaitForExit();
						}
					}
				}
				// The helper lives in the ksef subfolder of the application base directory, and
				// that folder is also its working directory.
				string basePathLocal = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory));
				ProcessStartInfo startInfo = new ProcessStartInfo
				{
					FileName = Path.Combine(basePathLocal, "ksef", "KSeF_ValraNex.exe"),
					Arguments = "test " + Settings.Default.programUzytkownikId,
					WorkingDirectory = Path.Combine(basePathLocal, "ksef")
				};
				Process process = new Process
				{
					StartInfo = startInfo
				};
				process.Start();
				process.WaitForExit();
			}
			catch (Exception ex)
			{
				// Shows the short message first and then the full exception text, including the
				// stack trace.
				MessageBox.Show(ex.Message);
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Runs the helper in "wysylka" mode for one document. This call sits outside any try, so a
		/// missing current row throws to the caller, whose catch shows the select-a-document
		/// tooltip.
		/// </summary>
		private void WyslijDoKsefOnline(string IdDokumentu)
		{
			// Only the types FV, FVp, FVM and FVkr go on; any other type only gets a message.
			if (dgvSprzedazFV.CurrentRow.Cells["Typ"].Value.ToString() != "FV" && dgvSprzedazFV.CurrentRow.Cells["Typ"].Value.ToString() != "FVp" && dgvSprzedazFV.CurrentRow.Cells["Typ"].Value.ToString() != "FVM" && dgvSprzedazFV.CurrentRow.Cells["Typ"].Value.ToString() != "FVkr")
			{
				MessageBox.Show("Do KSeF wysyłamy dokumenty typu: FV, FVkr, FVp i FVM.");
				return;
			}
			// Today is written as yyyyMMdd digits and read as a number, so later days compare as
			// larger. A subscription date equal to today still passes, since the test is strictly
			// less-than.
			if (Settings.Default.programAbonamentData < Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd")))
			{
				MessageBox.Show("Opcja dostępna dla posiadaczy aktualnego abonamentu.");
				return;
			}
			try
			{
				string basePathLocal = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory));
				ProcessStartInfo startInfo = new ProcessStartInfo
				{
					FileName = Path.Combine(basePathLocal, "ksef", "KSeF_ValraNex.exe"),
					Arguments = "wysylka " + IdDokumentu + " " + Settings.Default.programUzytkownikId,
					WorkingDirectory = Path.Combine(basePathLocal, "ksef")
				};
				Process process = new Process
				{
					StartInfo = startInfo
				};
				process.Start();
				process.WaitForExit();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void KsefWyslijOnline_Click(object sender, EventArgs e)
		{
			try
			{
				// Sending happens only when czyEdytowanyDokumentZlecenie returns false for this
				// document id and programWybrany. After the helper exits, the sales list is
				// refreshed.
				if (!zlecenieClass.czyEdytowanyDokumentZlecenie(dgvSprzedazFV.CurrentRow.Cells["dok_id"].Value.ToString(), Settings.Default.programWybrany, false))
				{
					WyslijDoKsefOnline(dgvSprzedazFV.CurrentRow.Cells["dok_id"].Value.ToString());
					btSprzedazSzukaj_Click(null, null);
				}
			}
			catch
			{
				toolTip11.ToolTipTitle = "Zaznacz dokument";
				toolTip11.ToolTipIcon = ToolTipIcon.Warning;
				toolTip11.Show("\r\nProszę zaznaczyć dokument", label28, 50, 50, 3000);
			}
		}

		/// <summary>
		/// Same checks and helper as WyslijDoKsefOnline, but in "offline" mode.
		/// </summary>
		private void GenerujKodyQrOffline(string IdDokumentu)
		{
			if (dgvSprzedazFV.CurrentRow.Cells["Typ"].Value.ToString() != "FV" && dgvSprzedazFV.CurrentRow.Cells["Typ"].Value.ToString() != "FVp" && dgvSprzedazFV.CurrentRow.Cells["Typ"].Value.ToString() != "FVM" && dgvSprzedazFV.CurrentRow.Cells["Typ"].Value.ToString() != "FVkr")
			{
				MessageBox.Show("Do KSeF wysyłamy dokumenty typu: FV, FVkr, FVp i FVM.");
				return;
			}
			if (Settings.Default.programAbonamentData < Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd")))
			{
				MessageBox.Show("Opcja dostępna dla posiadaczy aktualnego abonamentu.");
				return;
			}
			try
			{
				string basePathLocal = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory));
				ProcessStartInfo startInfo = new ProcessStartInfo
				{
					FileName = Path.Combine(basePathLocal, "ksef", "KSeF_ValraNex.exe"),
					Arguments = "offline " + IdDokumentu + " " + Settings.Default.programUzytkownikId,
					WorkingDirectory = Path.Combine(basePathLocal, "ksef")
				};
				Process process = new Process
				{
					StartInfo = startInfo
				};
				process.Start();
				process.WaitForExit();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void ksefOffline_Click(object sender, EventArgs e)
		{
			try
			{
				// The same gate and refresh as KsefWyslijOnline_Click; any exception, such as
				// having no current row, becomes the select-a-document tooltip on label28.
				if (!zlecenieClass.czyEdytowanyDokumentZlecenie(dgvSprzedazFV.CurrentRow.Cells["dok_id"].Value.ToString(), Settings.Default.programWybrany, false))
				{
					GenerujKodyQrOffline(dgvSprzedazFV.CurrentRow.Cells["dok_id"].Value.ToString());
					btSprzedazSzukaj_Click(null, null);
				}
			}
			catch
			{
				toolTip11.ToolTipTitle = "Zaznacz dokument";
				toolTip11.ToolTipIcon = ToolTipIcon.Warning;
				toolTip11.Show("\r\nProszę zaznaczyć dokument", label28, 50, 50, 3000);
			}
		}

		/// <summary>
		/// Applies the type and subscription checks inline, before the czyEdytowanyDokumentZlecenie
		/// check. Only then does it open the KSeF dialog with the document id and type.
		/// </summary>
		private void ribbonButton179_Click(object sender, EventArgs e)
		{
			try
			{
				if (dgvSprzedazFV.CurrentRow.Cells["Typ"].Value.ToString() != "FV" && dgvSprzedazFV.CurrentRow.Cells["Typ"].Value.ToString() != "FVp" && dgvSprzedazFV.CurrentRow.Cells["Typ"].Value.ToString() != "FVM" && dgvSprzedazFV.CurrentRow.Cells["Typ"].Value.ToString() != "FVkr")
				{
					MessageBox.Show("Do KSeF wysyłamy dokumenty typu: FV, FVkr, FVp i FVM.");
				}
				else if (Settings.Default.programAbonamentData < Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd")))
				{
					MessageBox.Show("Opcja dostępna dla posiadaczy aktualnego abonamentu.");
				}
				else if (!zlecenieClass.czyEdytowanyDokumentZlecenie(dgvSprzedazFV.CurrentRow.Cells["dok_id"].Value.ToString(), Settings.Default.programWybrany, false))
				{
					new KSeF(dgvSprzedazFV.CurrentRow.Cells["dok_id"].Value.ToString(), dgvSprzedazFV.CurrentRow.Cells["Typ"].Value.ToString()).ShowDialog();
					// The sales list is refreshed after the dialog closes, whatever its result.
					btSprzedazSzukaj_Click(null, null);
				}
			}
			catch
			{
				toolTip11.ToolTipTitle = "Zaznacz dokument";
				toolTip11.ToolTipIcon = ToolTipIcon.Warning;
				toolTip11.Show("\r\nProszę zaznaczyć dokument", label28, 50, 50, 3000);
			}
		}
	}
}
