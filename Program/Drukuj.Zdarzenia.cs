/*
 * Event handlers for the print-preview form: they export or email the HTML shown in webBrowser1,
 * publish it over FTP, attach a PDF to the document's files, and build payment QR codes as inline
 * images. Several handlers refresh the preview first through odswiezenieWydruku, whose timer1
 * dismisses its message box on its own. The chZapisujWzorzec checkbox is shared state: it is
 * persisted on click and, when the form closes, decides whether the chosen template is stored as
 * the last one for this print kind and document. Closing the form also restores page margins, the
 * default printer and temporary QR files.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Program
{
    public partial class Drukuj : Form
    {

        /// <summary>
        /// Keeps the table row for the pair (rodzajWydruku, id): unchecked removes it, checked
        /// replaces it. Errors are swallowed, so a failure here never blocks closing the form.
        /// </summary>
        private void ostatniWydrukZapisz()
        {
            {
                // Unchecked means no remembered template, so any row left from an earlier close is
                // removed rather than kept.
                if (!chZapisujWzorzec.Checked)
                {
                    try
                    {
                        SqlConnection cnn = new SqlConnection(polacz);
                        SqlCommand cmd = new SqlCommand(@"
delete from nex_wyp__sl_wzorceWydrukowOstatnie where ost_typ=@ost_typ and ost_dokId=@ost_dokId ", cnn);
                        cmd.Parameters.AddWithValue("@ost_typ", rodzajWydruku ?? "");
                        cmd.Parameters.AddWithValue("@ost_dokId", id);
                        cnn.Open();
                        cmd.ExecuteNonQuery();
                        cnn.Close();
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        SqlConnection cnn = new SqlConnection(polacz);
                        // Delete and insert run as one batch, so this code keeps at most one row
                        // per print kind and document id.
                        SqlCommand cmd = new SqlCommand(@"
delete from nex_wyp__sl_wzorceWydrukowOstatnie where ost_typ=@ost_typ and ost_dokId=@ost_dokId

INSERT INTO [nex_wyp__sl_wzorceWydrukowOstatnie]
           ([ost_dokId]
           ,[ost_rezwId]
           ,[ost_typ]
           ,[ost_nazwa]
           ,[ost_przeznaczenie])
     VALUES
           (@ost_dokId
           ,@ost_rezwId
           ,@ost_typ
           ,@ost_nazwa
           ,@ost_przeznaczenie)", cnn);
                        cmd.Parameters.AddWithValue("@ost_dokId", id);
                        // If no template is selected, SelectedValue is null and ToString throws.
                        // The empty catch then skips the whole save, including the delete.
                        cmd.Parameters.AddWithValue("@ost_rezwId", cbWzorceWydrukow.SelectedValue.ToString());
                        cmd.Parameters.AddWithValue("@ost_typ", rodzajWydruku ?? "");
                        cmd.Parameters.AddWithValue("@ost_nazwa", cbWzorceWydrukow.Text ?? "");
                        cmd.Parameters.AddWithValue("@ost_przeznaczenie", Properties.Settings.Default.programWybranyPrzeznaczenie ?? "");
                        cnn.Open();
                        cmd.ExecuteNonQuery();
                        cnn.Close();
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// Exports the current preview as PDF. The preview is refreshed before the permission and
        /// edition checks, so it is redrawn even when the export is refused.
        /// </summary>
        private void btDoPdf_Click(object sender, EventArgs e)
        {
            odswiezenieWydruku(200, "Generuje wydruk");

            if (!uprawnieniaOdczt("10400005")) { MessageBox.Show("Nie masz uprawnień do tej czynności", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }


            if (Properties.Settings.Default.programStandard)
            {
                MessageBox.Show("Opcja dostępna tylko w wersji PRO.");
                return;
            }
            try
            {
                // Background printing and screen media type make the PDF look like the on-screen
                // preview instead of the print stylesheet.
                var conf = new Pechkin.ObjectConfig()
                .SetPrintBackground(true)      // optionally print the background
                .SetScreenMediaType(true);     // default media type is print

                conf.Footer.SetFontSize(3);
                conf.Footer.SetFontName("Arial Narrow");
                // The licence text is printed by the converter's footer, so the HTML footer can be
                // dropped from the body below.
                conf.Footer.SetRightText("Programy branzowe dla firm: www.programy.example /Licencja dla NIP: " + Properties.Settings.Default.SubiektNIP);

                // The footer text has its {licencja} placeholder filled in, so it matches the
                // rendered HTML. That whole block is then replaced by closing body and html tags,
                // so the HTML footer does not reach the PDF.
                byte[] pdfData = new Pechkin.SimplePechkin(new Pechkin.GlobalConfig()).Convert(conf, webBrowser1.DocumentText.Replace(richStopka.Text.Replace("{licencja}", " Licencja dla NIP: " + Properties.Settings.Default.SubiektNIP), "</BODY></HTML>"));
                // A document with script tags has its source text differ from what is displayed.
                // In that case the first result is discarded and the live DOM of the active
                // element is converted instead.
                if (webBrowser1.DocumentText.Contains("<SCRIPT>"))
                {
                    // The DOM's markup ends differently, so the footer block first loses its own
                    // closing tags and is then swapped for a single closing body tag.
                    pdfData = new Pechkin.SimplePechkin(new Pechkin.GlobalConfig()).Convert(conf, webBrowser1.Document.ActiveElement.OuterHtml.ToString().Replace(richStopka.Text.Replace("{licencja}", " Licencja dla NIP: " + Properties.Settings.Default.SubiektNIP).Replace("</body></HTML>", ""), "</BODY>"));
                }

                System.Windows.Forms.SaveFileDialog save = new System.Windows.Forms.SaveFileDialog();
                save.Title = "Select PDFFile";
                save.Filter = "PDF(*.pdf)|*.pdf";

                // Cancelling the dialog drops the generated PDF without writing anything.
                if (DialogResult.OK == save.ShowDialog())
                {
                    File.WriteAllBytes(save.FileName, pdfData);
                }
            }
            catch (Exception Wyjatek)
            {
                MessageBox.Show(Wyjatek.Message);
            }
        }

        /// <summary>
        /// Keys are matched by the text of the Keys enum. Control+G formats as "G, Control", so a
        /// different modifier order or an extra key will not match.
        /// </summary>
        private void Drukuj_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData.ToString() == "F11")
            {
                brudnopis brudnopis = new brudnopis();
                brudnopis.Show();
            }
            if (e.KeyData.ToString() == "Escape")
            {
                Close();
            }
            if (e.KeyData.ToString() == "G, Control")
            {
                // Ctrl+G reveals the template picker, its editor button and the save-template
                // checkbox.
                btEdytujWzorzec.Visible = true; cbWzorceWydrukow.Visible = true; chZapisujWzorzec.Visible = true;
            }
        }

        private void liFiskalizuj_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {

                var myLib = new pl.certech.PosnetThermalLibrary.PosnetThermal(pl.certech.PosnetThermalLibrary.PosnetThermal.KodowanieZnakow.win1250, true);
                var czyOtwarty = myLib.locCzyPortOtwarty;

                // The port name and the line settings (9600 baud, no parity, 8 data bits, one stop
                // bit) are fixed here, not taken from settings.
                myLib.podlaczDoPortu("COM12", 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);

                myLib.rozpocznijParagon(pl.certech.PosnetThermalLibrary.PosnetThermal.TrybDzialania.Normalny, dgvPozycje.Rows.Count, "0");
                myLib.sprzedajTowar(1, "Mysz A4 Tech", "SZT", 1, "A", 100, 0);
                myLib.sprzedajTowar(1, "Mysz A4 Tech2", "SZT", 1, "A", 200, 0);
                myLib.zakonczParagon(0, 0, "CD", 0, 0, 0, 0, "PA/11/05", "");
                myLib.zamknijPort();


            }
            catch (Exception Wyjatek)
            {
                MessageBox.Show(Wyjatek.Message);
            }
        }

        /// <summary>
        /// Saves the checkbox state immediately, so the choice survives later openings of the form.
        /// </summary>
        private void chDrukarkaDomyslna_MouseClick(object sender, MouseEventArgs e)
        {
            Properties.Settings.Default.oknoDrukujDrukarkaDomyslna = chDrukarkaDomyslna.Checked;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Makes the selected template the user default for the current print kind. Each known kind
        /// has its own settings property. A kind not listed leaves every property unchanged but
        /// still saves and shows the confirmation.
        /// </summary>
        private void ustawWybranyWzorzecJakoDomyslnyDlaUzytkownikaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.programStandard)
            {
                MessageBox.Show("Opcja dostępna w wersji PRO."); return;
            }

            if (rodzajWydruku == "Przechowalnia opon - klient")
            {
                // The stored value is the combo box's SelectedValue, not its displayed text. A
                // null selection throws here, outside any try.
                Properties.Settings.Default.wzorzecPrzechowalniaoponklient = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Rezerwacja")
            {
                Properties.Settings.Default.wzorzecRezerwacja = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Rozliczenie")
            {
                Properties.Settings.Default.wzorzecRozliczenie = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Sprzedaż - Faktura VAT")
            {
                Properties.Settings.Default.wzorzecSprzedazFakturaVAT = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Sprzedaż - Faktura VAT do paragonu")
            {
                Properties.Settings.Default.wzorzecSprzedazFakturaVATparagon = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Sprzedaż - Paragon")
            {
                Properties.Settings.Default.wzorzecSprzedazParagon = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Sprzedaż - Sprzedaż inna")
            {
                Properties.Settings.Default.wzorzecSprzedazSprzedazinna = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Magazyn - RW rozchód wewnętrzny")
            {
                Properties.Settings.Default.wzorzecMagazynRW = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Magazyn - PW przychód wewnętrzny")
            {
                Properties.Settings.Default.wzorzecMagazynPW = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Umowa najmu")
            {
                Properties.Settings.Default.wzorzecUmowanajmu = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Zakup - Faktura VAT")
            {
                Properties.Settings.Default.wzorzecZakupFakturaVAT = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Zamówienia - Zamówienie do dostawcy")
            {
                Properties.Settings.Default.wzorzecZamowieniaZamowieniedodostawcy = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Zamówienia - Zamówienie od klienta")
            {
                Properties.Settings.Default.wzorzecZamowieniaZamowienieodklienta = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Zlecenie serwisowe - klient")
            {
                Properties.Settings.Default.wzorzecZlecenieserwisoweklient = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Zlecenie serwisowe - serwis")
            {
                Properties.Settings.Default.wzorzecZlecenieserwisoweserwis = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Zlecenie optyk - klient")
            {
                Properties.Settings.Default.wzorzecZlecenieoptykklient = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Zlecenie optyk - produkcja")
            {
                Properties.Settings.Default.wzorzecZlecenieoptykprodukcja = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Zlecenie produkcja - klient")
            {
                Properties.Settings.Default.wzorzecZlecenieoptykklient = cbWzorceWydrukow.SelectedValue.ToString();
            }
            else if (rodzajWydruku == "Zlecenie produkcja - produkcja")
            {
                Properties.Settings.Default.wzorzecZlecenieoptykprodukcja = cbWzorceWydrukow.SelectedValue.ToString();
            }

            Properties.Settings.Default.Save();
            MessageBox.Show("Zapisano wzorzec: " + cbWzorceWydrukow.Text + " \r\njako domyślny dla użytkownika");

        }

        /// <summary>
        /// Mirror of the handler above: blanks the per-kind default instead of setting it. It has
        /// no standard-edition check, so clearing is allowed in every edition.
        /// </summary>
        private void ustawZworzecDomyślnyDlaWydrukuToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (rodzajWydruku == "Przechowalnia opon - klient")
            {
                Properties.Settings.Default.wzorzecPrzechowalniaoponklient = "";
            }
            else if (rodzajWydruku == "Rezerwacja")
            {
                Properties.Settings.Default.wzorzecRezerwacja = "";
            }
            else if (rodzajWydruku == "Rozliczenie")
            {
                Properties.Settings.Default.wzorzecRozliczenie = "";
            }
            else if (rodzajWydruku == "Sprzedaż - Faktura VAT")
            {
                Properties.Settings.Default.wzorzecSprzedazFakturaVAT = "";
            }
            else if (rodzajWydruku == "Sprzedaż - Faktura VAT do paragonu")
            {
                Properties.Settings.Default.wzorzecSprzedazFakturaVATparagon = "";
            }
            else if (rodzajWydruku == "Sprzedaż - Paragon")
            {
                Properties.Settings.Default.wzorzecSprzedazParagon = "";
            }
            else if (rodzajWydruku == "Sprzedaż - Sprzedaż inna")
            {
                Properties.Settings.Default.wzorzecSprzedazSprzedazinna = "";
            }
            else if (rodzajWydruku == "Magazyn - RW rozchód wewnętrzny")
            {
                Properties.Settings.Default.wzorzecMagazynRW = "";
            }
            else if (rodzajWydruku == "Magazyn - PW przychód wewnętrzny")
            {
                Properties.Settings.Default.wzorzecMagazynPW = "";
            }
            else if (rodzajWydruku == "Umowa najmu")
            {
                Properties.Settings.Default.wzorzecUmowanajmu = "";
            }
            else if (rodzajWydruku == "Zakup - Faktura VAT")
            {
                Properties.Settings.Default.wzorzecZakupFakturaVAT = "";
            }
            else if (rodzajWydruku == "Zamówienia - Zamówienie do dostawcy")
            {
                Properties.Settings.Default.wzorzecZamowieniaZamowieniedodostawcy = "";
            }
            else if (rodzajWydruku == "Zamówienia - Zamówienie od klienta")
            {
                Properties.Settings.Default.wzorzecZamowieniaZamowienieodklienta = "";
            }
            else if (rodzajWydruku == "Zlecenie serwisowe - klient")
            {
                Properties.Settings.Default.wzorzecZlecenieserwisoweklient = "";
            }
            else if (rodzajWydruku == "Zlecenie serwisowe - serwis")
            {
                Properties.Settings.Default.wzorzecZlecenieserwisoweserwis = "";
            }
            else if (rodzajWydruku == "Zlecenie optyk - klient")
            {
                Properties.Settings.Default.wzorzecZlecenieoptykklient = "";
            }
            else if (rodzajWydruku == "Zlecenie optyk - produkcja")
            {
                Properties.Settings.Default.wzorzecZlecenieoptykprodukcja = "";
            }
            else if (rodzajWydruku == "Zlecenie produkcja - klient")
            {
                Properties.Settings.Default.wzorzecZlecenieoptykklient = "";
            }
            else if (rodzajWydruku == "Zlecenie produkcja - produkcja")
            {
                Properties.Settings.Default.wzorzecZlecenieoptykprodukcja = "";
            }

            Properties.Settings.Default.Save();
            MessageBox.Show("Usunięto wzorzec: " + cbWzorceWydrukow.Text + " \r\njako domyślny dla użytkownika");
        }

        /// <summary>
        /// One-shot tick: stopping first keeps it from firing again. Escape goes to the active
        /// window, which at that moment is the message box opened by odswiezenieWydruku.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            SendKeys.Send("{ESC}");
        }

        /// <summary>
        /// Persists the option, then reruns the form's load handler with null arguments so the
        /// grids and preview are rebuilt under the new setting.
        /// </summary>
        private void chNrSeryjny_MouseClick(object sender, MouseEventArgs e)
        {
            Properties.Settings.Default.oknoDrukujHistoriaPoNrVin = chNrSeryjny.Checked;
            Properties.Settings.Default.Save();
            Drukuj_Load(null, null);
        }


        private void btZamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Re-applies the selected template to redraw the preview, then shows a modal message. The
        /// timer is armed before the blocking Show, so its tick (after czasOpoznienia ms, e.g. 200)
        /// closes the message and returns control to the caller.
        /// </summary>
        private void odswiezenieWydruku(int czasOpoznienia, string komunikat)
        {
            cbWzorceWydrukow_SelectedIndexChanged(null, null);
            timer1.Interval = czasOpoznienia;
            timer1.Enabled = true;
            MessageBox.Show(komunikat);
        }

        /// <summary>
        /// Saves the shown document through zapis and then emails it. The permission check comes
        /// after the refresh, as in the PDF export.
        /// </summary>
        private void btPotwierdz_Click(object sender, EventArgs e)
        {

            odswiezenieWydruku(200, "Generuje wydruk");


            if (!uprawnieniaOdczt("10400004")) { MessageBox.Show("Nie masz uprawnień do tej czynności", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }



            string trescDokumentu = webBrowser1.DocumentText;
            // With scripts present, the live DOM of the active element is taken, so the saved and
            // emailed HTML matches what the user sees.
            if (webBrowser1.DocumentText.Contains("<SCRIPT>"))
            {
                trescDokumentu = webBrowser1.Document.ActiveElement.OuterHtml.ToString();
            }


            zapis(trescDokumentu);


            // An address made only of whitespace is reduced to empty before "; " is appended for
            // the recipient list.
            if (email.Trim() == "")
            { email = ""; }
            bool komuniakt = true;
            // The last flag passed to wyslijemailKrotki is true only when no message text is
            // preset.
            if (emailWiadomosc != "")
            {
                komuniakt = false;
            }

            wyslijEmail email2 = new wyslijEmail();
            // The body is the preset message with line breaks turned into <br>, followed by the
            // document HTML.
            email2.wyslijemailKrotki(email + "; ", "", "", emailTemat, emailWiadomosc.Replace("\r\n", "<br>") + "\r\n" + trescDokumentu, false, true, komuniakt);
        }

        /// <summary>
        /// Uploads the preview HTML for the current order. The file name is built from the order
        /// number and the customer's phone number. A blank phone number stops the upload.
        /// </summary>
        private void btPublikacja_Click(object sender, EventArgs e)
        {

            if (dgvNaglowek.Rows[0].Cells["zl_telefon"].Value.ToString().Replace("\r\n", "").Trim() == "")
            {
                MessageBox.Show("Telefon z zleceniu jest wymagany do publikacji");
                return;
            }
            // This first name is not cleaned. It is only what the error message shows if building
            // the cleaned name below throws.
            string PlikPath = "zl" + dgvNaglowek.Rows[0].Cells["zl_nr"].FormattedValue.ToString() + (dgvNaglowek.Rows[0].Cells["zl_telefon"].Value.ToString().Replace("\r\n", "")) + ".html";

            try
            {
                using (System.Net.WebClient client = new System.Net.WebClient())
                {
                    // The phone number is stripped of spaces, dashes, slashes, backslashes and
                    // brackets, and quotes are doubled. For example, number 15 with phone "(12)
                    // 345-67" gives "zl151234567.html".
                    PlikPath = "zl" + dgvNaglowek.Rows[0].Cells["zl_nr"].FormattedValue.ToString() + (dgvNaglowek.Rows[0].Cells["zl_telefon"].Value.ToString().Replace("'", "''").Replace(" ", "").Replace("-", "").Replace("/", "").Replace("\\", "").Replace("(", "").Replace(")", "").Replace("\r\n", "")) + ".html";
                    client.Credentials = new System.Net.NetworkCredential("<ftp-user>", "<ftp-password>");
                    // The uploaded file is the one the preview is expected to have written to the
                    // temp folder, named after rodzajWydruku plus ".html".
                    client.UploadFile("ftp://zlecenia.example/" + PlikPath, "STOR", System.IO.Path.GetTempPath() + rodzajWydruku + ".html");
                    // A visible button means the user started the upload, so they are asked
                    // whether to open the page. A hidden button means the automatic path from
                    // DocumentCompleted, and the form closes itself.
                    if (btPublikacja.Visible)
                    {
                        if (MessageBox.Show("Opublikowano pod adresem: http://www.zlecenia.example/zlecenia/" + PlikPath + "\r\nOtworzyć stronę www ze zleceniem?", "Publikacja na www", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start("http://www.zlecenia.example/zlecenia/" + PlikPath);
                        }
                    }
                    else
                    {
                        this.Close();
                    }
                }
            }
            catch (Exception Wyjatek)
            {
                MessageBox.Show("plik: " + PlikPath + "\r\n" + Wyjatek.Message);
            }
        }
        /// <summary>
        /// With the ftp flag set, publishing starts as soon as the browser finishes loading. This
        /// lets the form publish and close without user input.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (ftp)
            {
                btPublikacja_Click(null, null);
            }
        }

        private void Drukuj_Click(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Exports only the header grid, dgvNaglowek, to CSV.
        /// </summary>
        private void btCsv_Click(object sender, EventArgs e)
        {
            csvExport csvExport = new csvExport();
            csvExport.dgv = dgvNaglowek;
            csvExport.exportCsv();
        }

        /// <summary>
        /// Cleanup on close. Each step has its own try, so one failure does not skip the rest. The
        /// last template is saved first, while the combo box still holds the selection.
        /// </summary>
        private void Drukuj_FormClosing(object sender, FormClosingEventArgs e)
        {
            ostatniWydrukZapisz();


            try
            {
                // Writes the margin fields back to the current user's page-setup key as string
                // values. Each value is written separately, so one failing value does not stop the
                // others.
                RegistryKey regKey = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\PageSetup");
                try
                {
                    regKey.SetValue("margin_left", drukarkaMarginesL, RegistryValueKind.String);
                }
                catch { }
                try
                {
                    regKey.SetValue("margin_right", drukarkaMarginesP, RegistryValueKind.String);
                }
                catch { }
                try
                {
                    regKey.SetValue("margin_top", drukarkaMarginesG, RegistryValueKind.String);
                }
                catch { }
                try
                {
                    regKey.SetValue("margin_bottom", drukarkaMarginesD, RegistryValueKind.String);
                }
                catch { }
                regKey.Close();
            }
            catch { }

            try
            {
                // Puts back the printer stored in drukarkaDomyslna as the system default.
                Drukuj.myPrinters.SetDefaultPrinter(drukarkaDomyslna);
            }
            catch { }
            try
            {
                UsunPlikiQR();
            }
            catch
            {
            }

        }

        private void Drukuj_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// One-shot timer: stopping before Close keeps a second tick from closing again.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Stop();
            this.Close();
        }

        /// <summary>
        /// Attaches the document as PDF to its file list. It is limited to the PRO edition, like
        /// the PDF export.
        /// </summary>
        private void btDoPlikow_Click(object sender, EventArgs e)
        {

            if (Properties.Settings.Default.programStandard)
            {
                MessageBox.Show("Opcja dostępna tylko w wersji PRO.");
                return;
            }

            doPlikuPdf();

            // The dialog is never shown; it only carries the path temppath1 + "dokument.pdf" that
            // dodajPlik reads the file from.
            System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
            fileDialog.FileName = temppath1 + "dokument.pdf";


            biblioteka bb = new biblioteka();

            // The description is the template name with single quotes doubled, plus a yyyy-MM-dd
            // HH:mm timestamp. Slashes in the document number become dashes in the file name, e.g.
            // "FV/12/05" gives "FV-12-05.pdf".
            if (bb.dodajPlik(id, typKartoteki, fileDialog, rodzajWydruku, cbWzorceWydrukow.Text.Replace("'", "''") + " wydruk z dnia: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm"), nrDokumentu.Replace("/", "-") + ".pdf", "1") == true)
            {
                MessageBox.Show("Dodano do plików dokumentu: " + nrDokumentu);
            }


        }

        /// <summary>
        /// Persists the checkbox that ostatniWydrukZapisz reads when the form closes.
        /// </summary>
        private void chZapisujWzorzec_MouseClick(object sender, MouseEventArgs e)
        {
            Properties.Settings.Default.oknoDrukujZapisujWzorzecOstatni = chZapisujWzorzec.Checked;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// When attached, a handler, even an empty one, stops DataGridView from showing its default
        /// error dialog for bad cell values. The same holds for the three handlers below.
        /// </summary>
        private void dgvNaglowek_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void dgvDodatkowa1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void dgvDodatkowa2_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void dgvDodatkowa3_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Alt+PrintScreen copies the active window to the clipboard. The tooltip stays for 3000 ms
        /// at offset 50,50 from the button.
        /// </summary>
        private void btScreen_Click(object sender, EventArgs e)
        {
            SendKeys.Send("%{PrtSc}");
            ToolTip podpowiedz = new ToolTip();
            podpowiedz.ToolTipTitle = "Print Screen";
            podpowiedz.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            podpowiedz.Show("Skopiowano do schowka.", btScreen, 50, 50, 3000);


        }

        /// <summary>
        /// Builds the pipe-separated payment text and returns it as an HTML image, or an HTML
        /// message when the data is too short. For purchase-type prints, the supplier's data from
        /// the header grid replaces the arguments.
        /// </summary>
        private string GenerujKodQRPlatnosciRecznie(int wielkoscKodu, string nip, string nazwaFirmy, string numerKonta, string tytulPrzelewu, double wartoscPrzelewu)
        {

            try
            {
                if (rodzajWydruku == "Zakup - Faktura VAT" || rodzajWydruku == "Magazyn - Przyjęcie zewnętrzne z VAT" || rodzajWydruku == "Zamówienia - Zamówienie do dostawcy")
                {
                    nip = dgvNaglowek.Rows[0].Cells["kh_nip"].Value.ToString();
                    nazwaFirmy = dgvNaglowek.Rows[0].Cells["kh_nazwa"].Value.ToString();
                    numerKonta = dgvNaglowek.Rows[0].Cells["kh_bankNumer"].Value.ToString();
                    tytulPrzelewu = dgvNaglowek.Rows[0].Cells["dok_nrOryginalu"].Value.ToString();
                }
                // For settlements, only a document whose number contains "BW " gets a code; any
                // other returns an empty string.
                if (rodzajWydruku == "Rozliczenie")
                {
                    if (!dgvNaglowek.Rows[0].Cells["numer"].Value.ToString().Contains("BW "))
                    {
                        return "";
                    }
                }
            }
            catch
            {

            }
            // Lengths are checked before cleanup: at least 10 characters for the tax number, 26
            // for the account number, and 2 for the name and the title.
            if (nip.Length >= 10 && numerKonta.Length >= 26 && nazwaFirmy.Length > 1 && tytulPrzelewu.Length > 1)
            {
                string plik = "";
                // Dashes, spaces and "PL" are removed from the uppercased values, so "PL
                // 123-456-78-90" becomes "1234567890". The literal "PL" field sits between the tax
                // number and the account number.
                plik += nip.ToUpper().Replace("-", "").Replace(" ", "").Replace("PL", "") + "|PL|" + numerKonta.ToUpper().Replace("-", "").Replace(" ", "").Replace("PL", "") + "|";
                // The amount is written in hundredths with the decimal separator removed. For
                // example, 123.45 becomes "12345" and is padded to "012345". An amount of 10000 or
                // more is not padded, so 12345.60 gives "1234560". Zero or a negative amount gives
                // "000000".
                if (wartoscPrzelewu > 0 && wartoscPrzelewu < 10000)
                {
                    string tmp = wartoscPrzelewu.ToString("F2").Replace(",", "").Replace(".", "").Replace(" ", "");

                    plik += tmp.PadLeft(6, '0') + "|";
                }
                else if (wartoscPrzelewu > 0)
                {

                    string tmp = wartoscPrzelewu.ToString("F2").Replace(",", "").Replace(".", "").Replace(" ", "");

                    plik += tmp + "|";
                }
                else
                {
                    plik += "000000|";
                }
                // A name longer than 51 characters keeps only its first 50. The same rule applies
                // to the title below.
                if (nazwaFirmy.Length > 51)
                {
                    plik += nazwaFirmy.Substring(0, 50) + "|";
                }
                else
                {
                    plik += nazwaFirmy + "|";
                }
                if (tytulPrzelewu.Length > 51)
                {
                    // The title is followed by three separators, which leave the trailing fields
                    // empty.
                    plik += tytulPrzelewu.Substring(0, 50) + "|||";
                }
                else
                {
                    plik += tytulPrzelewu + "|||";
                }

                return GenerujKodQRPlatnosciGrafika(wielkoscKodu, plik);
            }
            else
            {
                return "<P><center>Niepoprawne<BR>dane do<BR>przelewu.</center></P>";
            }

        }


        /// <summary>
        /// Encodes the text as a QR code with low error correction and forced UTF-8. wielkoscKodu
        /// is the pixel size of each module, and quiet zones are drawn. The PNG is returned as an
        /// img tag with a base64 data URI, ready to be placed in the preview HTML.
        /// </summary>
        private string GenerujKodQRPlatnosciGrafika(int wielkoscKodu, string tekst)
        {
            int iloscPixeliKwadrat = wielkoscKodu;
            QRCoder.Base64QRCode.ImageType imageType = QRCoder.Base64QRCode.ImageType.Png;

            var qrGenerator = new QRCoder.QRCodeGenerator();
            var qrCodeData = qrGenerator.CreateQrCode(tekst, QRCoder.QRCodeGenerator.ECCLevel.L, true);
            var qrOutputAsPng = new QRCoder.Base64QRCode(qrCodeData);
            string outputAsBase64 = qrOutputAsPng.GetGraphic(iloscPixeliKwadrat, Color.Black, Color.White, true, imageType);
            return @"<img src=""data:image/" + imageType.ToString().ToLower() + ";base64," + outputAsBase64 + "\" />";
        }
    }
}
