/*
 * Tests the contracts window against a database shared by the "baza" collection. The constructor
 * points the main program's settings at that database and seeds three contracts once. Each test
 * runs a window on the UI thread through Okna.Uruchom. Values are captured into locals there and
 * asserted after the window ends. Message boxes that Okna closes are read back through Komunikaty.
 */
using System.ComponentModel;
using System.Configuration;
using System.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>
/// Contracts window (Program.Umowy): the list with its filters, opened from the main window's menu, printing, and the
/// picking mode for one reservation. Rows of this class: ids 19000-19999, numbers "UM/…".
/// </summary>
[Collection("baza")]
public class UmowyTests
{
    static readonly ApplicationSettingsBase Ustawienia = (ApplicationSettingsBase)Odbicie.Ustawienia(typeof(Program.Umowy).Assembly);

    /// <summary>
    /// xUnit builds a new instance for each test, so the settings and the cleared message list are
    /// reset before every test, while the seed rows are added only once.
    /// </summary>
    public UmowyTests()
    {
        Odbicie.Ustaw(Ustawienia, "connectString", Baza.Polaczenie);
        Odbicie.Ustaw(Ustawienia, "programWybranyPrzeznaczenie", "Samochody");
        Odbicie.Ustaw(Ustawienia, "programWspolpraca", "Tryb samodzielny ValraNex");
        lock (Okna.Komunikaty) Okna.Komunikaty.Clear();
        // Contract 19001 acts as a marker that the seed rows already exist, so a second test skips
        // the inserts of the fixed ids.
        if (Baza.Wartosc("select count(*) from nex_wyp_umowy where umo_id=19001").ToString() != "0") return;
        Baza.Wykonaj("insert into nex_wyp__sl_rezrodzaj (rezr_id, rezr_nazwa, rezr_fakturowanie, rezr_przeznaczenie) values (19001, 'Najem krótki', 'Jednorazowo', 'Samochody'), (19002, 'Najem długi', 'Co miesiąc', 'Samochody')");
        Baza.Wykonaj("insert into nex_wyp__kontrahenci (kh_id, kh_symbol, kh_nazwa, kh_nazwapelna) values (19001, 'UM1', 'Kowalski', 'Jan Kowalski Transport'), (19002, 'UM2', 'Nowak', 'Anna Nowak')");
        // Each tuple is (id, kind, hirer, contract date). Contract 19003 shares hirer 19001 with
        // 19001 and kind 19002 with 19002, so each filter below keeps a different pair.
        foreach ((int id, int rodzaj, int kh, DateTime data) in new[] { (19001, 19001, 19001, new DateTime(2026, 3, 10)), (19002, 19002, 19002, new DateTime(2026, 3, 20)), (19003, 19002, 19001, new DateTime(2026, 5, 5)) })
        {
            // Reservation times are yyyyMMddHHmm strings: 19001 runs from "202603100900" to
            // "202603121700".
            Baza.Wykonaj("insert into nex_wyp__rezerwacje (rez_id, rez_nr, rez_nrpelny, rez_rodzaj, rez_platnikid, rez_przeznaczenie, rez_start, rez_stop, rez_stopOdbior) values (@id, @id, @nr, @rodzaj, @kh, 'Samochody', @od, @do, @do)",
                ("@id", id), ("@nr", "UM/R" + id), ("@rodzaj", rodzaj), ("@kh", kh), ("@od", data.ToString("yyyyMMdd") + "0900"), ("@do", data.AddDays(2).ToString("yyyyMMdd") + "1700"));
            Baza.Wykonaj("insert into nex_wyp_umowy (umo_id, umo_nr, umo_nrpelny, umo_idRez, umo_idKh, umo_dataUmowy) values (@id, @id, @nr, @id, @kh, @data)",
                ("@id", id), ("@nr", "UM/" + id), ("@kh", kh), ("@data", data));
        }
        // Contract 19001 is invoiced.
        Baza.Wykonaj("insert into nex_wyp_dokumenty (dok_id, dok_nrpelny, dok_mnem, dok_typ) values (19001, 'UM/FV1', 'FV', 10)");
        // The invoice date falls in March, which the invoice-date filter in the first test relies
        // on.
        Baza.Wykonaj("insert into nex_wyp_umowyFv (umof_id, umof_idumo, umof_idfv, umof_FVdata) values (19001, 19001, 19001, '20260312')");
    }

    /// <summary>
    /// Reads a designer field of the form by name and casts it to the control type asked for.
    /// </summary>
    static T Kontrolka<T>(Form okno, string nazwa) => (T)Odbicie.Pole(okno, nazwa);

    /// <summary>This class's contract numbers in the list, in the order shown.</summary>
    static List<string> Numery(Form okno) =>
        Kontrolka<DataGridView>(okno, "dgvUmowy").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Nr umowy"].Value.ToString()).Where(n => n.StartsWith("UM/")).ToList();

    /// <summary>
    /// Invokes the search button's handler directly, with a null sender.
    /// </summary>
    static void Szukaj(Form okno) => Odbicie.Wywolaj(okno, "button3_Click", null, EventArgs.Empty);

    /// <summary>
    /// Locked because Okna adds to the list from its timer on the UI thread.
    /// </summary>
    static string Komunikaty()
    {
        lock (Okna.Komunikaty) return string.Join("\n", Okna.Komunikaty);
    }

    // The window remembers its size in the user's settings when it closes: not during tests.
    static void BezZapisu(object s, CancelEventArgs e) => e.Cancel = true;

    [Fact]
    public void ListFiltersByKindNameDatesAndNotInvoicedAndPrintsTheContract()
    {
        List<string> wszystkie = null, rodzaj = null, nazwa = null, daty = null, niezafakturowane = null, poUsuwaniu = null;
        string drukowane = null, rodzajWydruku = null, strona = null;
        File.Delete(Path.Combine(Path.GetTempPath(), "Umowa najmu.html"));
        Ustawienia.SettingsSaving += BezZapisu;
        try
        {
            // The whole session runs on Okna's UI thread. An exception there, such as the failed
            // Assert below, is rethrown by Okna.Uruchom.
            Okna.Uruchom(() =>
            {
                // As the main window's menu item "Umowy najmu" opens it.
                using Program.Form1 glowne = new Program.Form1();
                Odbicie.Wywolaj(glowne, "umowyToolStripMenuItem_Click", null, EventArgs.Empty);
                // Single fails the test if the menu handler opened no contracts window or more
                // than one.
                Program.Umowy okno = Application.OpenForms.OfType<Program.Umowy>().Single();
                wszystkie = Numery(okno);

                // Setting the text reloads the list with no search click: only kind 19002 remains,
                // giving 19002 and 19003.
                Kontrolka<ComboBox>(okno, "cbRodzaj").Text = "Najem długi";
                rodzaj = Numery(okno);
                Kontrolka<ComboBox>(okno, "cbRodzaj").Text = " Wszystkie";

                // Typing in the search box reloads the list with the text as it now stands.
                Kontrolka<TextBox>(okno, "symbol").Text = "kowalski trans";
                // "kowalski trans" matches the full name "Jan Kowalski Transport" of hirer 19001,
                // so contracts 19001 and 19003 remain.
                nazwa = Numery(okno);
                Kontrolka<TextBox>(okno, "symbol").Text = "";

                Kontrolka<CheckBox>(okno, "chUmowy").Checked = true;
                // March 2026 keeps 19001 (10 March) and 19002 (20 March) but drops 19003 (5 May).
                Kontrolka<DateTimePicker>(okno, "dtUmowyOd").Value = new DateTime(2026, 3, 1);
                Kontrolka<DateTimePicker>(okno, "dtUmowyDo").Value = new DateTime(2026, 3, 31);
                Szukaj(okno);
                daty = Numery(okno);

                // Both date filters together, then "not invoiced" on top of the contract dates.
                Kontrolka<CheckBox>(okno, "chFakturowanie").Checked = true;
                Kontrolka<DateTimePicker>(okno, "dtFakturyOd").Value = new DateTime(2026, 3, 1);
                Kontrolka<DateTimePicker>(okno, "dtFakturyDo").Value = new DateTime(2026, 3, 31);
                Szukaj(okno);
                Assert.Equal(new[] { "UM/19001" }, Numery(okno));
                // With only the contract dates left, the "not invoiced" box drops 19001 and keeps
                // 19002.
                Kontrolka<CheckBox>(okno, "chFakturowanie").Checked = false;
                Kontrolka<CheckBox>(okno, "chAktywny").Checked = true;
                niezafakturowane = Numery(okno);
                Kontrolka<CheckBox>(okno, "chUmowy").Checked = false;
                Kontrolka<CheckBox>(okno, "chAktywny").Checked = false;

                // The invoiced contract is not deleted: czyFvDoUmowy names its invoice.
                DataGridView lista = okno.dgvUmowy;
                // The delete handler acts on the current row, so the invoiced contract is selected
                // first. The list is expected unchanged afterwards, and the refusal message is
                // checked after the run.
                lista.CurrentCell = lista.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Nr umowy"].Value.ToString() == "UM/19001").Cells["Nr umowy"];
                Odbicie.Wywolaj(okno, "tBtUsun_Click", null, EventArgs.Empty);
                poUsuwaniu = Numery(okno);

                // Print: the print window opens for the contract's reservation.
                System.Windows.Forms.Timer zegar = new() { Interval = 250 };
                // The timer is started before the print handler is invoked. Its ticks run on this
                // same UI thread and look for the visible print window once its shown_raised field
                // is true.
                zegar.Tick += (s, e) =>
                {
                    Program.Drukuj wydruk = Application.OpenForms.OfType<Program.Drukuj>().FirstOrDefault(f => f.Visible);
                    if (wydruk == null || !(bool)Odbicie.Pole(wydruk, "shown_raised")) return;
                    // Disposed on the first successful tick so the values are read and the window
                    // closed only once.
                    zegar.Dispose();
                    drukowane = wydruk.id;
                    rodzajWydruku = wydruk.rodzajWydruku;
                    // The file was deleted before the run, so its text here comes from this print.
                    strona = File.ReadAllText(Path.Combine(Path.GetTempPath(), "Umowa najmu.html"));
                    wydruk.Close();
                };
                zegar.Start();
                Odbicie.Wywolaj(okno, "tBtDrukuj_Click", null, EventArgs.Empty);
                // Closing the contracts window ends the session. The settings save it would
                // trigger is cancelled by BezZapisu.
                okno.Close();
            }, limitSekund: 60);
        }
        finally { Ustawienia.SettingsSaving -= BezZapisu; }

        Assert.Equal(new[] { "UM/19001", "UM/19002", "UM/19003" }, wszystkie);
        Assert.Equal(new[] { "UM/19002", "UM/19003" }, rodzaj);
        Assert.Equal(new[] { "UM/19001", "UM/19003" }, nazwa);
        Assert.Equal(new[] { "UM/19001", "UM/19002" }, daty);
        Assert.Equal(new[] { "UM/19002" }, niezafakturowane);
        Assert.Equal(wszystkie, poUsuwaniu);
        Assert.Contains("Wystawiono już dokument nr: FV UM/FV1", Komunikaty());
        Assert.Equal("19001", drukowane);
        Assert.Equal("Umowa najmu", rodzajWydruku);
        // The shipped template: the contract's number and date with its reservation and hirer.
        Assert.Contains("Umowa najmu nr UM/19001", strona);
        // ToShortDateString follows the current culture, as the printed page is expected to.
        Assert.Contains("Data umowy: " + new DateTime(2026, 3, 10).ToShortDateString(), strona);
        Assert.Contains("Rezerwacja nr UM/R19001", strona);
        Assert.Contains("Najemca: <B>Kowalski</B>", strona);
    }

    [Fact]
    public void PickingModeListsTheReservationsContractAndDoubleClickPicksIt()
    {
        DialogResult wynik = DialogResult.None;
        string wybrana = null;
        bool filtryWidoczne = true;
        Okna.Uruchom(() =>
        {
            // Setting rezerwacjaId switches the window to picking mode for reservation 19003.
            Program.Umowy okno = new Program.Umowy { rezerwacjaId = "19003", Text = "Umowy do rezerwacji: UM/R19003" };
            System.Windows.Forms.Timer zegar = new() { Interval = 250 };
            zegar.Tick += (s, e) =>
            {
                // ShowDialog blocks this thread's caller, so the timer acts only once the dialog
                // is shown.
                if (!okno.Visible) return;
                zegar.Dispose();
                filtryWidoczne = Kontrolka<CheckBox>(okno, "chUmowy").Visible;
                // A double-click on row 0 is expected to pick that row and close the dialog with
                // OK.
                Odbicie.Wywolaj(okno, "dgvKH_CellDoubleClick", okno.dgvUmowy, new DataGridViewCellEventArgs(0, 0));
            };
            zegar.Start();
            wynik = okno.ShowDialog();
            // Read after ShowDialog returns but before Dispose, while the grid still holds the
            // picked row.
            wybrana = okno.dgvUmowy.CurrentRow.Cells["umo_id"].Value.ToString();
            okno.Dispose();
        }, limitSekund: 60);

        Assert.Equal(DialogResult.OK, wynik);
        Assert.Equal("19003", wybrana);
        Assert.False(filtryWidoczne);
        // No message box may appear in picking mode.
        Assert.Equal("", Komunikaty());
    }
}
