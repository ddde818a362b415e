/*
 * Prints the current document preview, optionally records a fiscal receipt for it, and builds the
 * HTML fragments for the VAT summary and tyre tables. btDrukuj_Click first prints the number of
 * copies set in nrWzorceKopii through webBrowser1, choosing between a silent print and a print
 * dialog. If chFiskalizuj is ticked, it then sends the sale either to an external driver program
 * or through a PosnetThermal object on a COM port. It marks the document as fiscalised in
 * nex_wyp_dokumenty. tabelaTowaryVat and tabelaOponyStandard fill tabelaTowaryVatHTML,
 * tabelaTowaryVatHTMLfull and tabelaOponyHTML from grid rows and rich-text templates, then apply
 * the tabelaCzcionka font and tabelaSize size. The button handlers each check a permission code
 * with uprawnieniaOdczt and stop with a message when it returns false.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.IO.Ports;
using pl.certech.PosnetThermalLibrary;
using System.Diagnostics;



namespace Program
{
    public partial class Drukuj : Form
    {
        /// <summary>
        /// Saves the rendered HTML into the user's temp folder. The file name is rodzajWydruku with
        /// every "/" turned into "_", so a value of "FV/KOR" becomes "FV_KOR.html" directly under
        /// Path.GetTempPath(), which already ends with a separator.
        /// </summary>
        void zapis( string wydrukHtml)
        {
            // The "unicode" encoding name gives UTF-16 little-endian text with a byte-order mark,
            // so anything reading the file back must expect UTF-16 and not UTF-8.
            File.WriteAllText(Path.GetTempPath() + rodzajWydruku.Replace("/", "_") + ".html", wydrukHtml, Encoding.GetEncoding("unicode"));
            return ;
        }

        /// <summary>
        /// Opens the external template editor for the template chosen in cbWzorceWydrukow, then
        /// refreshes the form once the editor has closed.
        /// </summary>
        private void btEdytujWzorzec_Click(object sender, EventArgs e)
        {
            if (uprawnieniaOdczt("10400006") == false)
            {
                MessageBox.Show("Nie masz uprawnień do tej czynności", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            ProcessStartInfo procesStart = new ProcessStartInfo();
             procesStart.FileName = Application.StartupPath + "\\edit.exe";
  
             // Each argument is wrapped in double quotes so a connection string or template value
             // containing spaces reaches edit.exe as a single argument. A null SelectedValue
             // becomes an empty quoted argument through the null-conditional call.
             string arguments = "\"" + polacz.ToString() + "\"";
             arguments +=  " \"" + "Edycja" + "\"";
             arguments +=  " \"" + cbWzorceWydrukow.SelectedValue?.ToString() + "\"";
             arguments +=  " \"" + "email" + "\"";
             procesStart.Arguments = arguments;
 
             // WaitForExit blocks the UI thread until the editor is closed, so the refresh below
             // always sees the edited template.
             Process proc = Process.Start(procesStart);
             proc.WaitForExit();

            // Re-runs the combo box's selection handler with null arguments, so whatever it does
            // for the current template happens again after editing.
            cbWzorceWydrukow_SelectedIndexChanged(null, null);

        }

        /// <summary>
        /// Prints nrWzorceKopii.Value copies, then runs the fiscal receipt block when chFiskalizuj
        /// is ticked, then starts timer2. An early return inside the fiscal block skips
        /// timer2.Start and the DialogResult assignment.
        /// </summary>
        private void btDrukuj_Click(object sender, EventArgs e)
        {
            if (uprawnieniaOdczt("10400001") == false)
            {
                MessageBox.Show("Nie masz uprawnień do tej czynności", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The default timer interval is 750 ms. It becomes 3000 ms only when switching the
            // system default printer to drukarkaDomyslnaChwila did not throw.
            timer2.Interval = 750;

            // The printer choice is repeated for every copy, so with the dialog path the print
            // dialog opens once per copy.
            for (int i = 0; i < nrWzorceKopii.Value; i++)
            {
                // Three cases. If chDrukarkaDomyslna is ticked and no per-print printer is chosen,
                // it prints silently to the current default. If it is not ticked and none is
                // chosen, it sets drukarkaDomyslna as default and shows the dialog. If a printer
                // is chosen, it sets that printer as default and then either prints silently or
                // shows the dialog, depending on the checkbox.
                if (chDrukarkaDomyslna.Checked == true && (drukarkaDomyslnaChwila == "" || drukarkaDomyslnaChwila == "Domyślna Windows"))
                {
                    webBrowser1.Print();
                }
                else
                {

                    if (drukarkaDomyslnaChwila == "" || drukarkaDomyslnaChwila == "Domyślna Windows")
                    {
                        myPrinters.SetDefaultPrinter(drukarkaDomyslna);
                        webBrowser1.ShowPrintDialog();
                    }
                    else
                    {
                        // A failure to switch to the chosen printer is swallowed. Printing then
                        // goes to whatever printer is still the default, and the timer keeps its
                        // 750 ms interval.
                        try
                        {
                            myPrinters.SetDefaultPrinter(drukarkaDomyslnaChwila);
                            timer2.Interval = 3000;
                        }
                        catch
                        {
                        }

                        if (chDrukarkaDomyslna.Checked == true)
                        {
                            webBrowser1.Print();
                        }
                        else
                        {
                            webBrowser1.ShowPrintDialog();
                        }
                    }
                }
            }

            if (chFiskalizuj.Checked == true)
            {
                // Builds the operator tag printed on the receipt: the first letter of at most the
                // first two words of programUzytkownikNazwiskoImie. A setting of "Abc Def Ghi"
                // gives "AD".
                string pracownik = "";
                try
                {
                    string[] slowa = global::Program.Properties.Settings.Default.programUzytkownikNazwiskoImie.Split(new[] { " " }, StringSplitOptions.None);
                    int numerSlowa = 0;
                    foreach (var slowo in slowa)
                    {
                        if (numerSlowa > 1)
                        {
                            break;
                        }

                        // An empty word, for example from two spaces in a row, makes Substring
                        // throw. The catch below keeps only the letters gathered so far, so "Abc
                        // Def" yields "A".
                        pracownik += slowa[numerSlowa].Substring(0, 1);
                        numerSlowa++;
                    }
                }
                catch
                {
                }

                // Swaps Polish diacritic letters for their plain ASCII letters, one character for
                // one, so the operator tag only has basic Latin letters.
                pracownik = pracownik.Replace("ó", "o").Replace("Ó", "O").Replace("ę", "e").Replace("Ę", "E").Replace("ś", "s").Replace("Ś", "S").Replace("ą", "a").Replace("Ą", "A").Replace("ż", "z").Replace("Ż", "Z").Replace("ź", "z").Replace("Ź", "Z").Replace("ć", "c").Replace("Ć", "C").Replace("ń", "n").Replace("Ń", "N").Replace("ł", "l").Replace("Ł", "L");
                // Reads the full document number from the first header row. It throws into the
                // outer flow if dgvNaglowek has no rows or the cell is null, because this line
                // sits outside any try block.
                string nrPelnyNaglowka = dgvNaglowek.Rows[0].Cells["dok_nrpelny"].Value.ToString().Replace("ó", "o").Replace("Ó", "O").Replace("ę", "e").Replace("Ę", "E").Replace("ś", "s").Replace("Ś", "S").Replace("ą", "a").Replace("Ą", "A").Replace("ż", "z").Replace("Ż", "Z").Replace("ź", "z").Replace("Ź", "Z").Replace("ć", "c").Replace("Ć", "C").Replace("ń", "n").Replace("Ń", "N").Replace("ł", "l").Replace("Ł", "L");

                try
                {
                    // The checkbox is cleared before anything is sent. A later click of the print
                    // button therefore prints again without repeating the fiscal receipt, even if
                    // this attempt fails.
                    chFiskalizuj.Checked = false;

                    // The placeholder text means no fiscal printer has been configured. Returning
                    // here leaves the form's DialogResult unset and timer2 stopped.
                    if (global::Program.Properties.Settings.Default.DfDrukarka == "Wybierz drukarkę fiskalną")
                    {
                        MessageBox.Show("Nie wybrano drukarki fiskalnej w ustawieniach programu");
                        return;
                    }
                     else
                     {
                        // Four of the DfDrukarka values hand the whole receipt to a separate
                        // program under the startup folder. Each gets the connectString setting,
                        // the value of id, the literal 1 and the operator tag as quoted arguments.
                        // The call blocks until that program exits, and this form does no database
                        // update for these paths.
                        if (global::Program.Properties.Settings.Default.DfDrukarka == "Elzab MERA/CUBE online")
                        {
                            System.Diagnostics.ProcessStartInfo procesStart = new System.Diagnostics.ProcessStartInfo();
                            procesStart.FileName = System.Windows.Forms.Application.StartupPath + "\\drElzab\\elzab.exe";

                            string arguments = "\"" + global::Program.Properties.Settings.Default.connectString + "\"";
                            arguments += " \"" + id + "\"";
                            arguments += " \"" + 1 + "\"";
                            arguments += " \"" + pracownik + "\"";
                            procesStart.Arguments = arguments;

                            System.Diagnostics.Process proc = System.Diagnostics.Process.Start(procesStart);
                            proc.WaitForExit();


                        }
                        else
                        {
                            if (global::Program.Properties.Settings.Default.DfDrukarka == "Thermal sterownik zewnętrzny")
                            {
                                System.Diagnostics.ProcessStartInfo procesStart = new System.Diagnostics.ProcessStartInfo();
                                procesStart.FileName = System.Windows.Forms.Application.StartupPath + "\\drThermal\\thermal.exe";

                                string arguments = "\"" + global::Program.Properties.Settings.Default.connectString + "\"";
                                arguments += " \"" + id + "\"";
                                arguments += " \"" + 1 + "\"";
                                arguments += " \"" + pracownik + "\"";
                                procesStart.Arguments = arguments;

                                Process proc = System.Diagnostics.Process.Start(procesStart);
                                proc.WaitForExit();
                            }
                            else
                            {
                                if (global::Program.Properties.Settings.Default.DfDrukarka == "Novitus XML online")
                                {
                                    System.Diagnostics.ProcessStartInfo procesStart = new System.Diagnostics.ProcessStartInfo();
                                    procesStart.FileName = System.Windows.Forms.Application.StartupPath + "\\drNovitus\\novitus.exe";

                                    string arguments = "\"" + global::Program.Properties.Settings.Default.connectString + "\"";
                                    arguments += " \"" + id + "\"";
                                    arguments += " \"" + 1 + "\"";
                                    arguments += " \"" + pracownik + "\"";
                                    procesStart.Arguments = arguments;

                                    System.Diagnostics.Process proc = System.Diagnostics.Process.Start(procesStart);
                                    proc.WaitForExit();
                                }
                                else
                                {
                                    if (global::Program.Properties.Settings.Default.DfDrukarka == "Posnet online")
                                    {
                                        System.Diagnostics.ProcessStartInfo procesStart = new System.Diagnostics.ProcessStartInfo();
                                        procesStart.FileName = System.Windows.Forms.Application.StartupPath + "\\drPosnet\\Posnet.exe";

                                        string arguments = "\"" + global::Program.Properties.Settings.Default.connectString + "\"";
                                        arguments += " \"" + id + "\"";
                                        arguments += " \"" + 1 + "\"";
                                        arguments += " \"" + pracownik + "\"";
                                        procesStart.Arguments = arguments;

                                        System.Diagnostics.Process proc = System.Diagnostics.Process.Start(procesStart);
                                        proc.WaitForExit();
                                    }
                                    else
                                    {
                                        // These three DfDrukarka values drive the printer
                                        // in-process through PosnetThermal. The Innova variant
                                        // differs only in its error-handling setup, its sale call
                                        // and its receipt-closing call.
                                        if (global::Program.Properties.Settings.Default.DfDrukarka == "Posnet Thermal lub zgodne z protokołem Thermal" || global::Program.Properties.Settings.Default.DfDrukarka == "EPSON zgodne z protokołem Thermal" || global::Program.Properties.Settings.Default.DfDrukarka == "Innova DF-1 lub Profit EJ zgodne z protokołem Thermal")
                                        {
                                            PosnetThermal t2 = null;

                                            // DfKodowanie selects the character set PosnetThermal
                                            // uses for text. Every value other than the Mazovia
                                            // one falls back to CP1250.
                                            if (global::Program.Properties.Settings.Default.DfKodowanie == "Kodowanie - Mazovia")
                                            {
                                                // laFiskalna collects a running trace of the steps
                                                // reached, so after a failure the label shows how
                                                // far the receipt got.
                                                laFiskalna.Text += "Mazowia";
                                                t2 = new PosnetThermal(PosnetThermal.KodowanieZnakow.Mazovia, true);
                                            }
                                            else
                                            {
                                                laFiskalna.Text += "CP1250";
                                                t2 = new PosnetThermal(PosnetThermal.KodowanieZnakow.CP1250, true);
                                            }

                                            laFiskalna.Text += ", COM" + global::Program.Properties.Settings.Default.DfCom;
                                            // The port name is "COM" plus DfCom, so DfCom 3 opens
                                            // COM3, at fixed settings of 9600 baud, no parity, 8
                                            // data bits and one stop bit.
                                            t2.podlaczDoPortu("COM" + global::Program.Properties.Settings.Default.DfCom, 9600, Parity.None, 8, StopBits.One);

                                            // All later calls need an open port. If
                                            // locCzyPortOtwarty is false, the receipt is skipped
                                            // and the "disconnected" message is shown.
                                            if (t2.locCzyPortOtwarty == true)
                                            {
                                                if (global::Program.Properties.Settings.Default.DfDrukarka == "Innova DF-1 lub Profit EJ zgodne z protokołem Thermal")
                                                {
                                                    laFiskalna.Text += ", b" + "I";
                                                    t2.ustawObslugeBledowInnova();
                                                }
                                                else
                                                {
                                                    laFiskalna.Text += ", b" + "2";
                                                    t2.ustawObslugeBledow2();
                                                }

                                                // A failing cash-drawer command is ignored so that
                                                // it cannot stop the sale from being recorded.
                                                try
                                                {
                                                    if (global::Program.Properties.Settings.Default.DfSzuflada == true)
                                                    {
                                                        t2.OtworzSzuflade();
                                                    }
                                                }
                                                catch
                                                {
                                                }


                                                laFiskalna.Text += ", Nagłówek";
                                                // The buyer's tax number goes on the receipt only
                                                // when DfNipNaParagon is on and the number, with
                                                // dashes and spaces removed, is neither empty nor
                                                // one of the two ten-digit filler values excluded
                                                // here.
                                                if (
                                            global::Program.Properties.Settings.Default.DfNipNaParagon == true
                                            &&
                                                dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("-", "").Replace(" ", "").ToString()
                                                    !=
                                                ""
                                            && dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("-", "").Replace(" ", "").ToString() != "1111111111"
                                            && dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("-", "").Replace(" ", "").ToString() != "0000000000"
                                                    )
                                                {
                                                    // A number that is not exactly ten digits long needs
                                                    // the user's consent. "123-456-78-9" becomes
                                                    // "123456789", length 9, so the user is asked, and
                                                    // "Yes" sends it anyway.
                                                    if (dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("-", "").Replace(" ", "").ToString().Length != 10)
                                                    {
                                                        string dpX = "Nip: " + dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("-", "").Replace(" ", "") + " ma nieprawidłową długość\r\nCzy wprowadzić na paragon?";

                                                        DialogResult dr = MessageBox.Show(dpX, "Nieprawidłowy NIP", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                                        if (dr == System.Windows.Forms.DialogResult.Yes)
                                                        {
                                                            t2.ustawNipOdbiorcy(dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("-", "").Replace(" ", "").ToString());
                                                        }
                                                    }
                                                    else
                                                    {
                                                        t2.ustawNipOdbiorcy(dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("-", "").Replace(" ", "").ToString());
                                                    }

                                                }


                                                // Opens a fiscal receipt declaring
                                                // dgvPozycje.Rows.Count lines. The header text is
                                                // the transliterated document number, then " - ",
                                                // then the operator tag.
                                                t2.rozpocznijParagon(PosnetThermal.TrybDzialania.Fiskalny, dgvPozycje.Rows.Count, nrPelnyNaglowka + " - " + pracownik);

                                                // Lines are sent only when the printer reports
                                                // itself online, with paper and with no mechanism
                                                // error. Otherwise the port is closed and a
                                                // paper/connection message is shown.
                                                if (t2.dle_OnLine == true && t2.dle_BrakPapieru == false && t2.dle_BladMechanizmuSterownika == false)
                                                {
                                                    foreach (DataGridViewRow r in dgvPozycje.Rows)
                                                    {
                                                        // Quantity and gross price are parsed with the
                                                        // current culture's number format. A null cell or
                                                        // unparsable text throws to the outer catch, which
                                                        // leaves the receipt already opened on the printer.
                                                        double ilosc = Convert.ToDouble(r.Cells["dokp_ilosc"].Value.ToString());
                                                        double cena = Convert.ToDouble(r.Cells["dokp_cenabruttopo"].Value.ToString());
                                                        string poz_vat_symbol = "";
                                                        // The row's vat_symbol is compared with DfVatA to
                                                        // DfVatG in that order, and the first match gives
                                                        // the printer's tax letter. If DfVatB and DfVatC
                                                        // hold the same text, a row with it gets "B". A row
                                                        // matching none is sent with an empty letter.
                                                        if (r.Cells["vat_symbol"].Value.ToString() == global::Program.Properties.Settings.Default.DfVatA)
                                                            poz_vat_symbol = "A";

                                                        else if (r.Cells["vat_symbol"].Value.ToString() == global::Program.Properties.Settings.Default.DfVatB)
                                                            poz_vat_symbol = "B";

                                                        else if (r.Cells["vat_symbol"].Value.ToString() == global::Program.Properties.Settings.Default.DfVatC)
                                                            poz_vat_symbol = "C";

                                                        else if (r.Cells["vat_symbol"].Value.ToString() == global::Program.Properties.Settings.Default.DfVatD)
                                                            poz_vat_symbol = "D";

                                                        else if (r.Cells["vat_symbol"].Value.ToString() == global::Program.Properties.Settings.Default.DfVatE)
                                                            poz_vat_symbol = "E";

                                                        else if (r.Cells["vat_symbol"].Value.ToString() == global::Program.Properties.Settings.Default.DfVatF)
                                                            poz_vat_symbol = "F";

                                                        else if (r.Cells["vat_symbol"].Value.ToString() == global::Program.Properties.Settings.Default.DfVatG)
                                                            poz_vat_symbol = "G";


                                                        string nazwa = r.Cells["tw_nazwa"].Value.ToString();
                                                        // Names longer than 39 characters are cut to their
                                                        // first 39, so a 45-character name loses its last 6
                                                        // characters.
                                                        if (r.Cells["tw_nazwa"].Value.ToString().Length > 39)
                                                        {
                                                            nazwa = r.Cells["tw_nazwa"].Value.ToString().Substring(0, 39);
                                                        }

                                                        // Transliteration happens after truncation. Each
                                                        // replacement swaps one character for one, so the
                                                        // name stays within 39 characters.
                                                        if (global::Program.Properties.Settings.Default.DfBezPolskichZnakow == true)
                                                        {
                                                            nazwa = nazwa.Replace("ó", "o").Replace("Ó", "O").Replace("ę", "e").Replace("Ę", "E").Replace("ś", "s").Replace("Ś", "S").Replace("ą", "a").Replace("Ą", "A").Replace("ż", "z").Replace("Ż", "Z").Replace("ź", "z").Replace("Ź", "Z").Replace("ć", "c").Replace("Ć", "C").Replace("ń", "n").Replace("Ń", "N").Replace("ł", "l").Replace("Ł", "L");
                                                        }


                                                        // The Innova call takes no unit of measure. The
                                                        // other printers receive the jm column and a
                                                        // trailing 0. Line numbers are 1-based from the grid
                                                        // row index.
                                                        if (global::Program.Properties.Settings.Default.DfDrukarka == "Innova DF-1 lub Profit EJ zgodne z protokołem Thermal")
                                                        {
                                                            t2.sprzedajTowarBezRabatu(r.Index + 1, nazwa, ilosc, poz_vat_symbol, cena);
                                                        }
                                                        else
                                                        {
                                                            t2.sprzedajTowar(r.Index + 1, nazwa, r.Cells["jm"].Value.ToString(), ilosc, poz_vat_symbol, cena, 0);
                                                        }

                                                        // A rejected line only shows a message. The loop
                                                        // goes on with the next item, and the receipt is
                                                        // still closed afterwards.
                                                        if (t2.enq_RozkazPoprawny == false)
                                                        {
                                                            MessageBox.Show("Rozkaz NIE poprawny!!!\n" +
                                                                "Błąd: " + t2.bladRozkazu + "\n" +
                                                                "Pozycja: " + nazwa);
                                                        }

                                                     }

                                                    // Waits DfCzasOpoznienia seconds before closing the
                                                    // receipt, so a setting of 2 pauses 2000 ms. The UI
                                                    // thread is blocked for that time.
                                                    System.Threading.Thread.Sleep(global::Program.Properties.Settings.Default.DfCzasOpoznienia * 1000);


                                                    laFiskalna.Text += ", koniec";
                                                    // Innova printers use the short closing overload
                                                    // with the operator tag and the header text. The
                                                    // others use the long overload with zero amounts,
                                                    // the operator tag and the same header text.
                                                    if (global::Program.Properties.Settings.Default.DfDrukarka == "Innova DF-1 lub Profit EJ zgodne z protokołem Thermal")
                                                    {
                                                        t2.zakonczParagon(" " + pracownik, nrPelnyNaglowka + " - " + pracownik);
                                                    }
                                                    else
                                                    {
                                                        t2.zakonczParagon(0, 0, pracownik, 0, 0, 0, 0, nrPelnyNaglowka + " - " + pracownik, "");
                                                    }


                                                    // The document is flagged only when the printer
                                                    // confirms the transaction. Otherwise the receipt is
                                                    // cancelled and the database is left unchanged.
                                                    if (t2._transakcjaOk == true)
                                                    {
                                                        try
                                                        {
                                                            // Sets dok_DF to 1 for rows whose dok_id equals id,
                                                            // using a parameter and not string concatenation. A
                                                            // database error is caught here and reported without
                                                            // undoing the printed receipt.
                                                            SqlConnection cn = new SqlConnection(polacz);
                                                            SqlCommand cm = new SqlCommand(" update nex_wyp_dokumenty set dok_DF = 1 where dok_id= @dok_id", cn);
                                                            cm.Parameters.AddWithValue("@dok_id", id);
                                                            cn.Open();
                                                            cm.ExecuteNonQuery();
                                                            cn.Close();
                                                        }
                                                        catch
                                                        {
                                                            MessageBox.Show("Nie zaktualizowano statusu fiskalizacji");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("Błąd transakcji");
                                                        t2.anulujParagon();
                                                    }


                                                    laFiskalna.Text += ", end";
                                                    // The port is closed on both the confirmed and the
                                                    // cancelled path.
                                                    t2.zamknijPort();
                                                }
                                                else
                                                {
                                                    // The printer's status flags showed it offline, out
                                                    // of paper or with a mechanism fault. The receipt
                                                    // that was already opened is left as it is, and only
                                                    // the port is closed.
                                                    MessageBox.Show("Błąd działania drukarki.\n" +
                                                                    "Sprawdź papier i połączenie z komputerem!");

                                                    try
                                                    {
                                                        t2.zamknijPort();
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                MessageBox.Show("Drukarka odłączona!");


                                                try
                                                {
                                                    t2.zamknijPort();
                                                }
                                                catch
                                                {
                                                }

                                            }

                                        }
                                        else
                                        {
                                            if (global::Program.Properties.Settings.Default.DfDrukarka.ToString().Contains("Elzab zgodne z protokołem Thermal"))
                                            {
                                                // Unlike the branch above, this path sets no
                                                // error-handling mode and does not check the printer
                                                // status flags before sending lines. It also flags
                                                // the document without checking _transakcjaOk.
                                                PosnetThermal t2 = null;

                                                if (global::Program.Properties.Settings.Default.DfKodowanie == "Kodowanie - Mazovia")
                                                {
                                                    laFiskalna.Text += "Mazowia";
                                                    t2 = new PosnetThermal(PosnetThermal.KodowanieZnakow.Mazovia, true);
                                                }
                                                else
                                                {
                                                    laFiskalna.Text += "CP1250";
                                                    t2 = new PosnetThermal(PosnetThermal.KodowanieZnakow.CP1250, true);
                                                }

                                                laFiskalna.Text += ", COM" + global::Program.Properties.Settings.Default.DfCom;
                                                t2.podlaczDoPortu("COM" + global::Program.Properties.Settings.Default.DfCom, 9600, Parity.None, 8, StopBits.One);
                                                // The header marker is added to the trace before the
                                                // port check here, so it also appears when the port
                                                // failed to open.
                                                laFiskalna.Text += ", Nagłówek";

                                                if (t2.locCzyPortOtwarty == true)
                                                {
                                                    try
                                                    {
                                                        if (global::Program.Properties.Settings.Default.DfSzuflada == true)
                                                        {
                                                            t2.OtworzSzuflade();
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }


                                                    // Same tax-number rule as the branch above: the
                                                    // digits-only number must be non-empty and not one
                                                    // of the two filler values. A length other than 10
                                                    // asks the user first.
                                                    if (
                                                global::Program.Properties.Settings.Default.DfNipNaParagon == true
                                                    &&
                                                    dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("-", "").Replace(" ", "").ToString()
                                                        !=
                                                    ""
                                                && dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("-", "").Replace(" ", "").ToString() != "1111111111"
                                                && dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("-", "").Replace(" ", "").ToString() != "0000000000"
                                                        )
                                                    {

                                                        if (dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("-", "").Replace(" ", "").ToString().Length != 10)
                                                        {
                                                            string dpX = "Nip: " + dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("-", "").Replace(" ", "") + " ma nieprawidłową długość\r\nCzy wprowadzić na paragon?";

                                                            DialogResult dr = MessageBox.Show(dpX, "Nieprawidłowy NIP", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                                            if (dr == DialogResult.Yes)
                                                            {
                                                                t2.ustawNipOdbiorcy(dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("-", "").Replace(" ", "").ToString());
                                                            }
                                                        }
                                                        else
                                                        {
                                                            t2.ustawNipOdbiorcy(dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("-", "").Replace(" ", "").ToString());
                                                        }

                                                    }

                                                    // The declared line count and header text are built
                                                    // the same way as in the branch above.
                                                    t2.rozpocznijParagon(PosnetThermal.TrybDzialania.Fiskalny, dgvPozycje.Rows.Count, nrPelnyNaglowka + " - " + pracownik);

                                                    // Each grid row is sent with the same parsing,
                                                    // tax-letter mapping, 39-character truncation and
                                                    // optional transliteration as in the branch above.
                                                    foreach (DataGridViewRow r in dgvPozycje.Rows)
                                                        {
                                                            double ilosc = Convert.ToDouble(r.Cells["dokp_ilosc"].Value.ToString());
                                                            double cena = Convert.ToDouble(r.Cells["dokp_cenabruttopo"].Value.ToString());
                                                            string poz_vat_symbol = "";
                                                            if (r.Cells["vat_symbol"].Value.ToString() == global::Program.Properties.Settings.Default.DfVatA)
                                                                poz_vat_symbol = "A";

                                                            else if (r.Cells["vat_symbol"].Value.ToString() == global::Program.Properties.Settings.Default.DfVatB)
                                                                poz_vat_symbol = "B";

                                                            else if (r.Cells["vat_symbol"].Value.ToString() == global::Program.Properties.Settings.Default.DfVatC)
                                                                poz_vat_symbol = "C";

                                                            else if (r.Cells["vat_symbol"].Value.ToString() == global::Program.Properties.Settings.Default.DfVatD)
                                                                poz_vat_symbol = "D";

                                                            else if (r.Cells["vat_symbol"].Value.ToString() == global::Program.Properties.Settings.Default.DfVatE)
                                                                poz_vat_symbol = "E";

                                                            else if (r.Cells["vat_symbol"].Value.ToString() == global::Program.Properties.Settings.Default.DfVatF)
                                                                poz_vat_symbol = "F";

                                                            else if (r.Cells["vat_symbol"].Value.ToString() == global::Program.Properties.Settings.Default.DfVatG)
                                                                poz_vat_symbol = "G";


                                                            string nazwa = r.Cells["tw_nazwa"].Value.ToString();
                                                            if (r.Cells["tw_nazwa"].Value.ToString().Length > 39)
                                                            {
                                                                nazwa = r.Cells["tw_nazwa"].Value.ToString().Substring(0, 39);
                                                            }

                                                            if (global::Program.Properties.Settings.Default.DfBezPolskichZnakow == true)
                                                            {
                                                                nazwa = nazwa.Replace("ó", "o").Replace("Ó", "O").Replace("ę", "e").Replace("Ę", "E").Replace("ś", "s").Replace("Ś", "S").Replace("ą", "a").Replace("Ą", "A").Replace("ż", "z").Replace("Ż", "Z").Replace("ź", "z").Replace("Ź", "Z").Replace("ć", "c").Replace("Ć", "C").Replace("ń", "n").Replace("Ń", "N").Replace("ł", "l").Replace("Ł", "L");
                                                            }



                                                            t2.sprzedajTowar(r.Index + 1, nazwa, r.Cells["jm"].Value.ToString(), ilosc, poz_vat_symbol, cena, 0);
                                                            if (t2.enq_RozkazPoprawny == false)
                                                            {
                                                                MessageBox.Show("Rozkaz NIE poprawny!!!\n" +
                                                                    "Błąd: " + t2.bladRozkazu + "\n" +
                                                                    "Pozycja: " + nazwa);
                                                            }
                                                        }

                                                        laFiskalna.Text += ", koniec";
                                                        // The delay comes after the closing trace marker
                                                        // here, but it has the same length of
                                                        // DfCzasOpoznienia seconds.
                                                        System.Threading.Thread.Sleep(global::Program.Properties.Settings.Default.DfCzasOpoznienia * 1000);

                                                        // Only the exact "- v2" setting uses the short
                                                        // closing overload. Any other setting containing the
                                                        // phrase uses the long one.
                                                        if (global::Program.Properties.Settings.Default.DfDrukarka == "Elzab zgodne z protokołem Thermal - v2")
                                                        {
                                                            t2.zakonczParagon(" " + pracownik, nrPelnyNaglowka + " - " + pracownik);
                                                        }
                                                        else
                                                        {
                                                            t2.zakonczParagon(0, 0, pracownik, 0, 0, 0, 0, nrPelnyNaglowka + " - " + pracownik, "");
                                                        }

                                                        laFiskalna.Text += ", end";
                                                        // The port is closed before the database update, so
                                                        // a database failure cannot leave the port open.
                                                        t2.zamknijPort();

                                                        // This update has no local try block. A SQL error
                                                        // goes to the outer catch, which shows its message
                                                        // prefixed with "E.df-zakończ paragon e02".
                                                        SqlConnection cn = new SqlConnection(polacz);
                                                        SqlCommand cm = new SqlCommand(" update nex_wyp_dokumenty set dok_DF = 1 where dok_id= @dok_id", cn);
                                                        cm.Parameters.AddWithValue("@dok_id", id);
                                                        cn.Open();
                                                        cm.ExecuteNonQuery();
                                                        cn.Close();
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("Drukarka odłączona!");
                                                        try
                                                        {
                                                            t2.zamknijPort();
                                                        }
                                                        catch
                                                        {
                                                        }

                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                    }
                }
                catch (Exception ex)
                {
                    // Catches any exception from the fiscal block, including grid parsing and the
                    // SQL update on the second PosnetThermal path, and shows its message.
                    MessageBox.Show("E.df-zakończ paragon e02: " + ex.Message);
                }
                // Runs after a fiscal attempt whether or not it succeeded. On a form opened with
                // ShowDialog, setting DialogResult closes the form once the handler returns.
                this.DialogResult = DialogResult.OK;
            }

            // Reached after printing when fiscalisation was off or finished. It is skipped only by
            // the unconfigured-printer return.
            timer2.Start();
        }

        /// <summary>
        /// Shows webBrowser1's print preview after the permission check, without changing the
        /// default printer.
        /// </summary>
        private void btPodglad_Click(object sender, EventArgs e)
        {
            if (uprawnieniaOdczt("10400002") == false)
            {
                MessageBox.Show("Nie masz uprawnień do tej czynności", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            webBrowser1.ShowPrintPreviewDialog();
        }


   

        /// <summary>
        /// Builds the VAT summary HTML. The header text comes first, then one template row per
        /// dgvVat row. For a correction document, a "Przed korektą:" section follows, with the
        /// referenced document's VAT rows read from the database.
        /// </summary>
        private void tabelaTowaryVat()
        {
            tabelaTowaryVatHTML = new StringBuilder();

            string zest = richTowaryVatNaglowek.Text;

            tabelaTowaryVatHTML.AppendLine(zest);

            try
            {

                foreach (DataGridViewRow rs1 in dgvVat.Rows)
                {
                    // richTowaryVatPozycje holds one row template with {nazwa}, {netto}, {vat} and
                    // {brutto} placeholders. Amounts are parsed and written with the "n2" format,
                    // so 1234.5 becomes "1,234.50" under an English culture, with the current
                    // culture's separators in general.
                    tabelaTowaryVatHTML.AppendLine(richTowaryVatPozycje.Text
                        .Replace("{nazwa}", rs1.Cells["wg stawki vat"].Value.ToString())
                        .Replace("{netto}", Convert.ToDecimal(rs1.Cells["netto"].Value.ToString()).ToString("n2"))
                        .Replace("{vat}", Convert.ToDecimal(rs1.Cells["vat"].Value.ToString()).ToString("n2"))
                        .Replace("{brutto}", Convert.ToDecimal(rs1.Cells["brutto"].Value.ToString()).ToString("n2")));
                }

                // The section before correction is added only when dok_rodzaj reads "-1" and the
                // referenced document id, as text, is longer than one character.
                if (dgvNaglowek.Rows[0].Cells["dok_rodzaj"].FormattedValue.ToString() == "-1"
                    && dgvNaglowek.Rows[0].Cells["dok_doDokId"].FormattedValue.ToString().Length > 1)
                {

                    // The literal 5000 in the query text is replaced by the parameter name
                    // @dok_doDokId, which is then bound below. The second SELECT adds a "Razem:"
                    // totals row. Its sort key is 9999, so it comes after the rows sorted by
                    // vat_id, and its VAT is total gross minus total net.
                    string zest1 = "select vat_id kolejnosc,vat_nazwa[wg stawki vat],rvat_netto netto,rvat_vat vat ,rvat_brutto brutto from nex_wyp_rejVat inner join nex_wyp__sl_vat on rvat_vatId=vat_id where rvat_dokid = 5000\r\nunion all\r\nselect max(9999)kolejnosc,'Razem:'[wg stawki vat],sum(rvat_netto) netto,sum(rvat_brutto)-sum(rvat_netto) vat ,sum(rvat_brutto) brutto from nex_wyp_rejVat inner join nex_wyp__sl_vat on rvat_vatId=vat_id where rvat_dokid = 5000\r\norder by kolejnosc".Replace("5000", "@dok_doDokId");
                    string zest2 = "select vat_id kolejnosc,vat_nazwa[wg stawki vat],rvat_netto netto,rvat_vat vat ,rvat_brutto brutto from nex_wyp_rejVat inner join nex_wyp__sl_vat on rvat_vatId=vat_id where rvat_dokid = 5000\r\nunion all\r\nselect max(9999)kolejnosc,'Razem:'[wg stawki vat],sum(rvat_netto) netto,sum(rvat_brutto)-sum(rvat_netto) vat ,sum(rvat_brutto) brutto from nex_wyp_rejVat inner join nex_wyp__sl_vat on rvat_vatId=vat_id where rvat_dokid = 5000\r\norder by kolejnosc".Replace("5000", "@dok_doDokId");
                    if (dgvNaglowek.Rows[0].Cells["dok_odNetto"].Value.ToString() == "True")
                        zest1 = zest2;


                    SqlDataAdapter daVatPrzed = new SqlDataAdapter(zest1, polacz);
                    // The referenced id is bound as its formatted string value, and SQL Server
                    // converts it when comparing to rvat_dokid.
                    daVatPrzed.SelectCommand.Parameters.AddWithValue("@dok_doDokId", dgvNaglowek.Rows[0].Cells["dok_doDokId"].FormattedValue.ToString());
                    DataTable vatPrzedDt = new DataTable();
                    daVatPrzed.Fill(vatPrzedDt);

                    // The grid is added to the form's Controls before DataSource is set, so it has
                    // a binding context and creates its rows from the DataTable. The loop below
                    // reads those rows.
                    DataGridView dgvVatPrzed = new DataGridView();
                    Controls.Add(dgvVatPrzed);
                    dgvVatPrzed.DataSource = vatPrzedDt;

                    // Uses the same row template as a subheading, with the amount placeholders
                    // emptied.
                    tabelaTowaryVatHTML.AppendLine(richTowaryVatPozycje.Text
                    .Replace("{nazwa}", " <b>Przed korektą:</b>")
                    .Replace("{netto}", "")
                    .Replace("{vat}", "")
                    .Replace("{brutto}", ""));

                    foreach (DataGridViewRow wiersz in dgvVatPrzed.Rows)
                    {
                        tabelaTowaryVatHTML.AppendLine(richTowaryVatPozycje.Text
                            .Replace("{nazwa}", wiersz.Cells["wg stawki vat"].Value.ToString())
                            .Replace("{netto}", Convert.ToDecimal(wiersz.Cells["netto"].Value.ToString()).ToString("n2"))
                            .Replace("{vat}", Convert.ToDecimal(wiersz.Cells["vat"].Value.ToString()).ToString("n2"))
                            .Replace("{brutto}", Convert.ToDecimal(wiersz.Cells["brutto"].Value.ToString()).ToString("n2")));
                    }
                }
            }
            catch
            {
            }


            // Appended even when the try block failed partway, so the fragment always ends with
            // these closing tags.
            tabelaTowaryVatHTML.AppendLine("</TBODY></TABLE>");
            // StringBuilder.Replace changes the builder in place and returns it. Only the exact
            // font tag text "Arial Narrow, sans-serif" from the templates is swapped for
            // tabelaCzcionka.
            tabelaTowaryVatHTML = tabelaTowaryVatHTML.Replace("<FONT face=\"Arial Narrow, sans-serif\">", "<FONT face=\"" + tabelaCzcionka + "\">");
            // Every "size=2>" becomes the configured size, so a tabelaSize of 3 gives "size=3>".
            tabelaTowaryVatHTML = tabelaTowaryVatHTML.Replace("size=2>", "size=" + tabelaSize + ">");

            // The full-width copy replaces every "70%" in the finished text with "100%", including
            // any such text inside the data rows.
            tabelaTowaryVatHTMLfull = new StringBuilder();


            tabelaTowaryVatHTMLfull.AppendLine(tabelaTowaryVatHTML.ToString().Replace("70%", "100%"));


        }




        /// <summary>
        /// Builds the tyre table HTML from the richTabelaNaglowekOponyStandard header and one
        /// richTabelaPozycjeOponyStandard row per dgvPozycje row, then closes it and applies the
        /// same font and size swaps as the VAT table.
        /// </summary>
        private void tabelaOponyStandard()
        {
            tabelaOponyHTML = new StringBuilder();

            string zest = richTabelaNaglowekOponyStandard.Text;

            // When programWybranyPrzeznaczenie is "Urządzenia", the header's "Mechanik" label is
            // replaced by "Serwisant" before use.
            if (global::Program.Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia")
                zest = zest.Replace("Mechanik", "Serwisant");

            tabelaOponyHTML.AppendLine(zest);

            try
            {
                foreach (DataGridViewRow rs1 in dgvPozycje.Rows)
                {
                    // The status cell's text "False" becomes "Przyjęte" and "True" becomes
                    // "Zwrócone". The {opony} placeholder joins producer and model with a space
                    // and puts the size on a new line.
                    tabelaOponyHTML.AppendLine(richTabelaPozycjeOponyStandard.Text.Replace("{l}", rs1.Cells["zlop_lp"].Value.ToString())
                    .Replace("{s}", rs1.Cells["zlop_status"].Value.ToString().Replace("False", "Przyjęte").Replace("True", "Zwrócone"))
                    .Replace("{przeznaczenie}", rs1.Cells["zlop_przeznaczenie"].Value.ToString())
                    .Replace("{felgi}", rs1.Cells["zlop_felgi"].Value.ToString())
                    .Replace("{opony}", rs1.Cells["zlop_producent"].Value.ToString() + " " +
                    rs1.Cells["zlop_model"].Value.ToString() + "<br>" +
                    rs1.Cells["zlop_rozmiar"].Value.ToString())
                    .Replace("{opis}", rs1.Cells["zlop_uwagi"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                    .Replace("{ilosc}", Convert.ToDecimal(rs1.Cells["zlop_ilosc"].Value.ToString()).ToString("n0"))
                    .Replace("{lokalizacja}", rs1.Cells["zlop_lokalizacja"].Value.ToString()));
                }
            }
            catch
            {
            }


            // The closing tags are added whether or not every row was built.
            tabelaOponyHTML.AppendLine("</TBODY></TABLE>");
            // StringBuilder.Replace works in place. Only the exact "Arial Narrow, sans-serif" face
            // text is swapped for tabelaCzcionka.
            tabelaOponyHTML = tabelaOponyHTML.Replace("<FONT face=\"Arial Narrow, sans-serif\">", "<FONT face=\"" + tabelaCzcionka + "\">");

            // Every "size=2>" becomes "size=" followed by tabelaSize, as in the VAT table.
            tabelaOponyHTML = tabelaOponyHTML.Replace("size=2>", "size=" + tabelaSize + ">");

        }

    }
}
