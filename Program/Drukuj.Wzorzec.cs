/*
 * Reacts to a change of the selected print template. It reads that template's row from the
 * database and applies its email subject and body, printer choice, copy count, table font and page
 * margins. It then turns the stored HTML into a finished printout by chaining string replacements
 * of brace placeholders. The values come from row 0 of dgvNaglowek, from application settings and
 * from table HTML prepared beforehand, with a separate placeholder set for each family of
 * rodzajWydruku values. A final pass fills {#column header#} tokens and footer texts, and the page
 * is then shown in webBrowser1 and, outside the free edition, passed to zapis.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using Microsoft.Win32;
using LiczbySlownie = LiczbyNaSlowa.Formatowanie;

namespace Program
{
    public partial class Drukuj : Form
    {
        /// <summary>
        /// Runs on every selection change of cbWzorceWydrukow and does all of its work
        /// synchronously on the UI thread: one database read for the template, a second read for
        /// KSeF QR codes on trade documents, registry writes and the whole HTML assembly. It reads
        /// many form fields without setting them (polacz, id, rodzajWydruku, nrDokumentu, the table
        /// HTML fields, tabeleWlasneDt, czasPracy, the footer texts). It writes emailWiadomosc,
        /// emailTemat, drukarkaDomyslnaChwila, tabelaCzcionka and tabelaSize for use after it
        /// returns.
        /// </summary>
        private void cbWzorceWydrukow_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A hidden combo box means no template is in use for this form. The save-template
            // checkbox is cleared and hidden, and the handler stops before any database access, so
            // email, printer, margin and copy settings keep their previous values.
            if (cbWzorceWydrukow.Visible == false)
            {
                chZapisujWzorzec.Checked = false;
                chZapisujWzorzec.Visible = false;

                return;
            }
            else
            {
                // Loads every template setting in one query keyed by rezw_id. Column 0
                // (rezw_tresc) is the HTML body used by every print section and column 1
                // (rezw_kopii) is the copy count. Both are later read by position, so the order of
                // the first two selected columns has to stay as it is. This SqlDataAdapter
                // constructor takes polacz as a connection string, and Fill opens and closes the
                // connection itself.
                SqlDataAdapter wzorce = new SqlDataAdapter("select rezw_tresc,rezw_kopii,[rezw_tabelaCzcionka],[rezw_tabelaSize],[rezw_twpw1],[rezw_twpw2],[rezw_innaDrukarka],[rezw_innaDrukarkaNazwa],[rezw_marginesL],[rezw_marginesP],[rezw_marginesG],[rezw_marginesD],rezw_nazwaemail,rezw_nazwaEmailTresc from nex_wyp__sl_wzorceWydrukow where rezw_id=@rezw_id", polacz);
                // The selected value is passed as text. With nothing selected, the
                // null-conditional call yields null and DBNull.Value is sent instead. In SQL,
                // rezw_id = NULL matches no row, so that case ends at the empty-result check below
                // rather than throwing here.
                wzorce.SelectCommand.Parameters.AddWithValue("@rezw_id", (object)cbWzorceWydrukow.SelectedValue?.ToString() ?? DBNull.Value);
                DataTable wzorceDT = new DataTable();
                wzorce.Fill(wzorceDT);
                // An unknown or absent template id leaves the form exactly as it was, because
                // nothing above this check has changed any field or control.
                if (wzorceDT.Rows.Count == 0)
                {
                    return;
                }

                // When the stored user password setting equals this fixed literal, the raw
                // template HTML is copied to the clipboard before any placeholder is replaced.
                // Clipboard.SetText throws for an empty string and nothing here catches it, so an
                // empty template body under this setting ends the handler at this point.
                if (Properties.Settings.Default.programUzytkownikHaslo == "<HASLO_SERWISOWE>")
                {
                    System.Windows.Forms.Clipboard.SetText(wzorceDT.Rows[0][0].ToString());
                }

                // The email body template accepts {rNr} for nrDokumentu and {uZalogowany},
                // {uEmail} and {uTelefon} for the logged-in user's name, email and phone from
                // settings. A NULL column turns into an empty string through ToString, so a
                // template without a body yields an empty emailWiadomosc.
                emailWiadomosc = wzorceDT.Rows[0]["rezw_nazwaEmailTresc"].ToString().Replace("{rNr}", nrDokumentu).Replace("{uZalogowany}", Properties.Settings.Default.programUzytkownikNazwiskoImie).Replace("{uEmail}", Properties.Settings.Default.programUzytkownikEmail).Replace("{uTelefon}", Properties.Settings.Default.programUzytkownikTelefon);
                // Only a non-empty subject template is used, with {rNr} replaced by nrDokumentu.
                // Otherwise the subject falls back to the print type text itself, for example
                // "Paragon".
                if (wzorceDT.Rows[0]["rezw_nazwaEmail"].ToString() != "")
                {
                    emailTemat = wzorceDT.Rows[0]["rezw_nazwaEmail"].ToString().Replace("{rNr}", nrDokumentu);
                }
                else
                {
                    emailTemat = rodzajWydruku;
                }
                // The flag is compared as text. A SQL bit column arrives in the DataTable as a
                // Boolean whose ToString is "True", so only a set flag selects the named printer.
                // NULL or false clears drukarkaDomyslnaChwila and relabels the checkbox as the
                // default printer.
                if (wzorceDT.Rows[0]["rezw_innaDrukarka"].ToString() == "True")
                {
                    drukarkaDomyslnaChwila = wzorceDT.Rows[0]["rezw_innaDrukarkaNazwa"].ToString();
                    chDrukarkaDomyslna.Text = "Wybrana";
                }
                else
                {
                    drukarkaDomyslnaChwila = "";
                    chDrukarkaDomyslna.Text = "Domyślna";
                }
                // The window title shows the print type, the record id and, when the template
                // names its own printer, that printer's name. With the default printer the title
                // simply ends in a blank.
                this.Text = "Drukuj - " + rodzajWydruku + " - " + id + " " + drukarkaDomyslnaChwila;

                try
                {
                    // The WebBrowser control prints with the Internet Explorer page settings kept
                    // under this per-user key, so the template margins are written there before
                    // any printing. CreateSubKey opens the key for writing and creates it when it
                    // is absent. If that call fails, the outer catch skips all four margins and
                    // the Close call.
                    RegistryKey regKey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\PageSetup");
                    try
                    {
                        // A template margin is written only when it is neither empty nor the
                        // literal "0,000000". The test is textual, so only that exact
                        // comma-formatted zero counts as unset. Stored text has its comma turned
                        // into a dot, so "0,750000" is written as "0.750000". Otherwise the value
                        // held in drukarkaMarginesL is written, which means a template without
                        // margins does not inherit the previous template's margin.
                        if (wzorceDT.Rows[0]["rezw_marginesL"].ToString() != "" && wzorceDT.Rows[0]["rezw_marginesL"].ToString() != "0,000000")
                        {
                            regKey.SetValue("margin_left", wzorceDT.Rows[0]["rezw_marginesL"].ToString().Replace(",", "."), RegistryValueKind.String);
                        }
                        else
                        {
                            regKey.SetValue("margin_left", drukarkaMarginesL, RegistryValueKind.String);
                        }
                    }
                    catch
                    {

                    }
                    try
                    {
                        // The right margin follows the same rule and falls back to
                        // drukarkaMarginesP. Each margin has its own try, so a failure on one
                        // still lets the others be written.
                        if (wzorceDT.Rows[0]["rezw_marginesP"].ToString() != "" && wzorceDT.Rows[0]["rezw_marginesP"].ToString() != "0,000000")
                        {
                            regKey.SetValue("margin_right", wzorceDT.Rows[0]["rezw_marginesP"].ToString().Replace(",", "."), RegistryValueKind.String);
                        }
                        else
                        {
                            regKey.SetValue("margin_right", drukarkaMarginesP, RegistryValueKind.String);
                        }
                    }
                    catch
                    {

                    }
                    try
                    {
                        // The top margin follows the same rule and falls back to
                        // drukarkaMarginesG.
                        if (wzorceDT.Rows[0]["rezw_marginesG"].ToString() != "" && wzorceDT.Rows[0]["rezw_marginesG"].ToString() != "0,000000")
                        {
                            regKey.SetValue("margin_top", wzorceDT.Rows[0]["rezw_marginesG"].ToString().Replace(",", "."), RegistryValueKind.String);
                        }
                        else
                        {
                            regKey.SetValue("margin_top", drukarkaMarginesG, RegistryValueKind.String);
                        }
                    }
                    catch
                    {

                    }
                    try
                    {
                        // The bottom margin follows the same rule and falls back to
                        // drukarkaMarginesD.
                        if (wzorceDT.Rows[0]["rezw_marginesD"].ToString() != "" && wzorceDT.Rows[0]["rezw_marginesD"].ToString() != "0,000000")
                        {
                            regKey.SetValue("margin_bottom", wzorceDT.Rows[0]["rezw_marginesD"].ToString().Replace(",", "."), RegistryValueKind.String);
                        }
                        else
                        {
                            regKey.SetValue("margin_bottom", drukarkaMarginesD, RegistryValueKind.String);
                        }
                    }
                    catch
                    {

                    }

                    // Releases the registry handle. It is reached whenever CreateSubKey succeeded,
                    // because every inner block swallows its own errors.
                    regKey.Close();
                }
                catch
                {
                }
                // Column 1 is rezw_kopii. Convert.ToInt16 of the text throws FormatException for
                // an empty value, which is what a NULL column gives. NumericUpDown also throws for
                // a value outside its Minimum–Maximum range. Neither case is caught here, so
                // either one ends the handler before any HTML is built.
                nrWzorceKopii.Value = Convert.ToInt16(wzorceDT.Rows[0][1].ToString());
                // The table font and size are replaced only by non-empty template values. An empty
                // column keeps whatever tabelaCzcionka and tabelaSize held before this call, which
                // may be a previously selected template's setting.
                if (wzorceDT.Rows[0]["rezw_tabelaCzcionka"].ToString() != "")
                {
                    tabelaCzcionka = wzorceDT.Rows[0]["rezw_tabelaCzcionka"].ToString();
                }
                if (wzorceDT.Rows[0]["rezw_tabelaSize"].ToString() != "")
                {
                    tabelaSize = wzorceDT.Rows[0]["rezw_tabelaSize"].ToString();
                }

                // Both template flags default to false. Their text is "True" or "False" for a bit
                // column and empty for NULL. Convert.ToBoolean throws on empty text and the catch
                // keeps false, so NULL behaves like false.
                bool rezw_twpw1 = false;
                try
                {
                    rezw_twpw1 = Convert.ToBoolean(wzorceDT.Rows[0]["rezw_twpw1"].ToString());
                }
                catch
                {

                }
                bool rezw_twpw2 = false;
                try
                {
                    rezw_twpw2 = Convert.ToBoolean(wzorceDT.Rows[0]["rezw_twpw2"].ToString());
                }
                catch
                {

                }

                // The table builders run before any placeholder substitution and receive the two
                // template flags. Each call sits in its own try, so one failing builder does not
                // stop the later ones from running.
                try
                {
                    tabelaTowaryStandard(rezw_twpw1, rezw_twpw2);
                }
                catch
                {

                }
                try
                {
                    tabelaTowaryStandardBezRabatu(rezw_twpw1, rezw_twpw2);
                }
                catch
                {

                }
                try
                {
                    tabelaTowaryStandardBezSymbolu(rezw_twpw1, rezw_twpw2);
                }
                catch
                {

                }
                try
                {
                    tabelaMaterialyStandard(rezw_twpw1, rezw_twpw2);
                }
                catch
                {

                }
                try
                {
                    tabelaMaterialyStandardBezRabatu(rezw_twpw1, rezw_twpw2);
                }
                catch
                {

                }
                try
                {
                    tabelaMaterialyStandardBezSymbolu(rezw_twpw1, rezw_twpw2);
                }
                catch
                {

                }
                try
                {
                    // The VAT table and tyre table builders take no template flags, but they are
                    // isolated the same way.
                    tabelaTowaryVat();
                }
                catch
                {

                }
                try
                {
                    tabelaOponyStandard();
                }
                catch
                {

                }

                // Holds the assembled HTML. It stays empty when rodzajWydruku matches none of the
                // sections below, or when a section's main replacement chain throws, and the
                // common passes and rendering at the end then work on that empty text.
                string WpisGlowny = "";

                #region Sekcja PRZYJĘĆ
                // Sections are chosen by the exact text of rodzajWydruku, except the RODO case,
                // which tests for containment. The nested else branches mean the first match wins.
                // This section serves reservations, rental agreements and replacement loans, and
                // reads the rez_, adr_, poj_ and umo_ columns of row 0 of dgvNaglowek.
                if (rodzajWydruku == "Rezerwacja" || rodzajWydruku == "Umowa najmu" || rodzajWydruku == "Użyczenie - zastępcze")
                {
                    string wartoscNettoPOslownie = "";
                    // Scratch storage for the parsed number, shared by all the blocks below and
                    // reset to zero after each one.
                    double WartoscSlownie = 0;
                    try
                    {
                        // rez_wartoscnettopo feeds {rWartoscNettoPoSlownie}. The same cell, cut
                        // the same way, feeds the digit placeholder {rWartoscNettoPo} in the chain
                        // below.
                        wartoscNettoPOslownie = dgvNaglowek.Rows[0].Cells["rez_wartoscnettopo"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_wartoscnettopo"].FormattedValue.ToString().Length - 2, 2);
                        WartoscSlownie = Convert.ToDouble(wartoscNettoPOslownie);
                        // Whole units are taken by truncation: for 1234.56 the cast gives 1234.
                        int Zlotowki = (int)(WartoscSlownie);
                        // Hundredths come from rounding the value times 100 before taking the
                        // remainder: 1234.56 × 100 rounds to 123456, and 123456 % 100 is 56.
                        // Rounding first matters because a product such as 0.29 × 100 is
                        // 28.999999999999996 as a double and would otherwise truncate to 28.
                        int Grosiki = (int)Math.Round(100 * WartoscSlownie) % 100;
                        // Both parts are spelled with LiczbaSlownie, and each is followed by a
                        // currency word from WalutaSlownie given the same number, "PLN" for the
                        // whole part and ".PLN" for the hundredths. The words replace the numeric
                        // text in the same variable.
                        wartoscNettoPOslownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                        WartoscSlownie = 0;
                    }
                    catch (Exception)
                    {
                        WartoscSlownie = 0;
                    }

                    // rez_wartoscbruttopo, converted the same way, feeds
                    // {rWartoscBruttoPoSlownie}.
                    string wartoscBruttoPOslownie = "";
                    try
                    {
                        wartoscBruttoPOslownie = dgvNaglowek.Rows[0].Cells["rez_wartoscbruttopo"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_wartoscbruttopo"].FormattedValue.ToString().Length - 2, 2);
                        WartoscSlownie = Convert.ToDouble(wartoscBruttoPOslownie);
                        int Zlotowki = (int)(WartoscSlownie);
                        int Grosiki = (int)Math.Round(100 * WartoscSlownie) % 100;
                        wartoscBruttoPOslownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                        WartoscSlownie = 0;
                    }
                    catch (Exception)
                    {
                        WartoscSlownie = 0;
                    }

                    // rez_wartoscBruttoPoRazem, converted the same way, feeds
                    // {rWartoscBruttoPoRazemSlownie}.
                    string wartoscBruttoPORAZEMslownie = "";
                    try
                    {
                        wartoscBruttoPORAZEMslownie = dgvNaglowek.Rows[0].Cells["rez_wartoscBruttoPoRazem"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_wartoscBruttoPoRazem"].FormattedValue.ToString().Length - 2, 2);
                        WartoscSlownie = Convert.ToDouble(wartoscBruttoPORAZEMslownie);
                        int Zlotowki = (int)(WartoscSlownie);
                        int Grosiki = (int)Math.Round(100 * WartoscSlownie) % 100;
                        wartoscBruttoPORAZEMslownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                        WartoscSlownie = 0;
                    }
                    catch (Exception)
                    {
                        WartoscSlownie = 0;
                    }

                    // rez_wartoscNettoPoRazem, converted the same way, feeds
                    // {rWartoscNettoPoRazemSlownie}.
                    string wartoscNettoPORAZEMslownie = "";
                    try
                    {
                        wartoscNettoPORAZEMslownie = dgvNaglowek.Rows[0].Cells["rez_wartoscNettoPoRazem"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_wartoscNettoPoRazem"].FormattedValue.ToString().Length - 2, 2);
                        WartoscSlownie = Convert.ToDouble(wartoscNettoPORAZEMslownie);
                        int Zlotowki = (int)(WartoscSlownie);
                        int Grosiki = (int)Math.Round(100 * WartoscSlownie) % 100;
                        wartoscNettoPORAZEMslownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                        WartoscSlownie = 0;
                    }
                    catch (Exception)
                    {
                        WartoscSlownie = 0;
                    }

                    // rez_cenaBruttoPo, the per-unit gross price, feeds
                    // {rCenaDzienBruttoPoSlownie}.
                    string CenaBruttoPOslownie = "";
                    try
                    {
                        CenaBruttoPOslownie = dgvNaglowek.Rows[0].Cells["rez_cenaBruttoPo"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_cenaBruttoPo"].FormattedValue.ToString().Length - 2, 2);
                        WartoscSlownie = Convert.ToDouble(CenaBruttoPOslownie);
                        int Zlotowki = (int)(WartoscSlownie);
                        int Grosiki = (int)Math.Round(100 * WartoscSlownie) % 100;
                        CenaBruttoPOslownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                        WartoscSlownie = 0;
                    }
                    catch (Exception)
                    {
                        WartoscSlownie = 0;
                    }

                    // rez_cenaNettoPo, the per-unit net price, feeds {rCenaDzienNettoPoSlownie}.
                    string cenaNettoPOslownie = "";
                    try
                    {
                        cenaNettoPOslownie = dgvNaglowek.Rows[0].Cells["rez_cenaNettoPo"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_cenaNettoPo"].FormattedValue.ToString().Length - 2, 2);
                        WartoscSlownie = Convert.ToDouble(cenaNettoPOslownie);
                        int Zlotowki = (int)(WartoscSlownie);
                        int Grosiki = (int)Math.Round(100 * WartoscSlownie) % 100;
                        cenaNettoPOslownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                        WartoscSlownie = 0;
                    }
                    catch (Exception)
                    {
                        WartoscSlownie = 0;
                    }

                    // rez_dozaplaty feeds {rDoZaplatySlownie}. The same cell also supplies the
                    // amount in the payment links and payment QR codes of the chain below.
                    string doZaplatySlownie = "";
                    try
                    {
                        doZaplatySlownie = dgvNaglowek.Rows[0].Cells["rez_dozaplaty"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_dozaplaty"].FormattedValue.ToString().Length - 2, 2);
                        WartoscSlownie = Convert.ToDouble(doZaplatySlownie);
                        int Zlotowki = (int)(WartoscSlownie);
                        int Grosiki = (int)Math.Round(100 * WartoscSlownie) % 100;
                        doZaplatySlownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                        WartoscSlownie = 0;
                    }
                    catch (Exception)
                    {
                        WartoscSlownie = 0;
                    }

                    // rez_zadatek feeds {rZaliczkaSlownie}.
                    string zaliczkaSlownie = "";
                    try
                    {
                        zaliczkaSlownie = dgvNaglowek.Rows[0].Cells["rez_zadatek"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_zadatek"].FormattedValue.ToString().Length - 2, 2);
                        WartoscSlownie = Convert.ToDouble(zaliczkaSlownie);
                        int Zlotowki = (int)(WartoscSlownie);
                        int Grosiki = (int)Math.Round(100 * WartoscSlownie) % 100;
                        zaliczkaSlownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                        WartoscSlownie = 0;
                    }
                    catch (Exception)
                    {
                        WartoscSlownie = 0;
                    }

                    // rez_kaucja feeds {rKaucjaSlownie}.
                    string kaucjaSlownie = "";
                    try
                    {
                        kaucjaSlownie = dgvNaglowek.Rows[0].Cells["rez_kaucja"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_kaucja"].FormattedValue.ToString().Length - 2, 2);
                        WartoscSlownie = Convert.ToDouble(kaucjaSlownie);
                        int Zlotowki = (int)(WartoscSlownie);
                        int Grosiki = (int)Math.Round(100 * WartoscSlownie) % 100;
                        kaucjaSlownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                        WartoscSlownie = 0;
                    }
                    catch (Exception)
                    {
                        WartoscSlownie = 0;
                    }

                    // The daily limit is handled differently. Three trailing characters are cut
                    // instead of two, and the words read as the whole part, "i", the hundredths
                    // and "setnych", with no currency word. For 150.5 that gives the words for
                    // 150, then "i", the words for 50 and "setnych". The digit placeholder
                    // {rLimitDzienny} cuts the same three characters.
                    string limitSlownie = "";
                    try
                    {
                        limitSlownie = dgvNaglowek.Rows[0].Cells["rez_limit"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_limit"].FormattedValue.ToString().Length - 3, 3);
                        WartoscSlownie = Convert.ToDouble(limitSlownie);
                        int Zlotowki = (int)(WartoscSlownie);
                        int Grosiki = (int)Math.Round(100 * WartoscSlownie) % 100;
                        limitSlownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} i {LiczbySlownie.LiczbaSlownie(Grosiki)} setnych";
                        WartoscSlownie = 0;
                    }
                    catch (Exception)
                    {
                        WartoscSlownie = 0;
                    }

                    // rez_limitcenanetto feeds {rLimitDziennyCenaNettoSlownie}.
                    string limitNettoSlownie = "";
                    try
                    {
                        limitNettoSlownie = dgvNaglowek.Rows[0].Cells["rez_limitcenanetto"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_limitcenanetto"].FormattedValue.ToString().Length - 2, 2);
                        WartoscSlownie = Convert.ToDouble(limitNettoSlownie);
                        int Zlotowki = (int)(WartoscSlownie);
                        int Grosiki = (int)Math.Round(100 * WartoscSlownie) % 100;
                        limitNettoSlownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                        WartoscSlownie = 0;
                    }
                    catch (Exception)
                    {
                        WartoscSlownie = 0;
                    }

                    try
                    {
                        WartoscSlownie = Convert.ToDouble(dgvNaglowek.Rows[0].Cells["rez_licznikStop"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_licznikStop"].FormattedValue.ToString().Length - 2, 2));
                        int Zlotowki = (int)(WartoscSlownie);
                        int Grosiki = (int)(100 * WartoscSlownie) % 100;
                        string.Format("{0} ", LiczbySlownie.LiczbaSlownie(Zlotowki));
                        WartoscSlownie = 0;
                    }
                    catch (Exception)
                    {
                        WartoscSlownie = 0;
                    }

                    try
                    {
                        WartoscSlownie = Convert.ToDouble(dgvNaglowek.Rows[0].Cells["rez_licznikStart"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_licznikStart"].FormattedValue.ToString().Length - 2, 2));
                        int Zlotowki = (int)(WartoscSlownie);
                        int Grosiki = (int)(100 * WartoscSlownie) % 100;
                        string.Format("{0} ", LiczbySlownie.LiczbaSlownie(Zlotowki));
                        WartoscSlownie = 0;
                    }
                    catch (Exception)
                    {
                        WartoscSlownie = 0;
                    }

                    // rez_limitcenabrutto feeds {rLimitDziennyCenaBruttoSlownie}.
                    string limitSumaBruttoSlownie = "";
                    try
                    {
                        limitSumaBruttoSlownie = dgvNaglowek.Rows[0].Cells["rez_limitcenabrutto"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_limitcenabrutto"].FormattedValue.ToString().Length - 2, 2);
                        WartoscSlownie = Convert.ToDouble(limitSumaBruttoSlownie);
                        int Zlotowki = (int)(WartoscSlownie);
                        int Grosiki = (int)Math.Round(100 * WartoscSlownie) % 100;
                        limitSumaBruttoSlownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                        WartoscSlownie = 0;
                    }
                    catch (Exception)
                    {
                        WartoscSlownie = 0;
                    }
                    // The place of issue comes from the document-issue-place setting. A blank or
                    // whitespace-only value falls back to the company city setting. Each later
                    // section repeats this with its own local copy for {rMiejsceWystawienia}.
                    string stopkaRezerwacje2 = Properties.Settings.Default.SubiektMiejsceWystawianiaDokumentow;
                    if (stopkaRezerwacje2.Trim() == "")
                    {
                        stopkaRezerwacje2 = Properties.Settings.Default.ProgramPodmiotMiasto;
                    }
                    // Everything from here to the matching catch is one unit, and an exception
                    // anywhere in it jumps to the error message. If the chain itself throws,
                    // WpisGlowny keeps its empty value. If only the standalone-mode step throws,
                    // the chained result is kept. The custom-table step has its own inner try and
                    // never reaches this catch.
                    try
                    {
                        // The template body passes through one chain of Replace calls. Each
                        // placeholder is closed by a brace, so {rDataZwrotu} never matches inside
                        // {rDataZwrotuOdbioru}. Text gets CRLF turned into <br>, and amounts drop
                        // trailing characters as above. Dates are parsed from yyyyMMddHHmm text
                        // and cut to the first 16 characters of the culture's date-time string.
                        // The payment link needs a decimal-convertible formatted amount, and the
                        // QR codes need a double-convertible raw value. The chain ends by deleting
                        // every "tttnnn", "trr" and "{}".
                        WpisGlowny = wzorceDT.Rows[0][0].ToString()
.Replace("{pNaglowek1}", Properties.Settings.Default.ProgramPodmiotNaglowek1.ToString().Replace("\r\n", "<br>"))
.Replace("{pNaglowek2}", Properties.Settings.Default.ProgramPodmiotNaglowek2.ToString().Replace("\r\n", "<br>"))
.Replace("{rMiejsceWystawienia}", stopkaRezerwacje2.ToString().Replace("\r\n", "<br>"))
.Replace("{oNazwaOdbiorcy}", dgvNaglowek.Rows[0].Cells["adr_nazwa"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oNazwaOdbiorcyPelnaWieleLinii}", dgvNaglowek.Rows[0].Cells["adr_nazwapelna"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oNazwaOdbiorcyPelnaJednaLinia}", dgvNaglowek.Rows[0].Cells["adr_nazwapelna"].FormattedValue.ToString().Replace("<br>", "&nbsp;"))
.Replace("{oKod_i_miasto}", dgvNaglowek.Rows[0].Cells["miasto"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oUlica_i_nr}", dgvNaglowek.Rows[0].Cells["ulica"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oTelefon}", dgvNaglowek.Rows[0].Cells["rez_tel"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oImieiNazwisko}", dgvNaglowek.Rows[0].Cells["rez_odebral"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oE-mail}", dgvNaglowek.Rows[0].Cells["rez_email"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oPesel}", dgvNaglowek.Rows[0].Cells["rez_Pesel"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oUprawnienia}", dgvNaglowek.Rows[0].Cells["rez_prawojazdy"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oNip}", dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oDowodOsobisty}", dgvNaglowek.Rows[0].Cells["rez_DowodOsobisty"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oAdresPracownika}", dgvNaglowek.Rows[0].Cells["rez_adres"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p01}", dgvNaglowek.Rows[0].Cells["poj_symbol"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p02}", dgvNaglowek.Rows[0].Cells["poj_rodzaj"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p03}", dgvNaglowek.Rows[0].Cells["poj_nrrej"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p04}", dgvNaglowek.Rows[0].Cells["poj_nadwozie"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p05}", dgvNaglowek.Rows[0].Cells["poj_marka"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p06}", dgvNaglowek.Rows[0].Cells["poj_model"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p07}", dgvNaglowek.Rows[0].Cells["poj_pojemnosc"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p08}", dgvNaglowek.Rows[0].Cells["poj_dtprodukcja"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p09}", dgvNaglowek.Rows[0].Cells["poj_paliwo"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p10}", dgvNaglowek.Rows[0].Cells["poj_osob"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p11}", dgvNaglowek.Rows[0].Cells["poj_vin"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p12}", dgvNaglowek.Rows[0].Cells["poj_moc"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p20}", dgvNaglowek.Rows[0].Cells["poj_opis"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p101}", dgvNaglowek.Rows[0].Cells["poj_w1"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p102}", dgvNaglowek.Rows[0].Cells["poj_w2"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p103}", dgvNaglowek.Rows[0].Cells["poj_w3"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p104}", dgvNaglowek.Rows[0].Cells["poj_w4"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{pNabycie}", dgvNaglowek.Rows[0].Cells["poj_nabycie"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{pGwarancja}", dgvNaglowek.Rows[0].Cells["poj_gwarancja"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{rNr}", dgvNaglowek.Rows[0].Cells["rez_nrpelny"].Value.ToString())
.Replace("{rDataWystawienia}", dgvNaglowek.Rows[0].Cells["rez_data_wpisu"].FormattedValue.ToString())
.Replace("{rDataWydania}", DateTime.ParseExact(dgvNaglowek.Rows[0].Cells["rez_start"].FormattedValue.ToString().Replace("\r\n", "<br>"), "yyyyMMddHHmm", CultureInfo.InvariantCulture).ToString().Remove(16))
.Replace("{rDataZwrotu}", DateTime.ParseExact(dgvNaglowek.Rows[0].Cells["rez_stop"].FormattedValue.ToString().Replace("\r\n", "<br>"), "yyyyMMddHHmm", CultureInfo.InvariantCulture).ToString().Remove(16))
.Replace("{rIloscDni}", dgvNaglowek.Rows[0].Cells["rez_dni"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_dni"].FormattedValue.ToString().Length - 5, 5))
.Replace("{rJednostkaRozliczeniowa}", dgvNaglowek.Rows[0].Cells["czas"].FormattedValue.ToString())
.Replace("{rCenaDzienNettoPo}", dgvNaglowek.Rows[0].Cells["rez_cenanettopo"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_cenanettopo"].FormattedValue.ToString().Length - 2, 2))
.Replace("{rCenaDzienNettoPoSlownie}", cenaNettoPOslownie)
.Replace("{rCenaDzienBruttoPo}", dgvNaglowek.Rows[0].Cells["rez_cenabruttopo"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_cenabruttopo"].FormattedValue.ToString().Length - 2, 2))
.Replace("{rCenaDzienBruttoPoSlownie}", CenaBruttoPOslownie)
.Replace("{rRabat}", dgvNaglowek.Rows[0].Cells["rez_rabat"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_rabat"].FormattedValue.ToString().Length - 2, 2))
.Replace("{rWartoscNettoPo}", dgvNaglowek.Rows[0].Cells["rez_wartoscnettopo"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_wartoscnettopo"].FormattedValue.ToString().Length - 2, 2))
.Replace("{rWartoscNettoPoSlownie}", wartoscNettoPOslownie)
.Replace("{rWartoscBruttoPo}", dgvNaglowek.Rows[0].Cells["rez_wartoscbruttopo"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_wartoscbruttopo"].FormattedValue.ToString().Length - 2, 2))
.Replace("{rWartoscBruttoPoSlownie}", wartoscBruttoPOslownie)
.Replace("{rWartoscNettoPoRazem}", dgvNaglowek.Rows[0].Cells["rez_wartoscNettoporazem"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_wartoscNettoporazem"].FormattedValue.ToString().Length - 2, 2))
.Replace("{rWartoscNettoPoRazemSlownie}", wartoscNettoPORAZEMslownie)
.Replace("{rWartoscBruttoPoRazem}", dgvNaglowek.Rows[0].Cells["rez_wartoscbruttoporazem"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_wartoscbruttoporazem"].FormattedValue.ToString().Length - 2, 2))
.Replace("{rWartoscBruttoPoRazemSlownie}", wartoscBruttoPORAZEMslownie)
.Replace("{rMiejsceWydania}", dgvNaglowek.Rows[0].Cells["rez_mWydania"].FormattedValue.ToString().Replace("\r\n", " "))
.Replace("{rMiejsceZwrotu}", dgvNaglowek.Rows[0].Cells["rez_mOdbioru"].FormattedValue.ToString().Replace("\r\n", " "))
.Replace("{rDataZwrotuOdbioru}", DateTime.ParseExact(dgvNaglowek.Rows[0].Cells["rez_stopOdbior"].FormattedValue.ToString().Replace("\r\n", "<br>"), "yyyyMMddHHmm", CultureInfo.InvariantCulture).ToString().Remove(16))
.Replace("{rUwagi}", dgvNaglowek.Rows[0].Cells["rez_opis"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{rWystawil}", dgvNaglowek.Rows[0].Cells["rez_handlowiec"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{rDoZaplaty}", dgvNaglowek.Rows[0].Cells["rez_dozaplaty"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_dozaplaty"].FormattedValue.ToString().Length - 2, 2))
.Replace("{rDoZaplatySlownie}", doZaplatySlownie)
.Replace("{rZaliczka}", dgvNaglowek.Rows[0].Cells["rez_zadatek"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_zadatek"].FormattedValue.ToString().Length - 2, 2))
.Replace("{rZaliczkaSlownie}", zaliczkaSlownie)
.Replace("{rKaucja}", dgvNaglowek.Rows[0].Cells["rez_kaucja"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_kaucja"].FormattedValue.ToString().Length - 2, 2))
.Replace("{rKaucjaSlownie}", kaucjaSlownie)
.Replace("{rLimitDzienny}", dgvNaglowek.Rows[0].Cells["rez_limit"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_limit"].FormattedValue.ToString().Length - 3, 3))
.Replace("{rLimitDziennySlownie}", limitSlownie)
.Replace("{rLimitDziennySuma}", dgvNaglowek.Rows[0].Cells["rez_limitSuma"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_limitSuma"].FormattedValue.ToString().Length - 3, 3))
.Replace("{rLimitDziennyCenaNetto}", dgvNaglowek.Rows[0].Cells["rez_limitcenanetto"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_limitcenanetto"].FormattedValue.ToString().Length - 2, 2))
.Replace("{rLimitDziennyCenaNettoSlownie}", limitNettoSlownie)
.Replace("{rLimitDziennyCenaBrutto}", dgvNaglowek.Rows[0].Cells["rez_limitcenabrutto"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_limitcenabrutto"].FormattedValue.ToString().Length - 2, 2))
.Replace("{rLimitDziennyCenaBruttoSlownie}", limitSumaBruttoSlownie)
.Replace("{rStanLicznikaStart}", dgvNaglowek.Rows[0].Cells["rez_licznikStart"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_licznikStart"].FormattedValue.ToString().Length - 3, 3))
.Replace("{rStanLicznikaStop}", dgvNaglowek.Rows[0].Cells["rez_licznikStop"].FormattedValue.ToString().Replace("\r\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_licznikStop"].FormattedValue.ToString().Length - 3, 3))
.Replace("{rDataWydruku}", DateTime.Now.ToShortDateString() + " " + (DateTime.Now.ToShortTimeString()))
.Replace("{rPozostalePozycjeBezCen}", "Pozycje:<br>" + tabelaDodatkowaHTML1.ToString())
.Replace("{rPozostalePozycjeZcenami}", "Pozycje:<br>" + tabelaDodatkowaHTML2.ToString())
.Replace("{rZbiornikStanPrzed}", dgvNaglowek.Rows[0].Cells["rez_zbiornikPrzed"].FormattedValue.ToString().Replace("\r\n", "<br>") + "/10")
.Replace("{rZbiornikPojemnosc}", dgvNaglowek.Rows[0].Cells["poj_zbiornik"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{rPw1}", dgvNaglowek.Rows[0].Cells["rez_wlasne1"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{rPw2}", dgvNaglowek.Rows[0].Cells["rez_wlasne2"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{rPw3}", dgvNaglowek.Rows[0].Cells["rez_wlasne3"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{rPw4}", dgvNaglowek.Rows[0].Cells["rez_wlasne4"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{rPw5}", dgvNaglowek.Rows[0].Cells["rez_wlasne5"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{rPw6}", dgvNaglowek.Rows[0].Cells["rez_wlasne6"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{rReprezentant}", dgvNaglowek.Rows[0].Cells["rez_reprezentant"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{rUwagiUkryte}", dgvNaglowek.Rows[0].Cells["rez_uwagiukryte"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{uNr}", dgvNaglowek.Rows[0].Cells["umo_nrpelny"].Value.ToString())
.Replace("{uDataWystawienia}", dgvNaglowek.Rows[0].Cells["umo_dataUmowy"].FormattedValue.ToString())
.Replace("{linkDotpay}", "ssl.dotpay.pl/t2/?id=" + Properties.Settings.Default.Przelewy24id_dotPay + "&kwota=" + dgvNaglowek.Rows[0].Cells["rez_dozaplaty"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["rez_dozaplaty"].FormattedValue.ToString().Length - 2, 2).Replace(",", ".").Replace("\u00A0", "") + "&opis=Rezerwacja%20" + dgvNaglowek.Rows[0].Cells["rez_nrpelny"].Value.ToString())
.Replace("{linkPrzelewy24}", GenerujLinkP24("Rezerwacja " + dgvNaglowek.Rows[0].Cells["rez_nrpelny"].Value.ToString(), Convert.ToDecimal(dgvNaglowek.Rows[0].Cells["rez_dozaplaty"].FormattedValue.ToString()), ""))
.Replace("{QRKodPlatnosciSize1}", GenerujKodQRPlatnosciRecznie(1, Properties.Settings.Default.SubiektNIP, Properties.Settings.Default.QRkodNazwaPodmiotu, Properties.Settings.Default.QRkodNrRachunku, "Rezerwacja " + dgvNaglowek.Rows[0].Cells["rez_nrpelny"].Value.ToString(), Convert.ToDouble(dgvNaglowek.Rows[0].Cells["rez_dozaplaty"].Value.ToString())))
.Replace("{QRKodPlatnosciSize2}", GenerujKodQRPlatnosciRecznie(2, Properties.Settings.Default.SubiektNIP, Properties.Settings.Default.QRkodNazwaPodmiotu, Properties.Settings.Default.QRkodNrRachunku, "Rezerwacja " + dgvNaglowek.Rows[0].Cells["rez_nrpelny"].Value.ToString(), Convert.ToDouble(dgvNaglowek.Rows[0].Cells["rez_dozaplaty"].Value.ToString())))
.Replace("{QRKodPlatnosciSize3}", GenerujKodQRPlatnosciRecznie(3, Properties.Settings.Default.SubiektNIP, Properties.Settings.Default.QRkodNazwaPodmiotu, Properties.Settings.Default.QRkodNrRachunku, "Rezerwacja " + dgvNaglowek.Rows[0].Cells["rez_nrpelny"].Value.ToString(), Convert.ToDouble(dgvNaglowek.Rows[0].Cells["rez_dozaplaty"].Value.ToString())))
.Replace("{pZalogowany}", Properties.Settings.Default.programUzytkownikNazwiskoImie)
.Replace("tttnnn", "")
.Replace("trr", "")
.Replace("{}", "")
;

                        // Only when the sqlProgram application setting names the standalone mode
                        // are {oRodzaj}, {oRegon} and {oKrs} filled. For {oRodzaj}, kh_osfiz text
                        // "True" becomes "Osoba fizyczna" and "False" becomes "Firma". In any
                        // other mode these placeholders stay in the output as literal text.
                        if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == "Tryb samodzielny ValraNex") //Tryb samodzielny
                        {
                            WpisGlowny = WpisGlowny
                                            .Replace("{oRodzaj}", dgvNaglowek.Rows[0].Cells["kh_osfiz"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("False", "Firma").Replace("True", "Osoba fizyczna"))
                                            .Replace("{oRegon}", dgvNaglowek.Rows[0].Cells["kh_regon"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{oKrs}", dgvNaglowek.Rows[0].Cells["kh_krs"].FormattedValue.ToString().Replace("\r\n", "<br>"));
                        }

                        // The nine custom-table placeholders take column 2 of the first nine rows
                        // of tabeleWlasneDt, in row order. The chained expression is assigned only
                        // after all nine lookups succeed. A table with fewer than nine rows, or a
                        // null table, therefore leaves every {wtTabelaWlasnaN} unreplaced, and the
                        // empty catch keeps that silent.
                        try
                        {
                            WpisGlowny = WpisGlowny
                                .Replace("{wtTabelaWlasna1}", tabeleWlasneDt.Rows[0][2].ToString())
                                .Replace("{wtTabelaWlasna2}", tabeleWlasneDt.Rows[1][2].ToString())
                                .Replace("{wtTabelaWlasna3}", tabeleWlasneDt.Rows[2][2].ToString())
                                .Replace("{wtTabelaWlasna4}", tabeleWlasneDt.Rows[3][2].ToString())
                                .Replace("{wtTabelaWlasna5}", tabeleWlasneDt.Rows[4][2].ToString())
                                .Replace("{wtTabelaWlasna6}", tabeleWlasneDt.Rows[5][2].ToString())
                                .Replace("{wtTabelaWlasna7}", tabeleWlasneDt.Rows[6][2].ToString())
                                .Replace("{wtTabelaWlasna8}", tabeleWlasneDt.Rows[7][2].ToString())
                                .Replace("{wtTabelaWlasna9}", tabeleWlasneDt.Rows[8][2].ToString());
                        }
                        catch
                        {

                        }
                        #endregion
                    }
                    catch
                    {
                        // Reached when the main substitution throws. The user is asked to edit and
                        // save the reservation again, and processing continues with whatever
                        // WpisGlowny holds, which is then rendered below.
                        MessageBox.Show("Wyedytuj Rezerwację i ponownie ją zapisz", "Błąd odczytu #001", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                #region Sekcja SERWIS
                {
                    // Service, optician and production orders share one placeholder set. Each
                    // family has the same six variants (serwis or produkcja, klient, inspekcja,
                    // specjalne 1, specjalne 2, publikacja www). The names must match exactly,
                    // including the spaces around the hyphen.
                    if (rodzajWydruku == "Zlecenie serwisowe - serwis" || rodzajWydruku == "Zlecenie serwisowe - klient" || rodzajWydruku == "Zlecenie serwisowe - inspekcja" || rodzajWydruku == "Zlecenie serwisowe - specjalne 1" || rodzajWydruku == "Zlecenie serwisowe - specjalne 2" || rodzajWydruku == "Zlecenie serwisowe - publikacja www"
    || rodzajWydruku == "Zlecenie optyk - produkcja" || rodzajWydruku == "Zlecenie optyk - klient" || rodzajWydruku == "Zlecenie optyk - inspekcja" || rodzajWydruku == "Zlecenie optyk - specjalne 1" || rodzajWydruku == "Zlecenie optyk - specjalne 2" || rodzajWydruku == "Zlecenie optyk - publikacja www"
    || rodzajWydruku == "Zlecenie produkcja - produkcja" || rodzajWydruku == "Zlecenie produkcja - klient" || rodzajWydruku == "Zlecenie produkcja - inspekcja" || rodzajWydruku == "Zlecenie produkcja - specjalne 1" || rodzajWydruku == "Zlecenie produkcja - specjalne 2" || rodzajWydruku == "Zlecenie produkcja - publikacja www"
                        )
                    {
                        // A non-empty "zastepcze" cell produces a sentence for {zZastepcze}. Its
                        // wording depends on whether the program is set up for "Samochody" or for
                        // other devices, and any "na:" in the combined text is rewritten to
                        // "pojazd:" or "urządzenie:". With an empty cell the placeholder is
                        // replaced by an empty string.
                        string WpisBS = "";
                        if (dgvNaglowek.Rows[0].Cells["zastepcze"].Value.ToString() != "")
                        {
                            if (Properties.Settings.Default.programWybranyPrzeznaczenie == "Samochody")
                            {
                                WpisBS = "Wydano pojazd zastępczy do umowy: " + dgvNaglowek.Rows[0].Cells["zastepcze"].Value.ToString();
                                WpisBS = WpisBS.Replace("na:", "pojazd:");
                            }
                            else
                            {
                                WpisBS = "Wydano urządzenie zastępcze do umowy: " + dgvNaglowek.Rows[0].Cells["zastepcze"].Value.ToString();
                                WpisBS = WpisBS.Replace("na:", "urządzenie:");
                            }
                        }

                        // The order's gross total in words, for {zRazemBruttoSlownie}, is built
                        // like the reservation amounts. Two trailing characters are cut, CRLF and
                        // LF become <br>, and the value is parsed and split into whole units and
                        // rounded hundredths.
                        string razemBruttoSlownie = "";
                        double RazemBrutto = 0;
                        try
                        {
                            razemBruttoSlownie = dgvNaglowek.Rows[0].Cells["razem brutto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["razem brutto"].FormattedValue.ToString().Length - 2, 2);
                            RazemBrutto = Convert.ToDouble(razemBruttoSlownie);
                            int Zlotowki = (int)(RazemBrutto);
                            int Grosiki = (int)Math.Round(100 * RazemBrutto) % 100;
                            razemBruttoSlownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                            RazemBrutto = 0;
                        }
                        catch (Exception)
                        {
                            RazemBrutto = 0;
                        }
                        // One unit like the reservation section. A throw in the chain leaves
                        // WpisGlowny empty and shows the order error message.
                        try
                        {
                            // The order chain reads the zl_, kh_ and khp_ columns and the status,
                            // type and subtype name columns. Compared with reservations, it has no
                            // place of issue, takes the city from "Miejscowosc", and adds {p23},
                            // the goods and materials tables and the recipe table.
                            // {zLinkDoZleceniaNaWww} is built from zl_nr plus the phone number
                            // with spaces removed. Payment links and QR codes use "razem brutto"
                            // with a "Zlecenie" or "ZL" description.
                            WpisGlowny = wzorceDT.Rows[0][0].ToString()
.Replace("{pNaglowek1}", Properties.Settings.Default.ProgramPodmiotNaglowek1.ToString().Replace("\r\n", "<br>"))
.Replace("{pNaglowek2}", Properties.Settings.Default.ProgramPodmiotNaglowek2.ToString().Replace("\r\n", "<br>"))

.Replace("{oNazwaOdbiorcy}", dgvNaglowek.Rows[0].Cells["adr_nazwa"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oNazwaOdbiorcyPelnaWieleLinii}", dgvNaglowek.Rows[0].Cells["adr_nazwapelna"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oNazwaOdbiorcyPelnaJednaLinia}", dgvNaglowek.Rows[0].Cells["adr_nazwapelna"].FormattedValue.ToString().Replace("<br>", "&nbsp;"))
.Replace("{oKod_i_miasto}", dgvNaglowek.Rows[0].Cells["Miejscowosc"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oUlica_i_nr}", dgvNaglowek.Rows[0].Cells["ulica"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oTelefon}", dgvNaglowek.Rows[0].Cells["zl_telefon"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oImieiNazwisko}", dgvNaglowek.Rows[0].Cells["zl_odebral"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{oE-mail}", dgvNaglowek.Rows[0].Cells["kh_email"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oPesel}", dgvNaglowek.Rows[0].Cells["khp_pesel"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{oUprawnienia}", dgvNaglowek.Rows[0].Cells["khp_uprawnienia"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{oNip}", dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{oDowodOsobisty}", dgvNaglowek.Rows[0].Cells["khp_dowod"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{p01}", dgvNaglowek.Rows[0].Cells["poj_symbol"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p02}", dgvNaglowek.Rows[0].Cells["poj_rodzaj"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p03}", dgvNaglowek.Rows[0].Cells["poj_nrrej"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p04}", dgvNaglowek.Rows[0].Cells["poj_nadwozie"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p05}", dgvNaglowek.Rows[0].Cells["poj_marka"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p06}", dgvNaglowek.Rows[0].Cells["poj_model"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p07}", dgvNaglowek.Rows[0].Cells["poj_pojemnosc"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p08}", dgvNaglowek.Rows[0].Cells["poj_dtprodukcja"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p09}", dgvNaglowek.Rows[0].Cells["poj_paliwo"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p10}", dgvNaglowek.Rows[0].Cells["poj_osob"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p11}", dgvNaglowek.Rows[0].Cells["poj_vin"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p12}", dgvNaglowek.Rows[0].Cells["poj_moc"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p20}", dgvNaglowek.Rows[0].Cells["poj_opis"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p23}", dgvNaglowek.Rows[0].Cells["poj_opiswww"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p101}", dgvNaglowek.Rows[0].Cells["poj_w1"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p102}", dgvNaglowek.Rows[0].Cells["poj_w2"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p103}", dgvNaglowek.Rows[0].Cells["poj_w3"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{p104}", dgvNaglowek.Rows[0].Cells["poj_w4"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{pNabycie}", dgvNaglowek.Rows[0].Cells["poj_nabycie"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{pGwarancja}", dgvNaglowek.Rows[0].Cells["poj_gwarancja"].FormattedValue.ToString().Replace("\r\n", "<br>"))
.Replace("{rNr}", dgvNaglowek.Rows[0].Cells["zl_nrpelny"].Value.ToString())
.Replace("{rDataWystawienia}", dgvNaglowek.Rows[0].Cells["data otwarcia"].FormattedValue.ToString())
.Replace("{rDataWydruku}", DateTime.Now.ToShortDateString() + " " + (DateTime.Now.ToShortTimeString()))

.Replace("{zZgloszenieKlienta}", dgvNaglowek.Rows[0].Cells["zl_zgloszenieklienta"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zOpisSerwisu}", dgvNaglowek.Rows[0].Cells["zl_opisserwisu"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zStatusZlecenie}", dgvNaglowek.Rows[0].Cells["st"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zStatusZlecenieNazwa}", dgvNaglowek.Rows[0].Cells["zlecs_nazwa"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zStatusZlecenieNazwaWlasna}", dgvNaglowek.Rows[0].Cells["zlecs_nazwa2"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zTypZlecenie}", dgvNaglowek.Rows[0].Cells["T"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zTypZlecenieNazwa}", dgvNaglowek.Rows[0].Cells["zlecr_nazwa"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zTypZlecenieNazwaWlasna}", dgvNaglowek.Rows[0].Cells["zlecr_nazwa2"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zPodTypZlecenie}", dgvNaglowek.Rows[0].Cells["zlecrp_symbol"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zPodTypZlecenieNazwa}", dgvNaglowek.Rows[0].Cells["zlecrp_nazwa"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zPodTypZlecenieNazwaWlasna}", dgvNaglowek.Rows[0].Cells["zlecrp_nazwa2"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zDataZamkniecia}", dgvNaglowek.Rows[0].Cells["data zamknięcia"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zUslugiNetto}", dgvNaglowek.Rows[0].Cells["usługi netto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["usługi netto"].FormattedValue.ToString().Length - 2, 2))
.Replace("{zUslugiBrutto}", dgvNaglowek.Rows[0].Cells["usługi brutto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["usługi brutto"].FormattedValue.ToString().Length - 2, 2))
.Replace("{zTowaryNetto}", dgvNaglowek.Rows[0].Cells["towary netto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["towary netto"].FormattedValue.ToString().Length - 2, 2))
.Replace("{zTowaryBrutto}", dgvNaglowek.Rows[0].Cells["towary brutto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["towary brutto"].FormattedValue.ToString().Length - 2, 2))
.Replace("{zRazemNetto}", dgvNaglowek.Rows[0].Cells["razem netto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["razem netto"].FormattedValue.ToString().Length - 2, 2))
.Replace("{zRazemBrutto}", dgvNaglowek.Rows[0].Cells["razem brutto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["razem brutto"].FormattedValue.ToString().Length - 2, 2))
.Replace("{zRazemBruttoSlownie}", razemBruttoSlownie)
.Replace("{zWystawil}", dgvNaglowek.Rows[0].Cells["zl_handlowiec"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zOdebral}", dgvNaglowek.Rows[0].Cells["zl_odebral"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zProwadzacy}", dgvNaglowek.Rows[0].Cells["zl_mechanik"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zUwagi}", dgvNaglowek.Rows[0].Cells["zl_uwagi"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zZastepcze}", WpisBS)
.Replace("{zUwagiUkryte}", dgvNaglowek.Rows[0].Cells["zl_uwagiukryte"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zPw1}", dgvNaglowek.Rows[0].Cells["zl_wlasne1"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zPw2}", dgvNaglowek.Rows[0].Cells["zl_wlasne2"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zPw3}", dgvNaglowek.Rows[0].Cells["zl_wlasne3"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zPw4}", dgvNaglowek.Rows[0].Cells["zl_wlasne4"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zPw5}", dgvNaglowek.Rows[0].Cells["zl_wlasne5"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zPw6}", dgvNaglowek.Rows[0].Cells["zl_wlasne6"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zHistoriaSMS}", dgvNaglowek.Rows[0].Cells["zl_SMShist"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zLicznik}", dgvNaglowek.Rows[0].Cells["zl_przebieg"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zE-mail}", dgvNaglowek.Rows[0].Cells["zl_email"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zStanowisko}", dgvNaglowek.Rows[0].Cells["zls_nazwa"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
.Replace("{zTabelaTowaryStandard}", tabelaTowaryHTML.ToString())
.Replace("{zTabelaTowaryStandardBezSymbolu}", tabelaTowaryHTMLBezSymbolu.ToString())
.Replace("{zTabelaTowaryStandardBezRabatu}", tabelaTowaryHTMLBezRabatu.ToString())
.Replace("{zTabelaRecepta}", tabelaDodatkowaHTML1.ToString())
.Replace("{zTabelaMaterialyStandard}", tabelaMaterialyHTML.ToString())
.Replace("{zTabelaMaterialyStandardBezSymbolu}", tabelaMaterialyHTMLBezSymbolu.ToString())
.Replace("{zTabelaMaterialyStandardBezRabatu}", tabelaMaterialyHTMLBezRabatu.ToString())

.Replace("{linkDotpay}", "ssl.dotpay.pl/t2/?id=" + Properties.Settings.Default.Przelewy24id_dotPay + "&kwota=" + dgvNaglowek.Rows[0].Cells["razem brutto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["razem brutto"].FormattedValue.ToString().Length - 2, 2).Replace(",", ".").Replace("\u00A0", "") + "&opis=ZL%20" + dgvNaglowek.Rows[0].Cells["zl_nrpelny"].Value.ToString())
.Replace("{linkPrzelewy24}", GenerujLinkP24("Zlecenie " + dgvNaglowek.Rows[0].Cells["zl_nrpelny"].Value.ToString(), Convert.ToDecimal(dgvNaglowek.Rows[0].Cells["razem brutto"].FormattedValue.ToString()), ""))
.Replace("{QRKodPlatnosciSize1}", GenerujKodQRPlatnosciRecznie(1, Properties.Settings.Default.SubiektNIP, Properties.Settings.Default.QRkodNazwaPodmiotu, Properties.Settings.Default.QRkodNrRachunku, "Zlecenie " + dgvNaglowek.Rows[0].Cells["zl_nrpelny"].Value.ToString(), Convert.ToDouble(dgvNaglowek.Rows[0].Cells["razem brutto"].Value.ToString())))
.Replace("{QRKodPlatnosciSize2}", GenerujKodQRPlatnosciRecznie(2, Properties.Settings.Default.SubiektNIP, Properties.Settings.Default.QRkodNazwaPodmiotu, Properties.Settings.Default.QRkodNrRachunku, "Zlecenie " + dgvNaglowek.Rows[0].Cells["zl_nrpelny"].Value.ToString(), Convert.ToDouble(dgvNaglowek.Rows[0].Cells["razem brutto"].Value.ToString())))
.Replace("{QRKodPlatnosciSize3}", GenerujKodQRPlatnosciRecznie(3, Properties.Settings.Default.SubiektNIP, Properties.Settings.Default.QRkodNazwaPodmiotu, Properties.Settings.Default.QRkodNrRachunku, "Zlecenie " + dgvNaglowek.Rows[0].Cells["zl_nrpelny"].Value.ToString(), Convert.ToDouble(dgvNaglowek.Rows[0].Cells["razem brutto"].Value.ToString())))
.Replace("{zLinkDoZleceniaNaWww}", "wydruki.example/zlecenia/zl" + dgvNaglowek.Rows[0].Cells["zl_nr"].FormattedValue.ToString() + dgvNaglowek.Rows[0].Cells["zl_telefon"].FormattedValue.ToString().Replace(" ", "") + ".html")
.Replace("{pZalogowany}", Properties.Settings.Default.programUzytkownikNazwiskoImie)
.Replace("tttnnn", "")
.Replace("trr", "")
.Replace("{}", "");

                            // As in the reservation section, the counterparty type, REGON and KRS
                            // placeholders are filled only in the standalone mode.
                            if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == "Tryb samodzielny ValraNex") //Tryb samodzielny
                            {
                                WpisGlowny = WpisGlowny
                                                .Replace("{oRodzaj}", dgvNaglowek.Rows[0].Cells["kh_osfiz"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("False", "Firma").Replace("True", "Osoba fizyczna"))
                                                .Replace("{oRegon}", dgvNaglowek.Rows[0].Cells["kh_regon"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                                .Replace("{oKrs}", dgvNaglowek.Rows[0].Cells["kh_krs"].FormattedValue.ToString().Replace("\r\n", "<br>"));
                            }

                            // Custom tables follow the same rule as in the reservation section:
                            // all nine rows are needed or none is applied.
                            try
                            {
                                WpisGlowny = WpisGlowny
                                    .Replace("{wtTabelaWlasna1}", tabeleWlasneDt.Rows[0][2].ToString())
                                    .Replace("{wtTabelaWlasna2}", tabeleWlasneDt.Rows[1][2].ToString())
                                    .Replace("{wtTabelaWlasna3}", tabeleWlasneDt.Rows[2][2].ToString())
                                    .Replace("{wtTabelaWlasna4}", tabeleWlasneDt.Rows[3][2].ToString())
                                    .Replace("{wtTabelaWlasna5}", tabeleWlasneDt.Rows[4][2].ToString())
                                    .Replace("{wtTabelaWlasna6}", tabeleWlasneDt.Rows[5][2].ToString())
                                    .Replace("{wtTabelaWlasna7}", tabeleWlasneDt.Rows[6][2].ToString())
                                    .Replace("{wtTabelaWlasna8}", tabeleWlasneDt.Rows[7][2].ToString())
                                    .Replace("{wtTabelaWlasna9}", tabeleWlasneDt.Rows[8][2].ToString());
                            }
                            catch
                            {

                            }
                        }
                        catch
                        {
                            // Shown when the order chain throws. Processing then continues with
                            // the empty WpisGlowny.
                            MessageBox.Show("Wyedytuj Zlecenie i ponownie zapisz", "Błąd odczytu #001", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    #endregion
                    else
                    #region Sekcja KSIEGOWOSC
                    {
                        // Payroll prints cover the three "Wypłata pracownik" variants. Their own
                        // placeholders take data from czasPracy, dgvDodatkowa1 and the extra table
                        // HTML rather than from the header grid.
                        if (rodzajWydruku == "Wypłata pracownik" || rodzajWydruku == "Wypłata pracownik godziny" || rodzajWydruku == "Wypłata pracownik podsumowanie")
                        {
                            double LiczbaSlownieText = 0;
                            string PrzechowanieSlownie = "";
                            try
                            {
                                PrzechowanieSlownie = dgvNaglowek.Rows[0].Cells["zlo_cenaprzechowania"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["zlo_cenaprzechowania"].FormattedValue.ToString().Length - 2, 2);
                                LiczbaSlownieText = Convert.ToDouble(PrzechowanieSlownie);
                                int Zlotowki = (int)(LiczbaSlownieText);
                                int Grosiki = (int)(100 * LiczbaSlownieText) % 100;
                                PrzechowanieSlownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                                LiczbaSlownieText = 0;
                            }
                            catch (Exception)
                            {
                                LiczbaSlownieText = 0;
                            }
                            // The place of issue is chosen as before: the issue-place setting
                            // first, the company city when it is blank.
                            string stopkaRezerwacje2 = Properties.Settings.Default.SubiektMiejsceWystawianiaDokumentow;
                            if (stopkaRezerwacje2.Trim() == "")
                            {
                                stopkaRezerwacje2 = Properties.Settings.Default.ProgramPodmiotMiasto;
                            }

                            // The four hour totals default to "0,00". Each is replaced by the
                            // matching column of czasPracy row 0 formatted with "n2", two decimals
                            // in the current culture, so 7.5 becomes "7,50" where the decimal
                            // separator is a comma. Each column is read in its own try, so one bad
                            // value affects only its own placeholder.
                            string RyczaltSkladka1 = "0,00";
                            try
                            {
                                RyczaltSkladka1 = Convert.ToDecimal(czasPracy.Rows[0][0].ToString()).ToString("n2");
                            }
                            catch
                            {
                            }
                            string RyczaltSkladka2 = "0,00";
                            try
                            {
                                RyczaltSkladka2 = Convert.ToDecimal(czasPracy.Rows[0][1].ToString()).ToString("n2");
                            }
                            catch
                            {

                            }
                            string RyczaltSkladka3 = "0,00";
                            try
                            {
                                RyczaltSkladka3 = Convert.ToDecimal(czasPracy.Rows[0][2].ToString()).ToString("n2");
                            }
                            catch
                            {

                            }
                            string RyczaltSkladka4 = "0,00";
                            try
                            {
                                RyczaltSkladka4 = Convert.ToDecimal(czasPracy.Rows[0][3].ToString()).ToString("n2");
                            }
                            catch
                            {

                            }

                            //PRACOWNIK
                            try
                            {
                                // {wTabelaWyplata}, {wTabelaGodziny} and {wTabelaAkordy} take
                                // tabelaDodatkowaHTML1 to 3, and the four hour placeholders take
                                // the strings above. {wWyplata} and {wPracownik} come from the
                                // first cell of rows 0 and 1 of dgvDodatkowa1, so that grid needs
                                // at least two rows. Company name, address and NIP come from
                                // settings.
                                WpisGlowny = wzorceDT.Rows[0][0].ToString()
                                    .Replace("{wTabelaWyplata}", tabelaDodatkowaHTML1.ToString())
                                    .Replace("{wTabelaGodziny}", tabelaDodatkowaHTML2.ToString())
                                    .Replace("{wTabelaAkordy}", tabelaDodatkowaHTML3.ToString())
                                    .Replace("{wGodziny}", RyczaltSkladka1)
                                    .Replace("{wGodziny100}", RyczaltSkladka2)
                                    .Replace("{wGodziny200}", RyczaltSkladka3)
                                    .Replace("{wGodzinySuma}", RyczaltSkladka4)
                                    .Replace("{wWyplata}", dgvDodatkowa1.Rows[0].Cells[0].Value.ToString())
                                    .Replace("{wPracownik}", dgvDodatkowa1.Rows[1].Cells[0].Value.ToString())
                                    .Replace("{pZalogowany}", Properties.Settings.Default.programUzytkownikNazwiskoImie)

                                    .Replace("{pNaglowek1}", Properties.Settings.Default.ProgramPodmiotNaglowek1.ToString().Replace("\r\n", "<br>"))
                                    .Replace("{pNaglowek2}", Properties.Settings.Default.ProgramPodmiotNaglowek2.ToString().Replace("\r\n", "<br>"))
                                    .Replace("{pPodmiotNazwa}", Properties.Settings.Default.ProgramPodmiotNazwa.ToString().Replace("\r\n", "<br>"))
                                    .Replace("{pPodmiotMiasto}", Properties.Settings.Default.ProgramPodmiotMiastoiKod.ToString().Replace("\r\n", "<br>"))
                                    .Replace("{pPodmiotUlica}", Properties.Settings.Default.ProgramPodmiotUlica.ToString().Replace("\r\n", "<br>"))
                                    .Replace("{pPodmiotNip}", Properties.Settings.Default.ProgramPodmiotNip.ToString().Replace("\r\n", "<br>"))

                                    .Replace("{rMiejsceWystawienia}", stopkaRezerwacje2.ToString().Replace("\r\n", "<br>"))
                                    .Replace("{rDataWydruku}", DateTime.Now.ToShortDateString() + " " + (DateTime.Now.ToShortTimeString()))
                                    .Replace("tttnnn", "").Replace("trr", "").Replace("{}", "");
                            }
                            catch (Exception moj)
                            {
                                // The caught exception's message is shown below the request to
                                // re-save the payroll. The reservation and order sections show
                                // only a fixed text instead.
                                MessageBox.Show("Wyedytuj wypłatę dla pracownika i ją zapisz \r\n" + moj.Message, "Błąd odczytu #001", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Any print type containing "RODO - " uses the consent template,
                            // filled with counterparty data from the kh_ columns. The name, PESEL,
                            // licence and ID placeholders are set to empty text, and both the
                            // issue date and the print date use today's date.
                            if (rodzajWydruku.Contains("RODO - "))
                            {
                                // The place of issue is chosen with the same setting-then-city
                                // fallback as the other sections.
                                string stopkaRezerwacje2 = Properties.Settings.Default.SubiektMiejsceWystawianiaDokumentow;
                                if (stopkaRezerwacje2.Trim() == "")
                                {
                                    stopkaRezerwacje2 = Properties.Settings.Default.ProgramPodmiotMiasto;
                                }
                                try
                                {
                                    WpisGlowny = wzorceDT.Rows[0][0].ToString()
                                        .Replace("{pNaglowek1}", Properties.Settings.Default.ProgramPodmiotNaglowek1.ToString().Replace("\r\n", "<br>"))
                                        .Replace("{pNaglowek2}", Properties.Settings.Default.ProgramPodmiotNaglowek2.ToString().Replace("\r\n", "<br>"))
                                        .Replace("{pPodmiotNazwa}", Properties.Settings.Default.ProgramPodmiotNazwa.ToString().Replace("\r\n", "<br>"))
                                        .Replace("{pPodmiotMiasto}", Properties.Settings.Default.ProgramPodmiotMiastoiKod.ToString().Replace("\r\n", "<br>"))
                                        .Replace("{pPodmiotUlica}", Properties.Settings.Default.ProgramPodmiotUlica.ToString().Replace("\r\n", "<br>"))
                                        .Replace("{pPodmiotNip}", Properties.Settings.Default.ProgramPodmiotNip.ToString().Replace("\r\n", "<br>"))
                                        .Replace("{rMiejsceWystawienia}", stopkaRezerwacje2.ToString().Replace("\r\n", "<br>"))

                                        .Replace("{oNazwaOdbiorcy}", dgvNaglowek.Rows[0].Cells["kh_nazwa"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                        .Replace("{oNazwaOdbiorcyPelnaWieleLinii}", dgvNaglowek.Rows[0].Cells["kh_nazwapelna"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                        .Replace("{oNazwaOdbiorcyPelnaJednaLinia}", dgvNaglowek.Rows[0].Cells["kh_nazwapelna"].FormattedValue.ToString().Replace("<br>", "&nbsp;"))
                                        .Replace("{oKod_i_miasto}", dgvNaglowek.Rows[0].Cells["miasto"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                        .Replace("{oUlica_i_nr}", dgvNaglowek.Rows[0].Cells["ulica"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                        .Replace("{oTelefon}", dgvNaglowek.Rows[0].Cells["kh_telefon"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                        .Replace("{oImieiNazwisko}", "")
                                        .Replace("{oE-mail}", dgvNaglowek.Rows[0].Cells["kh_email"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                        .Replace("{oPesel}", "")
                                        .Replace("{oUprawnienia}", "")
                                        .Replace("{oNip}", dgvNaglowek.Rows[0].Cells["kh_nip"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                        .Replace("{oDowodOsobisty}", "")

                                        .Replace("{rDataWystawienia}", DateTime.Now.ToShortDateString())
                                        .Replace("{rDataWydruku}", DateTime.Now.ToShortDateString() + " " + (DateTime.Now.ToShortTimeString()))
                                        .Replace("{pZalogowany}", Properties.Settings.Default.programUzytkownikNazwiskoImie)
                                        .Replace("tttnnn", "").Replace("trr", "").Replace("{}", "");

                                    // Consent forms can also embed the nine custom tables, under
                                    // the same all-or-nothing rule.
                                    try
                                    {
                                        WpisGlowny = WpisGlowny
                                            .Replace("{wtTabelaWlasna1}", tabeleWlasneDt.Rows[0][2].ToString())
                                            .Replace("{wtTabelaWlasna2}", tabeleWlasneDt.Rows[1][2].ToString())
                                            .Replace("{wtTabelaWlasna3}", tabeleWlasneDt.Rows[2][2].ToString())
                                            .Replace("{wtTabelaWlasna4}", tabeleWlasneDt.Rows[3][2].ToString())
                                            .Replace("{wtTabelaWlasna5}", tabeleWlasneDt.Rows[4][2].ToString())
                                            .Replace("{wtTabelaWlasna6}", tabeleWlasneDt.Rows[5][2].ToString())
                                            .Replace("{wtTabelaWlasna7}", tabeleWlasneDt.Rows[6][2].ToString())
                                            .Replace("{wtTabelaWlasna8}", tabeleWlasneDt.Rows[7][2].ToString())
                                            .Replace("{wtTabelaWlasna9}", tabeleWlasneDt.Rows[8][2].ToString());
                                    }
                                    catch
                                    {

                                    }
                                }
                                catch (Exception moj)
                                {
                                    // The consent error message also includes the exception text.
                                    MessageBox.Show("Wyedytuj zgodę RODO i ponownie ją zapisz \r\n" + moj.Message, "Błąd odczytu #001", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Tyre storage prints, both the client copy and the labels. The
                                // labels variant is matched again at the end, where it is rendered
                                // without the licence footer.
                                if (rodzajWydruku == "Przechowalnia opon - klient" || rodzajWydruku == "Przechowalnia opon - etykiety")
                                {
                                    double LiczbaSlownieText = 0;
                                    string PrzechowanieSlownie = "";
                                    try
                                    {
                                        PrzechowanieSlownie = dgvNaglowek.Rows[0].Cells["zlo_cenaprzechowania"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["zlo_cenaprzechowania"].FormattedValue.ToString().Length - 2, 2);
                                        LiczbaSlownieText = Convert.ToDouble(PrzechowanieSlownie);
                                        int Zlotowki = (int)(LiczbaSlownieText);
                                        int Grosiki = (int)(100 * LiczbaSlownieText) % 100;
                                        PrzechowanieSlownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                                        LiczbaSlownieText = 0;
                                    }
                                    catch (Exception)
                                    {
                                        LiczbaSlownieText = 0;
                                    }
                                    string stopkaRezerwacje2 = Properties.Settings.Default.SubiektMiejsceWystawianiaDokumentow;
                                    if (stopkaRezerwacje2.Trim() == "")
                                    {
                                        stopkaRezerwacje2 = Properties.Settings.Default.ProgramPodmiotMiasto;
                                    }
                                    // One unit: a throw anywhere in the storage chain leaves
                                    // WpisGlowny empty and shows the storage error with the
                                    // exception text.
                                    try
                                    {
                                        // Counterparty data comes from the zlo_ columns stored on
                                        // the storage record, and all three name placeholders
                                        // reuse zlo_khnazwa. Vehicle data comes from the poj_
                                        // columns. {oSumaOpon} cuts five trailing characters from
                                        // the "opon" cell, and the three prices cut two each.
                                        // {zTabelaOponyStandard} takes tabelaOponyHTML. The
                                        // personal-identity placeholders are set to empty text.
                                        WpisGlowny = wzorceDT.Rows[0][0].ToString()
                                            .Replace("{pNaglowek1}", Properties.Settings.Default.ProgramPodmiotNaglowek1.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{pNaglowek2}", Properties.Settings.Default.ProgramPodmiotNaglowek2.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{pPodmiotNazwa}", Properties.Settings.Default.ProgramPodmiotNazwa.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{pPodmiotMiasto}", Properties.Settings.Default.ProgramPodmiotMiastoiKod.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{pPodmiotUlica}", Properties.Settings.Default.ProgramPodmiotUlica.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{pPodmiotNip}", Properties.Settings.Default.ProgramPodmiotNip.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{rMiejsceWystawienia}", stopkaRezerwacje2.ToString().Replace("\r\n", "<br>"))

                                            .Replace("{oNazwaOdbiorcy}", dgvNaglowek.Rows[0].Cells["zlo_khnazwa"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{oNazwaOdbiorcyPelnaWieleLinii}", dgvNaglowek.Rows[0].Cells["zlo_khnazwa"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{oNazwaOdbiorcyPelnaJednaLinia}", dgvNaglowek.Rows[0].Cells["zlo_khnazwa"].FormattedValue.ToString().Replace("<br>", "&nbsp;"))
                                            .Replace("{oKod_i_miasto}", dgvNaglowek.Rows[0].Cells["zlo_khmiasto"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{oUlica_i_nr}", dgvNaglowek.Rows[0].Cells["zlo_khulica"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{oTelefon}", dgvNaglowek.Rows[0].Cells["zlo_telefon"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{oImieiNazwisko}", "")
                                            .Replace("{oE-mail}", dgvNaglowek.Rows[0].Cells["zlo_email"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{oPesel}", "")
                                            .Replace("{oUprawnienia}", "")
                                            .Replace("{oNip}", dgvNaglowek.Rows[0].Cells["zlo_khnip"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{oDowodOsobisty}", "")
                                            .Replace("{p01}", dgvNaglowek.Rows[0].Cells["poj_symbol"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{p02}", dgvNaglowek.Rows[0].Cells["poj_rodzaj"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{p03}", dgvNaglowek.Rows[0].Cells["poj_nrrej"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{p04}", dgvNaglowek.Rows[0].Cells["poj_nadwozie"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{p05}", dgvNaglowek.Rows[0].Cells["poj_marka"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{p06}", dgvNaglowek.Rows[0].Cells["poj_model"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{p07}", dgvNaglowek.Rows[0].Cells["poj_pojemnosc"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{p08}", dgvNaglowek.Rows[0].Cells["poj_dtprodukcja"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{p09}", dgvNaglowek.Rows[0].Cells["poj_paliwo"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{p10}", dgvNaglowek.Rows[0].Cells["poj_osob"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{p11}", dgvNaglowek.Rows[0].Cells["poj_vin"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{p12}", dgvNaglowek.Rows[0].Cells["poj_moc"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{p20}", dgvNaglowek.Rows[0].Cells["poj_opis"].FormattedValue.ToString().Replace("\r\n", "<br>"))

                                            .Replace("{p101}", dgvNaglowek.Rows[0].Cells["poj_w1"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{p102}", dgvNaglowek.Rows[0].Cells["poj_w2"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{p103}", dgvNaglowek.Rows[0].Cells["poj_w3"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{p104}", dgvNaglowek.Rows[0].Cells["poj_w4"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{pNabycie}", dgvNaglowek.Rows[0].Cells["poj_nabycie"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{pGwarancja}", dgvNaglowek.Rows[0].Cells["poj_gwarancja"].FormattedValue.ToString().Replace("\r\n", "<br>"))

                                            .Replace("{rNr}", dgvNaglowek.Rows[0].Cells["zlo_nrpelny"].Value.ToString())
                                            .Replace("{rDataWystawienia}", dgvNaglowek.Rows[0].Cells["zlo_datadokumentu"].FormattedValue.ToString())
                                            .Replace("{rDataWydruku}", DateTime.Now.ToShortDateString() + " " + (DateTime.Now.ToShortTimeString()))

                                            .Replace("{oNrMiejsca0}", dgvNaglowek.Rows[0].Cells["zlo_lokalizacja"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                            .Replace("{oDataPrzyjecia}", dgvNaglowek.Rows[0].Cells["zlo_dataod"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                            .Replace("{oDataZakonczenia}", dgvNaglowek.Rows[0].Cells["zlo_datado"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                            .Replace("{oStatus}", dgvNaglowek.Rows[0].Cells["opos_symbol"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                            .Replace("{oStatusNazwa}", dgvNaglowek.Rows[0].Cells["opos_nazwa"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                            .Replace("{oZaPrzechowanie}", dgvNaglowek.Rows[0].Cells["zlo_cenaPrzechowania"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["zlo_cenaPrzechowania"].FormattedValue.ToString().Length - 2, 2))
                                            .Replace("{oKolejnaWymiana}", dgvNaglowek.Rows[0].Cells["zlo_cenaWymiany"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["zlo_cenaWymiany"].FormattedValue.ToString().Length - 2, 2))
                                            .Replace("{oWartoscOpon}", dgvNaglowek.Rows[0].Cells["zlo_wartoscOpon"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["zlo_wartoscOpon"].FormattedValue.ToString().Length - 2, 2))
                                            .Replace("{oSumaOpon}", dgvNaglowek.Rows[0].Cells["opon"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["opon"].FormattedValue.ToString().Length - 5, 5))


                                            .Replace("{oWystawil}", dgvNaglowek.Rows[0].Cells["zlo_handlowiec"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                            .Replace("{oUwagi}", dgvNaglowek.Rows[0].Cells["zlo_uwagi"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                            .Replace("{oUwagiUkryte}", dgvNaglowek.Rows[0].Cells["zlo_uwagiukryte"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                            .Replace("{oPw1}", dgvNaglowek.Rows[0].Cells["zlo_wlasne1"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                            .Replace("{oPw2}", dgvNaglowek.Rows[0].Cells["zlo_wlasne2"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                            .Replace("{oPw3}", dgvNaglowek.Rows[0].Cells["zlo_wlasne3"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                            .Replace("{oPw4}", dgvNaglowek.Rows[0].Cells["zlo_wlasne4"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                            .Replace("{oPw5}", dgvNaglowek.Rows[0].Cells["zlo_wlasne5"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                            .Replace("{oPw6}", dgvNaglowek.Rows[0].Cells["zlo_wlasne6"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                            .Replace("{pZalogowany}", Properties.Settings.Default.programUzytkownikNazwiskoImie)
                                            .Replace("{zTabelaOponyStandard}", tabelaOponyHTML.ToString())
                                            .Replace("tttnnn", "").Replace("trr", "").Replace("{}", "");

                                        // Storage prints accept the nine custom tables under the
                                        // same all-or-nothing rule.
                                        try
                                        {
                                            WpisGlowny = WpisGlowny
                                                .Replace("{wtTabelaWlasna1}", tabeleWlasneDt.Rows[0][2].ToString())
                                                .Replace("{wtTabelaWlasna2}", tabeleWlasneDt.Rows[1][2].ToString())
                                                .Replace("{wtTabelaWlasna3}", tabeleWlasneDt.Rows[2][2].ToString())
                                                .Replace("{wtTabelaWlasna4}", tabeleWlasneDt.Rows[3][2].ToString())
                                                .Replace("{wtTabelaWlasna5}", tabeleWlasneDt.Rows[4][2].ToString())
                                                .Replace("{wtTabelaWlasna6}", tabeleWlasneDt.Rows[5][2].ToString())
                                                .Replace("{wtTabelaWlasna7}", tabeleWlasneDt.Rows[6][2].ToString())
                                                .Replace("{wtTabelaWlasna8}", tabeleWlasneDt.Rows[7][2].ToString())
                                                .Replace("{wtTabelaWlasna9}", tabeleWlasneDt.Rows[8][2].ToString());
                                        }
                                        catch
                                        {

                                        }
                                    }
                                    catch (Exception moj)
                                    {
                                        // The storage error message also includes the exception
                                        // text.
                                        MessageBox.Show("Wyedytuj Przechowalnię i ponownie ją zapisz \r\n" + moj.Message, "Błąd odczytu #001", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                else
                                {
                                    // Trade and warehouse documents share this set: sales,
                                    // purchases, orders, internal and inter-warehouse movements,
                                    // and their corrections. The title printed for {fTytul} is
                                    // derived from dok_typ below, not from the print type name.
                                    if (rodzajWydruku == "Sprzedaż - Faktura VAT" || rodzajWydruku == "Sprzedaż - Faktura VAT Marża" || rodzajWydruku == "Sprzedaż - Faktura VAT do paragonu" || rodzajWydruku == "Sprzedaż - Paragon" || rodzajWydruku == "Sprzedaż - Sprzedaż inna" || rodzajWydruku == "Zakup - Faktura VAT" || rodzajWydruku == "Zamówienia - Zamówienie od klienta" || rodzajWydruku == "Zamówienia - Zamówienie do dostawcy" || rodzajWydruku == "Magazyn - RW rozchód wewnętrzny" || rodzajWydruku == "Magazyn - PW przychód wewnętrzny" || rodzajWydruku == "Magazyn - MMw wydanie międzymagazynowe" || rodzajWydruku == "Magazyn - MMp przyjęcie międzymagazynowe" || rodzajWydruku == "Magazyn - Wydanie zewnętrzne z VAT" || rodzajWydruku == "Magazyn - Przyjęcie zewnętrzne z VAT"
                                        || rodzajWydruku == "Sprzedaż - Korekta Faktura VAT" || rodzajWydruku == "Sprzedaż - Korekta Faktura VAT do paragonu" || rodzajWydruku == "Sprzedaż - Korekta Paragon" || rodzajWydruku == "Sprzedaż - Korekta Sprzedaż inna" || rodzajWydruku == "Zakup - Korekta Faktura VAT"
                                        )
                                    {
                                        // dokType is the printed title. dokOryginal is extra text
                                        // appended after the document number in {rNr}. dokKonto
                                        // marks a correction and later prefixes the total with
                                        // "(Zwrot) " and its words with "minus ".
                                        string dokType = "";
                                        string dokOryginal = "";
                                        Boolean dokKonto = false;
                                        // A dok_rodzaj of "-1" sets the correction flag whatever
                                        // the document type is, even for types whose title below
                                        // has no correction wording.
                                        if (dgvNaglowek.Rows[0].Cells["dok_rodzaj"].FormattedValue.ToString() == "-1")
                                        {
                                            dokKonto = true;
                                        }
                                        // dok_typ codes are compared as formatted text and mapped
                                        // to titles. An unlisted code leaves dokType empty, so
                                        // {fTytul} disappears and the payment descriptions begin
                                        // with a space. For a correction with code "10", the title
                                        // becomes "Korekta Faktury VAT" and dokOryginal becomes
                                        // "<br>do dokumentu nr: " followed by dok_doDokNrPelny.
                                        if (dgvNaglowek.Rows[0].Cells["dok_typ"].FormattedValue.ToString() == "10")
                                        {
                                            dokType = "Faktura VAT";
                                            if (dgvNaglowek.Rows[0].Cells["dok_rodzaj"].FormattedValue.ToString() == "-1")
                                            {
                                                dokType = "Korekta Faktury VAT";
                                                dokOryginal = "<br>do dokumentu nr: " + dgvNaglowek.Rows[0].Cells["dok_doDokNrPelny"].FormattedValue.ToString();
                                            }
                                        }
                                        else if (dgvNaglowek.Rows[0].Cells["dok_typ"].FormattedValue.ToString() == "14")
                                        {
                                            dokType = "Faktura VAT Marża";
                                            if (dgvNaglowek.Rows[0].Cells["dok_rodzaj"].FormattedValue.ToString() == "-1")
                                            {
                                                dokType = "Korekta Faktury VAT Marża";
                                                dokOryginal = "<br>do dokumentu nr: " + dgvNaglowek.Rows[0].Cells["dok_doDokNrPelny"].FormattedValue.ToString();
                                            }
                                        }
                                        else if (dgvNaglowek.Rows[0].Cells["dok_typ"].FormattedValue.ToString() == "15")
                                        {
                                            dokType = "Paragon";
                                            if (dgvNaglowek.Rows[0].Cells["dok_rodzaj"].FormattedValue.ToString() == "-1")
                                            {
                                                dokType = "Korekta Paragonu";
                                                dokOryginal = "<br>do dokumentu nr: " + dgvNaglowek.Rows[0].Cells["dok_doDokNrPelny"].FormattedValue.ToString();
                                            }
                                        }
                                        else if (dgvNaglowek.Rows[0].Cells["dok_typ"].FormattedValue.ToString() == "19")
                                        {
                                            dokType = "Sprzedaż inna";
                                            if (dgvNaglowek.Rows[0].Cells["dok_rodzaj"].FormattedValue.ToString() == "-1")
                                            {
                                                dokType = "Korekta Sprzedaży innej";
                                                dokOryginal = "<br>do dokumentu nr: " + dgvNaglowek.Rows[0].Cells["dok_doDokNrPelny"].FormattedValue.ToString();
                                            }
                                        }
                                        else if (dgvNaglowek.Rows[0].Cells["dok_typ"].FormattedValue.ToString() == "1010")
                                        {
                                            dokType = "Faktura Zakupu";
                                            // Purchase invoices with dok_podtyp "1" get
                                            // "(KOSZTOWA)" in the title, both for the invoice and
                                            // for its correction.
                                            if (dgvNaglowek.Rows[0].Cells["dok_podtyp"].FormattedValue.ToString() == "1"
                                            )
                                            {
                                                dokType = "Faktura Zakupu (KOSZTOWA)";
                                            }
                                            // A purchase invoice always shows its original number.
                                            // For a correction, this text is overwritten by the
                                            // reference to the corrected document.
                                            dokOryginal = "<br>Oryginał nr: " + dgvNaglowek.Rows[0].Cells["dok_nrOryginalu"].FormattedValue.ToString();
                                            if (dgvNaglowek.Rows[0].Cells["dok_rodzaj"].FormattedValue.ToString() == "-1")
                                            {
                                                dokType = "Korekta Faktury Zakupu";
                                                if (dgvNaglowek.Rows[0].Cells["dok_podtyp"].FormattedValue.ToString() == "1")
                                                {
                                                    dokType = "Korekta Faktury Zakupu (KOSZTOWA)";
                                                }
                                                dokOryginal = "<br>do dokumentu nr: " + dgvNaglowek.Rows[0].Cells["dok_doDokNrPelny"].FormattedValue.ToString();
                                            }
                                        }
                                        else if (dgvNaglowek.Rows[0].Cells["dok_typ"].FormattedValue.ToString() == "1020")
                                        {
                                            // Code "1020" notes the source document number from
                                            // dok_nrOryginalu.
                                            dokType = "PZv przyjęcie zewnętrzne";
                                            dokOryginal = "<br>Na podstawie nr: " + dgvNaglowek.Rows[0].Cells["dok_nrOryginalu"].FormattedValue.ToString();
                                        }
                                        else if (dgvNaglowek.Rows[0].Cells["dok_typ"].FormattedValue.ToString() == "2010")
                                        {
                                            dokType = "Zamówienie od klienta";
                                        }
                                        else if (dgvNaglowek.Rows[0].Cells["dok_typ"].FormattedValue.ToString() == "2510")
                                        {
                                            dokType = "Zamówienie do dostawcy";
                                        }
                                        else if (dgvNaglowek.Rows[0].Cells["dok_typ"].FormattedValue.ToString() == "2015")
                                        {
                                            dokType = "Faktura VAT do paragonu";
                                            if (dgvNaglowek.Rows[0].Cells["dok_rodzaj"].FormattedValue.ToString() == "-1")
                                            {
                                                dokType = "Korekta Faktury VAT do paragonu";
                                                dokOryginal = "<br>do dokumentu nr: " + dgvNaglowek.Rows[0].Cells["dok_doDokNrPelny"].FormattedValue.ToString();
                                            }
                                        }
                                        else if (dgvNaglowek.Rows[0].Cells["dok_typ"].FormattedValue.ToString() == "501")
                                        {
                                            dokType = "Rozchód Wewnętrzny";
                                        }
                                        else if (dgvNaglowek.Rows[0].Cells["dok_typ"].FormattedValue.ToString() == "1501")
                                        {
                                            dokType = "Przychód Wewnętrzny";
                                        }
                                        else if (dgvNaglowek.Rows[0].Cells["dok_typ"].FormattedValue.ToString() == "502")
                                        {
                                            dokType = "MMw wydanie międzymagazynowe";
                                        }
                                        else if (dgvNaglowek.Rows[0].Cells["dok_typ"].FormattedValue.ToString() == "1502")
                                        {
                                            dokType = "MMp przyjęcie międzymagazynowe";
                                        }
                                        else if (dgvNaglowek.Rows[0].Cells["dok_typ"].FormattedValue.ToString() == "20")
                                        {
                                            dokType = "WZv wydanie zewnętrzne";
                                        }
                                        // The split-payment flag adds its line after any original
                                        // or corrected-document reference, so both can appear
                                        // under the number.
                                        if (dgvNaglowek.Rows[0].Cells["dok_MPP"].FormattedValue.ToString() == "True")
                                        {
                                            dokOryginal = dokOryginal + "<br>mechanizm podzielonej płatności";
                                        }

                                        // The KSeF QR block stays empty unless the document is
                                        // marked offline or has a KSeF number longer than one
                                        // character. A null or DBNull number counts as none.
                                        string kodQrHtml = "";
                                        bool czyOffline = dgvNaglowek.Rows[0].Cells["dok_OfflineKSeF"].FormattedValue.ToString() == "True";
                                        var valKsef = dgvNaglowek.Rows[0].Cells["dok_NumerKSeF"].Value;
                                        bool czyMaKsef = valKsef != null && valKsef != DBNull.Value && valKsef.ToString().Length > 1;

                                        if (czyOffline || czyMaKsef)
                                        {
                                            try
                                            {
                                                var dt = new DataTable();
                                                // Opens its own connection from polacz. The using
                                                // blocks dispose the command, adapter and connection
                                                // even when Fill throws. The record id is the only
                                                // filter, and only the first returned row is used.
                                                using (var conn = new SqlConnection(polacz))
                                                using (var cmd = new SqlCommand("select * from nex_wyp_dokumentyKsefQRcode where dokqr_IdDok = @id", conn))
                                                using (var da = new SqlDataAdapter(cmd))
                                                {
                                                    cmd.Parameters.AddWithValue("@id", id);
                                                    da.Fill(dt);
                                                }

                                                // Nothing is shown when no row exists or the
                                                // document QR column is NULL, so a certificate QR is
                                                // never printed on its own.
                                                if (dt.Rows.Count > 0 && dt.Rows[0]["dokqr_QRdokumentu"] != DBNull.Value)
                                                {
                                                    var r = dt.Rows[0];
                                                    // The record id names the saved image. The
                                                    // certificate image gets "_offline" appended so that
                                                    // the two saved files have different names.
                                                    string nazwaPlikuLogo = Convert.ToString(id);

                                                    // ZapiszQR receives the stored bytes and returns a
                                                    // path that ImgHtml turns into markup. LinkHtml
                                                    // formats the stored link, called with 2 for the
                                                    // document link and with 4 for the certificate link.
                                                    string pathFaktura = ZapiszQR((byte[])r["dokqr_QRdokumentu"], nazwaPlikuLogo);
                                                    string faturaLink = LinkHtml(r["dokqr_LinkDokumentu"].ToString(), 2);

                                                    // With the offline flag set and a certificate QR
                                                    // present, both images sit side by side in a
                                                    // two-column table with their links in the row
                                                    // below. Otherwise a single row holds the document
                                                    // QR and its link. Any database or file error ends
                                                    // in the empty catch and leaves kodQrHtml empty, so
                                                    // {KSeFkodyQRoffline} vanishes from the print.
                                                    if (czyOffline && r["dokqr_QRcertyfikatu"] != DBNull.Value)
                                                    {
                                                        string pathCert = ZapiszQR((byte[])r["dokqr_QRcertyfikatu"], nazwaPlikuLogo + "_offline");
                                                        string certLink = LinkHtml(r["dokqr_LinkCertyfikatu"].ToString(), 4);

                                                        kodQrHtml =
                                                            "<table width=100% border=0>" +
                                                            "<tr><td>" + ImgHtml(pathFaktura) + "</td><td>" + ImgHtml(pathCert) + "</td></tr>" +
                                                            "<tr><td>" + faturaLink + "</td><td>" + certLink + "</td></tr>" +
                                                            "</table>";
                                                    }
                                                    else
                                                    {
                                                        kodQrHtml =
                                                            "<table width=100% border=0>" +
                                                            "<tr><td>" + ImgHtml(pathFaktura) + "</td><td>" + faturaLink + "</td></tr>" +
                                                            "</table>";
                                                    }
                                                }
                                            }
                                            catch (Exception)
                                            {

                                            }
                                        }



                                        // The total in words for {fRazemBruttoSlownie}. Minus
                                        // signs are stripped before parsing, so corrections are
                                        // spelled from the absolute amount, and "minus " is
                                        // prepended only when dokKonto is set.
                                        string razemBruttoSlownie = "";
                                        double RazemBrutto = 0;
                                        try
                                        {
                                            razemBruttoSlownie = dgvNaglowek.Rows[0].Cells["razem brutto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["razem brutto"].FormattedValue.ToString().Length - 2, 2);
                                            razemBruttoSlownie = razemBruttoSlownie.Replace("-", "");
                                            RazemBrutto = Convert.ToDouble(razemBruttoSlownie);
                                            int Zlotowki = (int)(RazemBrutto);
                                            // Here the remainder is taken first and then rounded
                                            // to two decimals away from zero before the cast. For
                                            // 0.29, 100 × 0.29 is 28.999999999999996, the
                                            // remainder rounds to 29.00 and the cast gives 29
                                            // hundredths.
                                            int Grosiki = (int)Math.Round((100 * RazemBrutto) % 100, 2, MidpointRounding.AwayFromZero);
                                            razemBruttoSlownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                                            if (dokKonto)
                                            {
                                                razemBruttoSlownie = "minus " + razemBruttoSlownie;
                                            }
                                            RazemBrutto = 0;
                                        }
                                        catch (Exception)
                                        {
                                            RazemBrutto = 0;
                                        }
                                        // The place of issue is chosen with the usual
                                        // setting-then-city fallback.
                                        string stopkaRezerwacje2 = Properties.Settings.Default.SubiektMiejsceWystawianiaDokumentow;
                                        if (stopkaRezerwacje2.Trim() == "")
                                        {
                                            stopkaRezerwacje2 = Properties.Settings.Default.ProgramPodmiotMiasto;
                                        }
                                        // One unit: a throw in the document chain leaves
                                        // WpisGlowny empty and shows the document error message.
                                        try
                                        {
                                            // Client data comes from the adr_ and kh_ columns.
                                            // {oNazwaOdbiorcaTowaru} bolds a "Odbiorca: " prefix,
                                            // and {rNr} is the number followed by dokOryginal.
                                            // {fRazemBrutto} is prefixed with "(Zwrot) " when
                                            // dokKonto is true and with nothing when it is false.
                                            // {fNaPodstawie} and {fDoOddzialu} both show
                                            // dok_dodoknrpelny, and {zTabelaHistoriaRozliczen}
                                            // comes from generujTabeleRozliczen(id). Payment links
                                            // and QR codes describe the payment as dokType plus
                                            // the number.
                                            WpisGlowny = wzorceDT.Rows[0][0].ToString()
                                            .Replace("{fTytul}", dokType)
                                            .Replace("{pNaglowek1}", Properties.Settings.Default.ProgramPodmiotNaglowek1.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{pNaglowek2}", Properties.Settings.Default.ProgramPodmiotNaglowek2.ToString().Replace("\r\n", "<br>"))
                                             .Replace("{pPodmiotNazwa}", Properties.Settings.Default.ProgramPodmiotNazwa.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{pPodmiotMiasto}", Properties.Settings.Default.ProgramPodmiotMiastoiKod.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{pPodmiotUlica}", Properties.Settings.Default.ProgramPodmiotUlica.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{pPodmiotNip}", Properties.Settings.Default.ProgramPodmiotNip.ToString().Replace("\r\n", "<br>"))
                                            .Replace("{oNazwaOdbiorcy}", dgvNaglowek.Rows[0].Cells["adr_nazwa"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                           .Replace("{oNazwaOdbiorcyPelnaWieleLinii}", dgvNaglowek.Rows[0].Cells["adr_nazwapelna"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                           .Replace("{oNazwaOdbiorcyPelnaJednaLinia}", dgvNaglowek.Rows[0].Cells["adr_nazwapelna"].FormattedValue.ToString().Replace("<br>", "&nbsp;"))
                                           .Replace("{oKod_i_miasto}", dgvNaglowek.Rows[0].Cells["Miejscowosc"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                           .Replace("{oUlica_i_nr}", dgvNaglowek.Rows[0].Cells["ulica"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                           .Replace("{oTelefon}", dgvNaglowek.Rows[0].Cells["dok_telefon"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                           .Replace("{oImieiNazwisko}", "")
                                           .Replace("{oE-mail}", dgvNaglowek.Rows[0].Cells["kh_email"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                           .Replace("{oPesel}", "")
                                           .Replace("{oUprawnienia}", "")
                                           .Replace("{oNip}", dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                           .Replace("{oDowodOsobisty}", "")
                                           .Replace("{oNazwaOdbiorcaTowaru}", dgvNaglowek.Rows[0].Cells["dok_OdbiorcaNazwa"].FormattedValue.ToString().Replace("Odbiorca: ", "<b>Odbiorca: </b><br>").Replace("\r\n", "<br>"))
                                           .Replace("{KSeFkodyQRoffline}", kodQrHtml)
                                           .Replace("{fNumerKSeF}", dgvNaglowek.Rows[0].Cells["dok_NumerKSeF"].FormattedValue.ToString())

                                           .Replace("{rNr}", dgvNaglowek.Rows[0].Cells["dok_nrpelny"].Value.ToString() + dokOryginal)
                                           .Replace("{rMiejsceWystawienia}", stopkaRezerwacje2.ToString().Replace("\r\n", "<br>"))
                                           .Replace("{rDataWystawienia}", dgvNaglowek.Rows[0].Cells["dok_datawystawienia"].FormattedValue.ToString())
                                           .Replace("{rDataZakonczenia}", dgvNaglowek.Rows[0].Cells["dok_dataotrzymania"].FormattedValue.ToString())
                                           .Replace("{rDataWydruku}", DateTime.Now.ToShortDateString() + " " + (DateTime.Now.ToShortTimeString()))

                                           .Replace("{fZgloszenieKlienta}", dgvNaglowek.Rows[0].Cells["dok_zgloszenieklienta"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fOpisSerwisu}", dgvNaglowek.Rows[0].Cells["dok_opisserwisu"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fUslugiNetto}", dgvNaglowek.Rows[0].Cells["usługi netto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["usługi netto"].FormattedValue.ToString().Length - 2, 2))
                                           .Replace("{fUslugiBrutto}", dgvNaglowek.Rows[0].Cells["usługi brutto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["usługi brutto"].FormattedValue.ToString().Length - 2, 2))
                                           .Replace("{fTowaryNetto}", dgvNaglowek.Rows[0].Cells["towary netto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["towary netto"].FormattedValue.ToString().Length - 2, 2))
                                           .Replace("{fTowaryBrutto}", dgvNaglowek.Rows[0].Cells["towary brutto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["towary brutto"].FormattedValue.ToString().Length - 2, 2))
                                           .Replace("{fRazemNetto}", dgvNaglowek.Rows[0].Cells["razem netto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["razem netto"].FormattedValue.ToString().Length - 2, 2))
                                           .Replace("{fRazemBrutto}", dokKonto.ToString().Replace("False", "").Replace("True", "(Zwrot) ") + dgvNaglowek.Rows[0].Cells["razem brutto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["razem brutto"].FormattedValue.ToString().Length - 2, 2))
                                           .Replace("{fRazemBruttoSlownie}", razemBruttoSlownie)
                                           .Replace("{fFormaPlatnosci}", dgvNaglowek.Rows[0].Cells["dok_zaplaconoforma"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fTerminZaplaty}", dgvNaglowek.Rows[0].Cells["dok_zaplaconoprzelewtermin"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fWystawil}", dgvNaglowek.Rows[0].Cells["dok_handlowiec"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fOdebral}", dgvNaglowek.Rows[0].Cells["dok_odebral"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fProwadzacy}", dgvNaglowek.Rows[0].Cells["dok_mechanik"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fUwagi}", dgvNaglowek.Rows[0].Cells["dok_uwagi"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fUwagiUkryte}", dgvNaglowek.Rows[0].Cells["dok_uwagiukryte"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fUwagiZlecenie}", dgvNaglowek.Rows[0].Cells["dok_uwagizlecenie"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fPw1}", dgvNaglowek.Rows[0].Cells["dok_wlasne1"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fPw2}", dgvNaglowek.Rows[0].Cells["dok_wlasne2"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fPw3}", dgvNaglowek.Rows[0].Cells["dok_wlasne3"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fPw4}", dgvNaglowek.Rows[0].Cells["dok_wlasne4"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fPw5}", dgvNaglowek.Rows[0].Cells["dok_wlasne5"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fPw6}", dgvNaglowek.Rows[0].Cells["dok_wlasne6"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fNaPodstawie}", dgvNaglowek.Rows[0].Cells["dok_dodoknrpelny"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{fDoOddzialu}", dgvNaglowek.Rows[0].Cells["dok_dodoknrpelny"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{zTabelaTowaryStandard}", tabelaTowaryHTML.ToString())
                                           .Replace("{zTabelaTowaryStandardBezSymbolu}", tabelaTowaryHTMLBezSymbolu.ToString())
                                           .Replace("{zTabelaTowaryStandardBezRabatu}", tabelaTowaryHTMLBezRabatu.ToString())
                                           .Replace("{zTabelaVat}", tabelaTowaryVatHTML.ToString())
                                           .Replace("{zTabelaVatSzeroka}", tabelaTowaryVatHTMLfull.ToString())
                                           .Replace("{zTabelaMaterialyStandard}", tabelaMaterialyHTML.ToString())
                                           .Replace("{zTabelaMaterialyStandardBezSymbolu}", tabelaMaterialyHTMLBezSymbolu.ToString())
                                           .Replace("{zTabelaMaterialyStandardBezRabatu}", tabelaMaterialyHTMLBezRabatu.ToString())
                                           .Replace("{linkDotpay}", "ssl.dotpay.pl/t2/?id=" + Properties.Settings.Default.Przelewy24id_dotPay + "&kwota=" + dgvNaglowek.Rows[0].Cells["razem brutto"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["razem brutto"].FormattedValue.ToString().Length - 2, 2).Replace(",", ".").Replace("\u00A0", "") + "&opis=" + dokType + "%20" + dgvNaglowek.Rows[0].Cells["dok_nrpelny"].Value.ToString())
                                           .Replace("{linkPrzelewy24}", GenerujLinkP24(dokType + " " + dgvNaglowek.Rows[0].Cells["dok_nrpelny"].Value.ToString(), Convert.ToDecimal(dgvNaglowek.Rows[0].Cells["razem brutto"].FormattedValue.ToString()), ""))
                                           .Replace("{QRKodPlatnosciSize1}", GenerujKodQRPlatnosciRecznie(1, Properties.Settings.Default.SubiektNIP, Properties.Settings.Default.QRkodNazwaPodmiotu, Properties.Settings.Default.QRkodNrRachunku, dokType + " " + dgvNaglowek.Rows[0].Cells["dok_nrpelny"].Value.ToString(), Convert.ToDouble(dgvNaglowek.Rows[0].Cells["razem brutto"].Value.ToString())))
                                           .Replace("{QRKodPlatnosciSize2}", GenerujKodQRPlatnosciRecznie(2, Properties.Settings.Default.SubiektNIP, Properties.Settings.Default.QRkodNazwaPodmiotu, Properties.Settings.Default.QRkodNrRachunku, dokType + " " + dgvNaglowek.Rows[0].Cells["dok_nrpelny"].Value.ToString(), Convert.ToDouble(dgvNaglowek.Rows[0].Cells["razem brutto"].Value.ToString())))
                                           .Replace("{QRKodPlatnosciSize3}", GenerujKodQRPlatnosciRecznie(3, Properties.Settings.Default.SubiektNIP, Properties.Settings.Default.QRkodNazwaPodmiotu, Properties.Settings.Default.QRkodNrRachunku, dokType + " " + dgvNaglowek.Rows[0].Cells["dok_nrpelny"].Value.ToString(), Convert.ToDouble(dgvNaglowek.Rows[0].Cells["razem brutto"].Value.ToString())))
                                           .Replace("{pZalogowany}", Properties.Settings.Default.programUzytkownikNazwiskoImie)
                                           .Replace("{fGTU}", dgvNaglowek.Rows[0].Cells["JPK_V7"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                           .Replace("{zTabelaHistoriaRozliczen}", generujTabeleRozliczen(id))

                                           .Replace("tttnnn", "").Replace("trr", "").Replace("{}", "");
                                            // Documents get the counterparty type, REGON and KRS
                                            // only in the standalone mode.
                                            if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == "Tryb samodzielny ValraNex") //Tryb samodzielny
                                            {
                                                WpisGlowny = WpisGlowny
                                                                .Replace("{oRodzaj}", dgvNaglowek.Rows[0].Cells["kh_osfiz"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("False", "Firma").Replace("True", "Osoba fizyczna"))
                                                                .Replace("{oRegon}", dgvNaglowek.Rows[0].Cells["kh_regon"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                                                .Replace("{oKrs}", dgvNaglowek.Rows[0].Cells["kh_krs"].FormattedValue.ToString().Replace("\r\n", "<br>"));
                                            }

                                            // Documents accept the nine custom tables under the
                                            // same all-or-nothing rule.
                                            try
                                            {
                                                WpisGlowny = WpisGlowny
                                                    .Replace("{wtTabelaWlasna1}", tabeleWlasneDt.Rows[0][2].ToString())
                                                    .Replace("{wtTabelaWlasna2}", tabeleWlasneDt.Rows[1][2].ToString())
                                                    .Replace("{wtTabelaWlasna3}", tabeleWlasneDt.Rows[2][2].ToString())
                                                    .Replace("{wtTabelaWlasna4}", tabeleWlasneDt.Rows[3][2].ToString())
                                                    .Replace("{wtTabelaWlasna5}", tabeleWlasneDt.Rows[4][2].ToString())
                                                    .Replace("{wtTabelaWlasna6}", tabeleWlasneDt.Rows[5][2].ToString())
                                                    .Replace("{wtTabelaWlasna7}", tabeleWlasneDt.Rows[6][2].ToString())
                                                    .Replace("{wtTabelaWlasna8}", tabeleWlasneDt.Rows[7][2].ToString())
                                                    .Replace("{wtTabelaWlasna9}", tabeleWlasneDt.Rows[8][2].ToString());
                                            }
                                            catch
                                            {

                                            }

                                        }
                                        catch
                                        {
                                            // Shown when the document chain throws. Rendering then
                                            // proceeds with the empty WpisGlowny.
                                            MessageBox.Show("Wyedytuj dokument i ponownie zapisz", "Błąd odczytu #001", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                    else
                                    {
                                        // Settlement receipts. If the "rodzaj" cell contains "99",
                                        // {wplacajacy} shows "Odbierający" instead of
                                        // "Wpłacający".
                                        if (rodzajWydruku == "Rozliczenie")
                                        {
                                            string wplacajacy = "Wpłacający";
                                            if (dgvNaglowek.Rows[0].Cells["rodzaj"].FormattedValue.ToString().Contains("99"))
                                            {
                                                wplacajacy = "Odbierający";
                                            }
                                            string razemBruttoSlownie = "";
                                            double RazemBrutto = 0;
                                            try
                                            {
                                                // ro_splata is cut by two characters and stripped of
                                                // minus signs before being spelled, so a negative
                                                // settlement reads as its absolute amount, with no
                                                // "minus" prefix in this section.
                                                razemBruttoSlownie = dgvNaglowek.Rows[0].Cells["ro_splata"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["ro_splata"].FormattedValue.ToString().Length - 2, 2);
                                                razemBruttoSlownie = razemBruttoSlownie.Replace("-", "");
                                                RazemBrutto = Convert.ToDouble(razemBruttoSlownie);
                                                int Zlotowki = (int)(RazemBrutto);
                                                int Grosiki = (int)Math.Round(100 * RazemBrutto) % 100;
                                                razemBruttoSlownie = $"{LiczbySlownie.LiczbaSlownie(Zlotowki)} {LiczbySlownie.WalutaSlownie(Zlotowki, "PLN")}, {LiczbySlownie.LiczbaSlownie(Grosiki)} {LiczbySlownie.WalutaSlownie(Grosiki, ".PLN")}";
                                                RazemBrutto = 0;
                                            }
                                            catch (Exception)
                                            {
                                                RazemBrutto = 0;
                                            }
                                            string stopkaRezerwacje2 = Properties.Settings.Default.SubiektMiejsceWystawianiaDokumentow;
                                            if (stopkaRezerwacje2.Trim() == "")
                                            {
                                                stopkaRezerwacje2 = Properties.Settings.Default.ProgramPodmiotMiasto;
                                            }
                                            // One unit: a throw in the settlement chain leaves
                                            // WpisGlowny empty and shows the settlement error.
                                            try
                                            {
                                                // The payment QR codes here use the counterparty's
                                                // own data: kh_nip, adr_nazwa and kh_bankNumer, with
                                                // dok_nrOryginalu as the title and ro_splata as the
                                                // amount. {fUwagi} and {kpUwagi} both take ro_uwagi,
                                                // and {kpTytulem} takes ro_tytulem.
                                                WpisGlowny = wzorceDT.Rows[0][0].ToString()
                                                .Replace("{pNaglowek1}", Properties.Settings.Default.ProgramPodmiotNaglowek1.ToString().Replace("\r\n", "<br>"))
                                                .Replace("{pNaglowek2}", Properties.Settings.Default.ProgramPodmiotNaglowek2.ToString().Replace("\r\n", "<br>"))
                                                 .Replace("{pPodmiotNazwa}", Properties.Settings.Default.ProgramPodmiotNazwa.ToString().Replace("\r\n", "<br>"))
                                                 .Replace("{pPodmiotMiasto}", Properties.Settings.Default.ProgramPodmiotMiastoiKod.ToString().Replace("\r\n", "<br>"))
                                                 .Replace("{pPodmiotUlica}", Properties.Settings.Default.ProgramPodmiotUlica.ToString().Replace("\r\n", "<br>"))
                                                 .Replace("{pPodmiotNip}", Properties.Settings.Default.ProgramPodmiotNip.ToString().Replace("\r\n", "<br>"))
                                                 .Replace("{oNazwaOdbiorcy}", dgvNaglowek.Rows[0].Cells["adr_nazwa"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                                .Replace("{oNazwaOdbiorcyPelnaWieleLinii}", dgvNaglowek.Rows[0].Cells["adr_nazwapelna"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                                .Replace("{oNazwaOdbiorcyPelnaJednaLinia}", dgvNaglowek.Rows[0].Cells["adr_nazwapelna"].FormattedValue.ToString().Replace("<br>", "&nbsp;"))
                                                .Replace("{oKod_i_miasto}", dgvNaglowek.Rows[0].Cells["Miasto"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                                .Replace("{oUlica_i_nr}", dgvNaglowek.Rows[0].Cells["ulica"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                                .Replace("{oImieiNazwisko}", "")
                                                .Replace("{oE-mail}", dgvNaglowek.Rows[0].Cells["kh_email"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                                .Replace("{oPesel}", "")
                                                .Replace("{oUprawnienia}", "")
                                                .Replace("{oNip}", dgvNaglowek.Rows[0].Cells["adr_nip"].FormattedValue.ToString().Replace("\r\n", "<br>"))
                                                .Replace("{oDowodOsobisty}", "")
                                                .Replace("{wplacajacy}", wplacajacy)
                                                .Replace("{rNr}", dgvNaglowek.Rows[0].Cells["numer"].Value.ToString())
                                                .Replace("{rMiejsceWystawienia}", stopkaRezerwacje2.ToString().Replace("\r\n", "<br>"))
                                                .Replace("{rDataWystawienia}", dgvNaglowek.Rows[0].Cells["data"].FormattedValue.ToString())
                                                .Replace("{rDataWydruku}", DateTime.Now.ToShortDateString() + " " + (DateTime.Now.ToShortTimeString()))
                                                .Replace("{fRazemBrutto}", dgvNaglowek.Rows[0].Cells["ro_splata"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>").Remove(dgvNaglowek.Rows[0].Cells["ro_splata"].FormattedValue.ToString().Length - 2, 2))
                                                .Replace("{fRazemBruttoSlownie}", razemBruttoSlownie)
                                                .Replace("{fWystawil}", dgvNaglowek.Rows[0].Cells["ro_wystawil"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                                .Replace("{fOdebral}", dgvNaglowek.Rows[0].Cells["ro_odebral"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                                .Replace("{fUwagi}", dgvNaglowek.Rows[0].Cells["ro_uwagi"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                                .Replace("{kpUwagi}", dgvNaglowek.Rows[0].Cells["ro_uwagi"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                                .Replace("{kpTytulem}", dgvNaglowek.Rows[0].Cells["ro_tytulem"].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                                                .Replace("{pZalogowany}", Properties.Settings.Default.programUzytkownikNazwiskoImie)
                                                .Replace("{QRKodPlatnosciSize1}", GenerujKodQRPlatnosciRecznie(1, dgvNaglowek.Rows[0].Cells["kh_nip"].Value.ToString(), dgvNaglowek.Rows[0].Cells["adr_nazwa"].Value.ToString(), dgvNaglowek.Rows[0].Cells["kh_bankNumer"].Value.ToString(), dgvNaglowek.Rows[0].Cells["dok_nrOryginalu"].Value.ToString(), Convert.ToDouble(dgvNaglowek.Rows[0].Cells["ro_splata"].Value.ToString())))
                                                .Replace("{QRKodPlatnosciSize2}", GenerujKodQRPlatnosciRecznie(2, dgvNaglowek.Rows[0].Cells["kh_nip"].Value.ToString(), dgvNaglowek.Rows[0].Cells["adr_nazwa"].Value.ToString(), dgvNaglowek.Rows[0].Cells["kh_bankNumer"].Value.ToString(), dgvNaglowek.Rows[0].Cells["dok_nrOryginalu"].Value.ToString(), Convert.ToDouble(dgvNaglowek.Rows[0].Cells["ro_splata"].Value.ToString())))
                                                .Replace("{QRKodPlatnosciSize3}", GenerujKodQRPlatnosciRecznie(3, dgvNaglowek.Rows[0].Cells["kh_nip"].Value.ToString(), dgvNaglowek.Rows[0].Cells["adr_nazwa"].Value.ToString(), dgvNaglowek.Rows[0].Cells["kh_bankNumer"].Value.ToString(), dgvNaglowek.Rows[0].Cells["dok_nrOryginalu"].Value.ToString(), Convert.ToDouble(dgvNaglowek.Rows[0].Cells["ro_splata"].Value.ToString())))
                                                .Replace("tttnnn", "").Replace("trr", "").Replace("{}", "");
                                            }
                                            catch
                                            {
                                                // Shown when the settlement chain throws.
                                                MessageBox.Show("Wyedytuj Rozliczenie i ponownie zapisz", "Błąd odczytu #001", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }
                                        }
                                        else
                                        {
                                            // Schedule prints use the template body unchanged in
                                            // this section. Only the common passes below modify
                                            // it.
                                            if (rodzajWydruku == "Terminarz")
                                            {
                                                WpisGlowny = wzorceDT.Rows[0][0].ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }

                // The common passes run for every section: {connect} gets connectWydruk and {id}
                // gets the record id. When no section matched, they run on the empty string and
                // change nothing.
                WpisGlowny = WpisGlowny
                   .Replace("{connect}", connectWydruk)
                   .Replace("{id}", id);

                // Any grid column can be referenced by its header text as {#header#}. For example,
                // a column headed "razem brutto" fills {#razem brutto#} with the formatted value
                // from row 0, with line breaks turned into <br>. This runs after the named
                // placeholders, so such a token inside already substituted text is filled too.
                if (dgvNaglowek.Rows.Count > 0)
                {
                    foreach (DataGridViewColumn column in dgvNaglowek.Columns)
                    {
                        WpisGlowny = WpisGlowny.Replace("{#" + column.HeaderText + "#}", dgvNaglowek.Rows[0].Cells[column.Index].FormattedValue.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"));
                    }
                }

                // The footer and data-protection texts are inserted last, so placeholders inside
                // them are not replaced and any "{}" in them stays. They are applied one after
                // another inside a single try, so a null field throws and skips that one and every
                // one after it.
                try
                {
                    WpisGlowny = WpisGlowny.Replace("{stopkaZleceniaRodo}", stopkaZleceniaRodo.Replace("\r\n", "<br>").Replace("\n", "<br>"));
                    WpisGlowny = WpisGlowny.Replace("{stopkaRezerwacjeRodo}", stopkaRezerwacjeRodo.Replace("\r\n", "<br>").Replace("\n", "<br>"));
                    WpisGlowny = WpisGlowny.Replace("{stopkaDokumentyRodo}", stopkaDokumentyRodo.Replace("\r\n", "<br>").Replace("\n", "<br>"));
                    WpisGlowny = WpisGlowny.Replace("{zStopkaZlecenia}", stopkaZlecenia.Replace("\r\n", "<br>").Replace("\n", "<br>"));
                    WpisGlowny = WpisGlowny.Replace("{rStopkaRezerwacje}", stopkaRezerwacje.Replace("\r\n", "<br>").Replace("\n", "<br>"));
                    WpisGlowny = WpisGlowny.Replace("{fStopkaDokumenty}", stopkaDokumenty.Replace("\r\n", "<br>").Replace("\n", "<br>"));
                    WpisGlowny = WpisGlowny.Replace("{rodoAdministrator}", rodoAdministrator.Replace("\r\n", "<br>").Replace("\n", "<br>"));
                    WpisGlowny = WpisGlowny.Replace("{rodoInspektor}", rodoInspektor.Replace("\r\n", "<br>").Replace("\n", "<br>"));
                    WpisGlowny = WpisGlowny.Replace("{rodoOdbiorcy}", rodoOdbiorcy.Replace("\r\n", "<br>").Replace("\n", "<br>"));
                    WpisGlowny = WpisGlowny.Replace("{rodoZrodloPozyskania}", rodoZrodloPozyskania.Replace("\r\n", "<br>").Replace("\n", "<br>"));
                    WpisGlowny = WpisGlowny.Replace("{rodoPrawoDostepu}", rodoPrawoDostepu.Replace("\r\n", "<br>").Replace("\n", "<br>"));
                    WpisGlowny = WpisGlowny.Replace("{rodoCofniecieZgody}", rodoCofniecieZgody.Replace("\r\n", "<br>").Replace("\n", "<br>"));
                }
                catch
                {

                }

                // Label-like prints bypass the licence footer. These are templates whose name
                // starts with "_Etykieta" when the print type contains "inspekcja" or "specjalne",
                // any print type containing "Terminarz", the tyre labels, and any template whose
                // name contains "(BS)". They are shown, passed to zapis, and the browser is then
                // pointed at the temp-folder file named after the print type.
                if ((cbWzorceWydrukow.Text.StartsWith("_Etykieta") && (rodzajWydruku.Contains("inspekcja") || rodzajWydruku.Contains("specjalne")))
    || rodzajWydruku.Contains("Terminarz") || rodzajWydruku == "Przechowalnia opon - etykiety" || cbWzorceWydrukow.Text.Contains("(BS)")
      )
                {
                    webBrowser1.DocumentText = WpisGlowny;
                    zapis(WpisGlowny);
                    // Path.GetTempPath ends with a directory separator, so the file name is the
                    // print type followed by ".html".
                    webBrowser1.Navigate(Path.GetTempPath() + rodzajWydruku + ".html");
                    return;
                }

                // Both branches below perform the same steps, chosen only by the sqlProgram
                // setting. The edition setting decides whether the licence footer or the
                // free-edition variant is used.
                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == "Tryb samodzielny ValraNex") //Tryb samodzielny
                {
                    // In a paid edition, the licence footer from richStopka, with {licencja}
                    // replaced by a licence line carrying the NIP setting, is put where the exact
                    // uppercase "</BODY></HTML>" occurs. Replace is case-sensitive, so a template
                    // that ends differently gets no footer.
                    if (Properties.Settings.Default.programFreeWersja != "free")
                    {
                        // The same footed text is both displayed and passed to zapis, and the
                        // browser is then pointed at the temp-folder file for this print type.
                        webBrowser1.DocumentText = WpisGlowny.Replace("</BODY></HTML>", richStopka.Text.Replace("{licencja}", " Licencja dla NIP: " + Properties.Settings.Default.SubiektNIP));
                        zapis(WpisGlowny.Replace("</BODY></HTML>", richStopka.Text.Replace("{licencja}", " Licencja dla NIP: " + Properties.Settings.Default.SubiektNIP)));
                        webBrowser1.Navigate(Path.GetTempPath() + rodzajWydruku + ".html");
                    }
                    else
                    {
                        // In the free edition the footer also gains an image, inserted before the
                        // footer's fixed-position DIV. The image name is built from the configured
                        // purpose, with "Samochody" and "Urządzenia" turned into lower-case ASCII.
                        // Only DocumentText is set: zapis is not called and no navigation takes
                        // place.
                        webBrowser1.DocumentText = WpisGlowny.Replace("</BODY></HTML>", richStopka.Text.Replace("{licencja}", " Licencja dla NIP: " + Properties.Settings.Default.SubiektNIP)
                            .Replace("<DIV style=\"position:fixed; bottom:0; right:0; \">", "<P align=center><IMG src=\"http://wydruki.example/!ustawienia/multiprogram/reklama/reklama" + Properties.Settings.Default.programWybranyPrzeznaczenie.ToString().Replace("Samochody", "samochody").Replace("Urządzenia", "urzadzenia") + ".png\"></P><DIV style=\"position:fixed; bottom:0; right:0; \">"));
                    }
                }
                else
                {
                    // The paid edition in non-standalone modes uses the same footer splice as
                    // above.
                    if (Properties.Settings.Default.programFreeWersja != "free")
                    {
                        // Displays the footed text, passes it to zapis and then points the browser
                        // at the temp-folder file.
                        webBrowser1.DocumentText = WpisGlowny.Replace("</BODY></HTML>", richStopka.Text.Replace("{licencja}", " Licencja dla NIP: " + Properties.Settings.Default.SubiektNIP));
                        zapis(WpisGlowny.Replace("</BODY></HTML>", richStopka.Text.Replace("{licencja}", " Licencja dla NIP: " + Properties.Settings.Default.SubiektNIP)));
                        webBrowser1.Navigate(Path.GetTempPath() + rodzajWydruku + ".html");
                    }
                    else
                    {
                        // The free edition in non-standalone modes inserts the same image before
                        // the fixed-position DIV and sets only DocumentText.
                        webBrowser1.DocumentText = WpisGlowny.Replace("</BODY></HTML>", richStopka.Text.Replace("{licencja}", " Licencja dla NIP: " + Properties.Settings.Default.SubiektNIP)
                            .Replace("<DIV style=\"position:fixed; bottom:0; right:0; \">", "<P align=center><IMG src=\"http://wydruki.example/!ustawienia/multiprogram/reklama/reklama" + Properties.Settings.Default.programWybranyPrzeznaczenie.ToString().Replace("Samochody", "samochody").Replace("Urządzenia", "urzadzenia") + ".png\"></P><DIV style=\"position:fixed; bottom:0; right:0; \">"));
                    }
                }
            }
        }
    }
}
