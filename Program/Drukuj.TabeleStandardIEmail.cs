/*
 * Builds the HTML item and material tables for the print preview, turns the rendered preview into
 * a PDF and passes it to a mail client, saves the preview as an HTML file, and renders a
 * repair-history page. The two table builders fill the form fields tabelaTowaryHTML and
 * tabelaMaterialyHTML. They take the header and row templates from richTowaryNaglowek and
 * richTowaryPozycje and replace the {…} placeholders in them once for each grid row. PDF export
 * and the HTML file read webBrowser1.DocumentText, so the preview must be rendered before either
 * runs. The mail handlers depend on doPlikuPdf having written dokument.pdf under temppath1, and
 * they read the email, emailTemat and emailWiadomosc fields.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System;

namespace Program
{
    public partial class Drukuj : Form
    {
        /// <summary>
        /// Rebuilds tabelaTowaryHTML from the rows of dgvPozycje: a header with a role label, one
        /// filled row template per grid row, and the closing table tags. twPw1 and twPw2 control
        /// whether the two extra product parameters are appended under each item name. Two loops
        /// handle two column layouts, one with zlp_ columns and one with dokp_ columns. Each loop
        /// runs inside its own try block.
        /// </summary>
        private void tabelaTowaryStandard(bool twPw1, bool twPw2)
        {

            // A fresh builder is created on every call, so earlier output is discarded rather than
            // appended to.
            tabelaTowaryHTML = new System.Text.StringBuilder();
            string naglowekRich = richTowaryNaglowek.Text;

            // The "Mechanik_" placeholder in the header becomes "Serwisant" for the "Urządzenia"
            // purpose with any program other than Optyk or Produkcja. It becomes "Prowadzący" for
            // Optyk or Produkcja under that purpose, and "Mechanik" for any other purpose.
            if (Program.Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia" && Program.Properties.Settings.Default.programWybrany != "Optyk" && Program.Properties.Settings.Default.programWybrany != "Produkcja")
                naglowekRich = naglowekRich.Replace("Mechanik_", "Serwisant");
            else if (Program.Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia" && Program.Properties.Settings.Default.programWybrany == "Optyk")
                naglowekRich = naglowekRich.Replace("Mechanik_", "Prowadzący");
            else if (Program.Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia" && Program.Properties.Settings.Default.programWybrany == "Produkcja")
                naglowekRich = naglowekRich.Replace("Mechanik_", "Prowadzący");
            else naglowekRich = naglowekRich.Replace("Mechanik_", "Mechanik");

            // For this document type, the header drops its VAT line, and "<BR>Netto/" becomes a
            // space. String.Replace is case-sensitive, so the "<br>" and "<BR>" spellings must
            // match the template exactly.
            if (rodzajWydruku == "Sprzedaż - Faktura VAT Marża")
            {
                naglowekRich = naglowekRich.Replace("<br>VAT", "");
                naglowekRich = naglowekRich.Replace("<BR>Netto/", " ");

                // These replacements are written back to richTowaryPozycje.Text itself. The VAT
                // and net price/value placeholders therefore stay removed from the control for
                // every later use of the template on this form, including tabelaMaterialyStandard.
                richTowaryPozycje.Text = richTowaryPozycje.Text.Replace("<br>{vat}", "");
                richTowaryPozycje.Text = richTowaryPozycje.Text.Replace("{cenan}<BR>", "");
                richTowaryPozycje.Text = richTowaryPozycje.Text.Replace("{wartoscn}<BR>", "");


            }



            // The header goes in before any row, so the header is always present even when both
            // loops stop at the first row.
            tabelaTowaryHTML.AppendLine(naglowekRich);


            string nazwa_towaru;

            // This loop reads the zlp_-named cells. If a named column is missing, or a value fails
            // Convert.ToDecimal (which parses with the current culture), the exception ends the
            // loop. Rows appended before that point stay in the builder.
            try
            {
                foreach (DataGridViewRow row in dgvPozycje.Rows)
                {
                    nazwa_towaru = row.Cells["tw_nazwa"].Value.ToString();
                    // A parameter is added only when its flag is set and the cell text is
                    // non-empty. For example, with label setting "Kolor" and value "czerwony", the
                    // name becomes "Name<br>Kolor czerwony".
                    if (twPw1 && row.Cells["twp_pole1"].Value.ToString() != "")
                    {
                        nazwa_towaru = nazwa_towaru + "<br>" + Program.Properties.Settings.Default.twPole1 + " " + row.Cells["twp_pole1"].Value.ToString();
                    }

                    if (twPw2 && row.Cells["twp_pole2"].Value.ToString() != "")
                    {
                        nazwa_towaru = nazwa_towaru + "<br>" + Program.Properties.Settings.Default.twPole2 + " " + row.Cells["twp_pole2"].Value.ToString();
                    }

                    // {l} is row.Index + 1, so the first grid row is numbered 1. Descriptions turn
                    // "\r\n" into <br> before lone "\n"; in the reverse order the CR would be left
                    // behind. Quantity uses three decimals followed by a line break and the unit.
                    // VAT is stored as a multiplier, so 1.23 gives 1.23*100-100 = 23, shown as
                    // "23%".
                    tabelaTowaryHTML.AppendLine(richTowaryPozycje.Text.Replace("{l}", (row.Index + 1).ToString())
                        .Replace("{r}", row.Cells["zlp_rodzaj"].Value.ToString())
                        .Replace("{symbol}", row.Cells["tw_symbol"].Value.ToString())
                        .Replace("{mechanik}", row.Cells["zlp_mechanik"].Value.ToString())
                        .Replace("{nazwa}", nazwa_towaru)
                        .Replace("{opisnasz}", row.Cells["zlp_opisnasz"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                        .Replace("{ilosc}", Convert.ToDecimal(row.Cells["zlp_ilosc"].Value.ToString()).ToString("n3") + "<br>" + row.Cells["jm"].Value.ToString())
                        .Replace("{rab}", Convert.ToDecimal(row.Cells["zlp_rabat"].Value.ToString()).ToString("n2"))
                        .Replace("{vat}", (Convert.ToDecimal(row.Cells["zlp_vat"].Value.ToString()) * 100 - 100).ToString("n0") + "%")
                        .Replace("{cenan}", Convert.ToDecimal(row.Cells["zlp_cenanettopo"].Value.ToString()).ToString("n2"))
                        .Replace("{cenab}", Convert.ToDecimal(row.Cells["zlp_cenabruttopo"].Value.ToString()).ToString("n2"))
                        .Replace("{wartoscn}", Convert.ToDecimal(row.Cells["zlp_wartoscnetto"].Value.ToString()).ToString("n2"))
                        .Replace("{wartoscb}", Convert.ToDecimal(row.Cells["zlp_wartoscbrutto"].Value.ToString()).ToString("n2")));

                }

            }
            catch
            {

            }
            // This second loop reads the dokp_-named cells. VAT here is shown from the vat_symbol
            // text rather than computed. The {mechanik} placeholder is always emptied.
            try
            {

                foreach (DataGridViewRow row in dgvPozycje.Rows)
                {
                    nazwa_towaru = row.Cells["tw_nazwa"].Value.ToString();
                    if (twPw1 && row.Cells["twp_pole1"].Value.ToString() != "")
                    {
                        nazwa_towaru = nazwa_towaru + "<br>" + Program.Properties.Settings.Default.twPole1 + " " + row.Cells["twp_pole1"].Value.ToString();
                    }

                    if (twPw2 && row.Cells["twp_pole2"].Value.ToString() != "")
                    {
                        nazwa_towaru = nazwa_towaru + "<br>" + Program.Properties.Settings.Default.twPole2 + " " + row.Cells["twp_pole2"].Value.ToString();
                    }



                    #region przed korektą 

                    // Applies only when the header row's dok_rodzaj shows "-1" and the item has a
                    // parent id longer than one character. In that case a "before" row is emitted
                    // first, built from the parent position.
                    if (dgvNaglowek.Rows[0].Cells["dok_rodzaj"].FormattedValue.ToString() == "-1" && row.Cells["dokp_idOjca"].Value.ToString().Length > 1)
                    {
                        // The parent position is looked up by dokp_Id through a parameter, not
                        // spliced into the SQL. Positions with a non-empty dokp_Material are
                        // excluded. If the query returns no row, Rows[0] throws and the
                        // surrounding catch ends the loop.
                        SqlDataAdapter myCommand2 = new SqlDataAdapter("select dokp_idOjca,  vat_symbol, dokp_id,dokp_dokid,case when dokp_rodzaj='J' then dokp_twid else tw_Id end tw_id,dokp_rodzaj,case when dokp_rodzaj='J' then 'Usługa jednorazowa' else tw_Symbol end tw_Symbol,case when dokp_rodzaj='J' then dokp_nazwa else tw_Nazwa end tw_Nazwa,dokp_ilosc,dokp_cenaNetto,dokp_vat,dokp_cenaBrutto,dokp_rabat,dokp_cenaNettoPo,dokp_cenaBruttoPo,dokp_mechanik,dokp_opisNasz,dokp_opisUkryty,case when dokp_rodzaj='J' then dokp_opis else tw_Opis end tw_Opis,dokp_wartoscNetto,dokp_wartoscBrutto,dokp_kosztNetto,isnull(tw_jm,'szt.') jm ,wl.*  from nex_wyp_dokumentyPozycje left join nex_wyp__towary on tw_Id=dokp_twid   left join nex_wyp__sl_vat on isnull(dokp_vatid,1000)=vat_id  left join nex_wyp__towaryParametry wl on dokp_twid=wl.twp_twid where  ISNULL(dokp_Material,'')='' and dokp_Id=@dokpId order by dokp_lp, dokp_rodzaj,tw_Symbol", polacz);
                        myCommand2.SelectCommand.Parameters.AddWithValue("@dokpId", row.Cells["dokp_idOjca"].Value.ToString());

                        DataTable daneTowaryLp2 = new DataTable();
                        myCommand2.Fill(daneTowaryLp2);
                        // The "before" row leaves number, type, symbol, person and description
                        // blank and takes the figures from the parent. The unit still comes from
                        // the current grid row. Removing the black-border style visually ties this
                        // row to the corrected row that follows.
                        tabelaTowaryHTML.AppendLine(richTowaryPozycje.Text.Replace("{l}", "").Replace("{r}", "")
                            .Replace("{symbol}", "")
                            .Replace("{mechanik}", "")
                                .Replace("{nazwa}", "<b>Przed korektą:</b><br>" + nazwa_towaru)
                                .Replace("{opisnasz}", "")
                                .Replace("{ilosc}", Convert.ToDecimal(daneTowaryLp2.Rows[0]["dokp_ilosc"].ToString()).ToString("n3") + "<br>" + row.Cells["jm"].Value.ToString())
                                .Replace("{rab}", Convert.ToDecimal(daneTowaryLp2.Rows[0]["dokp_rabat"].ToString()).ToString("n2"))
                                .Replace("{vat}", daneTowaryLp2.Rows[0]["vat_symbol"].ToString())
                                .Replace("{cenan}", Convert.ToDecimal(daneTowaryLp2.Rows[0]["dokp_cenanettopo"].ToString()).ToString("n2"))
                                .Replace("{cenab}", Convert.ToDecimal(daneTowaryLp2.Rows[0]["dokp_cenabruttopo"].ToString()).ToString("n2"))
                                .Replace("{wartoscn}", Convert.ToDecimal(daneTowaryLp2.Rows[0]["dokp_wartoscnetto"].ToString()).ToString("n2"))
                                .Replace("{wartoscb}", Convert.ToDecimal(daneTowaryLp2.Rows[0]["dokp_wartoscbrutto"].ToString()).ToString("n2")).Replace("style=\"border:1px solid black;\"", ""));
                        // The prefix is added after the "before" row is built, so only the current
                        // row carries the correction label.
                        nazwa_towaru = "<b>Korekta:</b><br>" + nazwa_towaru;

                    }
                    #endregion




                    // The {r} placeholder takes the position type from dokp_rodzaj instead of
                    // zlp_rodzaj.
                    tabelaTowaryHTML.AppendLine(richTowaryPozycje.Text.Replace("{l}", (row.Index + 1).ToString())
                        .Replace("{r}", row.Cells["dokp_rodzaj"].Value.ToString())
                        .Replace("{symbol}", row.Cells["tw_symbol"].Value.ToString())
                        .Replace("{mechanik}", "")
                        .Replace("{nazwa}", nazwa_towaru).
                        Replace("{opisnasz}", row.Cells["dokp_opisnasz"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                        .Replace("{ilosc}", Convert.ToDecimal(row.Cells["dokp_ilosc"].Value.ToString()).ToString("n3") + "<br>" + row.Cells["jm"].Value.ToString())
                        .Replace("{rab}", Convert.ToDecimal(row.Cells["dokp_rabat"].Value.ToString()).ToString("n2"))
                        .Replace("{vat}", row.Cells["vat_symbol"].Value.ToString())
                        .Replace("{cenan}", Convert.ToDecimal(row.Cells["dokp_cenanettopo"].Value.ToString()).ToString("n2"))
                        .Replace("{cenab}", Convert.ToDecimal(row.Cells["dokp_cenabruttopo"].Value.ToString()).ToString("n2"))
                        .Replace("{wartoscn}", Convert.ToDecimal(row.Cells["dokp_wartoscnetto"].Value.ToString()).ToString("n2"))
                        .Replace("{wartoscb}", Convert.ToDecimal(row.Cells["dokp_wartoscbrutto"].Value.ToString()).ToString("n2")));
                    // Uses the same condition as the "before" row, so each before/after pair is
                    // followed by a grey full-width row with a bottom border.
                    if (dgvNaglowek.Rows[0].Cells["dok_rodzaj"].FormattedValue.ToString() == "-1" && row.Cells["dokp_idOjca"].Value.ToString().Length > 1)
                    {
                        tabelaTowaryHTML.AppendLine("<tr style=\"border-bottom:1px solid black\">    <td  bgColor=#e6e6e6 colspan=\"100%\"></td>  </tr>");
                    }
                }

                // Runs only if the loop finished without an exception. It removes every occurrence
                // of the three role words anywhere in the builder, header label included, along
                // with any item text that contains them.
                tabelaTowaryHTML = tabelaTowaryHTML.Replace("Mechanik", "").Replace("Serwisant", "").Replace("Prowadzący","");

            }
            catch
            {

            }
            // The closing tags are appended outside both try blocks, so they are written even when
            // a loop stops early.
            tabelaTowaryHTML.AppendLine("</TBODY></TABLE>");

            // The font face and size in the template are swapped for the form's tabelaCzcionka and
            // tabelaSize. For example, a tabelaSize of "3" turns every "size=2>" into "size=3>".
            // Only these exact literal spellings are matched.
            tabelaTowaryHTML = tabelaTowaryHTML.Replace("<FONT face=\"Arial Narrow, sans-serif\">", "<FONT face=\"" + tabelaCzcionka + "\">");
            tabelaTowaryHTML = tabelaTowaryHTML.Replace("size=2>", "size=" + tabelaSize + ">");

        }

        /// <summary>
        /// Builds tabelaMaterialyHTML from dgvMaterialy using the same header and row templates and
        /// the same two-layout approach as tabelaTowaryStandard. If the grid has no rows, the
        /// result is empty.
        /// </summary>
        private void tabelaMaterialyStandard(bool twPw1, bool twPw2)
        {
            // As with the items table, the builder is recreated on each call, and the role label
            // is chosen by the same setting rules.
            tabelaMaterialyHTML = new System.Text.StringBuilder();
            string naglowekRich = richTowaryNaglowek.Text;

            if (Program.Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia" && Program.Properties.Settings.Default.programWybrany != "Optyk" && Program.Properties.Settings.Default.programWybrany != "Produkcja")
                naglowekRich = naglowekRich.Replace("Mechanik_", "Serwisant");
            else if (Program.Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia" && Program.Properties.Settings.Default.programWybrany == "Optyk")
                naglowekRich = naglowekRich.Replace("Mechanik_", "Prowadzący");
            else if (Program.Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia" && Program.Properties.Settings.Default.programWybrany == "Produkcja")
                naglowekRich = naglowekRich.Replace("Mechanik_", "Prowadzący");
            else naglowekRich = naglowekRich.Replace("Mechanik_", "Mechanik");

            // The header is appended before the row loops, but it is removed again further down
            // when the grid is empty.
            tabelaMaterialyHTML.AppendLine(naglowekRich);

            string nazwa_towaru;
            try
            {
                foreach (DataGridViewRow row in dgvMaterialy.Rows)
                {
                    nazwa_towaru = row.Cells["tw_nazwa"].Value.ToString();
                    if (twPw1 && row.Cells["twp_pole1"].Value.ToString() != "")
                    {
                        nazwa_towaru = nazwa_towaru + "<br>" + Program.Properties.Settings.Default.twPole1 + " " + row.Cells["twp_pole1"].Value.ToString();
                    }

                    if (twPw2 && row.Cells["twp_pole2"].Value.ToString() != "")
                    {
                        nazwa_towaru = nazwa_towaru + "<br>" + Program.Properties.Settings.Default.twPole2 + " " + row.Cells["twp_pole2"].Value.ToString();
                    }

                    // When programWspolpraca equals the value tested here, quantity is shown with
                    // four decimals (n4), for example 1.2345. Otherwise it uses three decimals
                    // (n3), as 1.235. The other placeholders are filled identically in both
                    // branches.
                    if (Program.Properties.Settings.Default.programWspolpraca == "Subiekt NEXO lub Rewizor NEXO")
                    {
                        tabelaMaterialyHTML.AppendLine(richTowaryPozycje.Text.Replace("{l}", (row.Index + 1).ToString())
                            .Replace("{r}", row.Cells["zlp_rodzaj"].Value.ToString())
                            .Replace("{symbol}", row.Cells["tw_symbol"].Value.ToString())
                            .Replace("{mechanik}", row.Cells["zlp_mechanik"].Value.ToString())
                            .Replace("{nazwa}", nazwa_towaru).
                            Replace("{opisnasz}", row.Cells["zlp_opisnasz"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                            .Replace("{ilosc}", Convert.ToDecimal(row.Cells["zlp_ilosc"].Value.ToString()).ToString("n4") + "<br>" + row.Cells["jm"].Value.ToString())
                            .Replace("{rab}", Convert.ToDecimal(row.Cells["zlp_rabat"].Value.ToString()).ToString("n2"))
                            .Replace("{vat}", (Convert.ToDecimal(row.Cells["zlp_vat"].Value.ToString()) * 100 - 100).ToString("n0") + "%")
                            .Replace("{cenan}", Convert.ToDecimal(row.Cells["zlp_cenanettopo"].Value.ToString()).ToString("n2"))
                            .Replace("{cenab}", Convert.ToDecimal(row.Cells["zlp_cenabruttopo"].Value.ToString()).ToString("n2"))
                            .Replace("{wartoscn}", Convert.ToDecimal(row.Cells["zlp_wartoscnetto"].Value.ToString()).ToString("n2"))
                            .Replace("{wartoscb}", Convert.ToDecimal(row.Cells["zlp_wartoscbrutto"].Value.ToString()).ToString("n2")));
                    }
                    else
                    {
                        tabelaMaterialyHTML.AppendLine(richTowaryPozycje.Text.Replace("{l}", (row.Index + 1).ToString())
                            .Replace("{r}", row.Cells["zlp_rodzaj"].Value.ToString())
                            .Replace("{symbol}", row.Cells["tw_symbol"].Value.ToString())
                            .Replace("{mechanik}", row.Cells["zlp_mechanik"].Value.ToString())
                            .Replace("{nazwa}", nazwa_towaru).Replace("{opisnasz}", row.Cells["zlp_opisnasz"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                            .Replace("{ilosc}", Convert.ToDecimal(row.Cells["zlp_ilosc"].Value.ToString()).ToString("n3") + "<br>" + row.Cells["jm"].Value.ToString()).Replace("{rab}", Convert.ToDecimal(row.Cells["zlp_rabat"].Value.ToString()).ToString("n2"))
                            .Replace("{vat}", (Convert.ToDecimal(row.Cells["zlp_vat"].Value.ToString()) * 100 - 100).ToString("n0") + "%")
                            .Replace("{cenan}", Convert.ToDecimal(row.Cells["zlp_cenanettopo"].Value.ToString()).ToString("n2"))
                            .Replace("{cenab}", Convert.ToDecimal(row.Cells["zlp_cenabruttopo"].Value.ToString()).ToString("n2"))
                            .Replace("{wartoscn}", Convert.ToDecimal(row.Cells["zlp_wartoscnetto"].Value.ToString()).ToString("n2"))
                            .Replace("{wartoscb}", Convert.ToDecimal(row.Cells["zlp_wartoscbrutto"].Value.ToString()).ToString("n2")));
                    }

                }

            }
            catch
            {

            }
            // The dokp_ layout loop. As in the first loop, a missing column or an unparsable
            // number ends it, and the rows added so far are kept.
            try
            {

                foreach (DataGridViewRow row in dgvMaterialy.Rows)
                {

                    nazwa_towaru = row.Cells["tw_nazwa"].Value.ToString();
                    if (twPw1 && row.Cells["twp_pole1"].Value.ToString() != "")
                    {
                        nazwa_towaru = nazwa_towaru + "<br>" + Program.Properties.Settings.Default.twPole1 + " " + row.Cells["twp_pole1"].Value.ToString();
                    }

                    if (twPw2 && row.Cells["twp_pole2"].Value.ToString() != "")
                    {
                        nazwa_towaru = nazwa_towaru + "<br>" + Program.Properties.Settings.Default.twPole2 + " " + row.Cells["twp_pole2"].Value.ToString();
                    }

                    // {mechanik} is emptied and VAT is taken as text from vat_symbol, matching the
                    // dokp_ handling in the items table.
                    tabelaMaterialyHTML.AppendLine(richTowaryPozycje.Text.Replace("{l}", (row.Index + 1).ToString())
                        .Replace("{r}", row.Cells["dokp_rodzaj"].Value.ToString())
                        .Replace("{symbol}", row.Cells["tw_symbol"].Value.ToString())
                        .Replace("{mechanik}", "")
                        .Replace("{nazwa}", nazwa_towaru).Replace("{opisnasz}", row.Cells["dokp_opisnasz"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                        .Replace("{ilosc}", Convert.ToDecimal(row.Cells["dokp_ilosc"].Value.ToString()).ToString("n3") + "<br>" + row.Cells["jm"].Value.ToString())
                        .Replace("{rab}", Convert.ToDecimal(row.Cells["dokp_rabat"].Value.ToString()).ToString("n2"))
                        .Replace("{vat}", row.Cells["vat_symbol"].Value.ToString())
                        .Replace("{cenan}", Convert.ToDecimal(row.Cells["dokp_cenanettopo"].Value.ToString()).ToString("n2"))
                        .Replace("{cenab}", Convert.ToDecimal(row.Cells["dokp_cenabruttopo"].Value.ToString()).ToString("n2"))
                        .Replace("{wartoscn}", Convert.ToDecimal(row.Cells["dokp_wartoscnetto"].Value.ToString()).ToString("n2"))
                        .Replace("{wartoscb}", Convert.ToDecimal(row.Cells["dokp_wartoscbrutto"].Value.ToString()).ToString("n2")));
                }
                // This strips "Mechanik_", not "Mechanik". It runs only after the second loop
                // completes without an exception.
                tabelaMaterialyHTML = tabelaMaterialyHTML.Replace("Mechanik_", "").Replace("Serwisant", "").Replace("Prowadzący","");
            }
            catch
            {

            }
            tabelaMaterialyHTML.AppendLine("</TBODY></TABLE>");

            // With no material rows, the whole builder, header and closing tags included, is
            // cleared, so no empty table is produced. The font replacements that follow then have
            // nothing to change.
            if (dgvMaterialy.Rows.Count == 0)
            {
                tabelaMaterialyHTML.Clear();
            }
            tabelaMaterialyHTML = tabelaMaterialyHTML.Replace("<FONT face=\"Arial Narrow, sans-serif\">", "<FONT face=\"" + tabelaCzcionka + "\">");
            tabelaMaterialyHTML = tabelaMaterialyHTML.Replace("size=2>", "size=" + tabelaSize + ">");
        }




        /// <summary>
        /// Refreshes the preview, checks the permission code and the edition flag, writes the PDF,
        /// and opens a draft email with it attached. The setting trybPocztyDoPDF chooses the mail
        /// route: 1, 2 or 3. For any other value, the PDF is written and nothing else happens.
        /// </summary>
        private void btEmail_Click(object sender, EventArgs e)
        {
            // The refresh runs before the permission check, so the preview is regenerated even
            // when the user is then refused.
            odswiezenieWydruku(200, "Generuje wydruk");
            if (uprawnieniaOdczt("10400003") == false)
            {
                MessageBox.Show("Nie masz uprawnień do tej czynności", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (Program.Properties.Settings.Default.programStandard == true)
            {
                MessageBox.Show("Opcja dostępna tylko w wersji PRO.");
                return;
            }
            doPlikuPdf();

            // The attachment path used in all three modes is temppath1 followed by "dokument.pdf".
            // Whether a file exists there depends on doPlikuPdf having succeeded.
            int trybPocztyDoPDF = Program.Properties.Settings.Default.trybPocztyDoPDF;
            switch (trybPocztyDoPDF)
            {
                // Mode 1 opens a MAPI compose popup with the PDF attached.
                case 1:
                    {
                        SendFileTo.MAPI msg = new SendFileTo.MAPI();
                      
                        msg.AddAttachment(this.temppath1 + "dokument.pdf");
                        // An empty or whitespace-only address is replaced in the email field
                        // itself. The placeholder address therefore stays in the field for later
                        // sends from this form.
                        if (this.email.Trim() == "") this.email = "wpisz@email.pl";
                        msg.AddRecipientTo(this.email);
                        msg.SendMailPopup(this.emailTemat, this.emailWiadomosc);
                        return;
                    }
                // Mode 2 builds an .eml message with EmlBuilder and opens it, passing the address
                // through as it is.
                case 2:
                    {
                        var eml = EmlBuilder.CreateEml(emailTemat, emailWiadomosc, this.temppath1 + "dokument.pdf", this.email);
                        EmlBuilder.OpenEml(eml);
                        return;
                    }
                // Mode 3 creates the draft through the Outlook interop library. Any exception, for
                // example when no Outlook instance can be created, is shown to the user in a
                // message box.
                case 3:
                    {
                        try
                        {

                            var app = new Microsoft.Office.Interop.Outlook.Application();
                            Microsoft.Office.Interop.Outlook.MailItem mailItem = app.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem) as Microsoft.Office.Interop.Outlook.MailItem;

                            // A recipient is set only when the address has content. Otherwise the
                            // draft opens with an empty To field.
                            if (!string.IsNullOrWhiteSpace(this.email))
                            {
                                mailItem.To = this.email;
                            }

                            mailItem.Subject = this.emailTemat;
                            mailItem.Body = this.emailWiadomosc;

                            string pdf = System.IO.Path.Combine(this.temppath1, "dokument.pdf");
                            if (!string.IsNullOrWhiteSpace(pdf))
                            {
                                mailItem.Attachments.Add(pdf, Type.Missing, Type.Missing, Type.Missing);
                            }


                            // Display shows the draft for the user to edit and send; nothing is
                            // sent from here.
                            mailItem.Display(Type.Missing);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        return;
                    }

            }
        }

        /// <summary>
        /// Performs the same steps as mode 1 of btEmail_Click, always using the MAPI popup
        /// regardless of the trybPocztyDoPDF setting.
        /// </summary>
        private void starebtEmail_Click(object sender, EventArgs e)
        {
            odswiezenieWydruku(200, "Generuje wydruk");
            if (uprawnieniaOdczt("10400003") == false)
            {
                MessageBox.Show("Nie masz uprawnień do tej czynności", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (Program.Properties.Settings.Default.programStandard == true)
            {
                MessageBox.Show("Opcja dostępna tylko w wersji PRO.");
                return;
            }


            doPlikuPdf();

            SendFileTo.MAPI msg = new SendFileTo.MAPI();
            msg.AddAttachment(this.temppath1 + "dokument.pdf");
            if (this.email.Trim() == "") this.email = "wpisz@email.pl";
            msg.AddRecipientTo(this.email);
            msg.SendMailPopup(this.emailTemat, this.emailWiadomosc);

        }

        /// <summary>
        /// Converts the current browser document to temppath1 + "dokument.pdf" with Pechkin. Every
        /// failure is swallowed.
        /// </summary>
        private void doPlikuPdf()
        {
            // The old file is deleted first. If the conversion below then fails, no PDF is left,
            // rather than an outdated one.
            try { System.IO.File.Delete(this.temppath1 + "dokument.pdf"); }
            catch { }
            try
            {
                // Printing backgrounds and using screen media keep the shading, such as the grey
                // separator rows, the same as in the preview.
                var config = new Pechkin.ObjectConfig()
                        .SetPrintBackground(true)
                        .SetScreenMediaType(true);

                // The page footer receives the license line with the NIP from settings.
                config.Footer
                  .SetFontSize(3)
                  .SetFontName("Arial Narrow")
                  .SetRightText("ValraNex Programy branzowe dla firm: www.valranex.example / Autor: Jan Nowak /Licencja dla NIP: " + Program.Properties.Settings.Default.SubiektNIP);
                var pechkin = new Pechkin.SimplePechkin(new Pechkin.GlobalConfig());
                // The on-screen footer is the richStopka template with {licencja} filled in, and
                // it is replaced by the closing tags. The PDF body therefore ends without it, and
                // the page footer carries the license text instead. This only matches when the
                // text is built exactly as it was inserted into the document.
                var pdf = pechkin.Convert(config, webBrowser1.DocumentText.Replace(richStopka.Text.Replace("{licencja}", " Licencja dla NIP: " + Program.Properties.Settings.Default.SubiektNIP), "</BODY></HTML>"));
                // When the document contains an uppercase "<SCRIPT>" tag, the first result is
                // discarded. The outer HTML of the document's active element is converted instead,
                // after the same footer removal.
                if (webBrowser1.DocumentText.Contains("<SCRIPT>"))
                {
                    pdf = new Pechkin.SimplePechkin(new Pechkin.GlobalConfig()).Convert(config, webBrowser1.Document.ActiveElement.OuterHtml.ToString().Replace(richStopka.Text.Replace("{licencja}", " Licencja dla NIP: " + Program.Properties.Settings.Default.SubiektNIP).Replace("</body></HTML>", ""), "</BODY>"));

                }

                // Reached only if both conversions succeeded, so a written file always holds the
                // last conversion's bytes.
                System.IO.File.WriteAllBytes(this.temppath1 + "dokument.pdf", pdf);
            }
            catch { }
        }

        /// <summary>
        /// Saves the current browser document as temppath1 + "dokument.html" in ISO-8859-2, the
        /// Central European single-byte encoding.
        /// </summary>
        private void doplikuHtml()
        {

            string plik = "dokument.html";

            // Opening a StreamWriter in append mode creates the file if it is missing. The Exists
            // check below is therefore true whenever this open succeeds.
            var sw1 = new System.IO.StreamWriter(this.temppath1 + plik, true, System.Text.Encoding.GetEncoding("iso-8859-2"));
            sw1.Close();
            // The file is deleted and recreated containing one empty line. The final file then
            // starts with two line breaks before the document text.
            if (System.IO.File.Exists(this.temppath1 + plik))
            {
                System.IO.File.Delete(this.temppath1 + plik);
               var sw = new System.IO.StreamWriter(this.temppath1 + plik, true, System.Text.Encoding.GetEncoding("iso-8859-2"));

                sw.WriteLine("");
                sw.Close();
            }
           
             
            System.IO.StreamWriter sw3 = null;
            // The file is opened again in append mode, so the document text is written after the
            // line written above. Characters that ISO-8859-2 cannot encode are substituted by the
            // encoder.
            sw3 = new System.IO.StreamWriter(this.temppath1 + plik, true, System.Text.Encoding.GetEncoding("iso-8859-2"));
            sw3.WriteLine("");
            sw3.WriteLine(webBrowser1.DocumentText.ToString());

            sw3.Flush();
            sw3.Close();

            string nazwa = this.temppath1 + plik;

        }

        /// <summary>
        /// Formats the dgvNaglowek grid as a repair history and renders it into webBrowser1 as an
        /// HTML page. The page title is the vehicle registration, make and model from the first
        /// dgvPozycje row. That row must exist, or the indexer throws.
        /// </summary>
        private void historiaNapraw()
        {

            // Under the "Urządzenia" purpose, the "Przebieg" column is relabelled "Licznik". The
            // column must exist, or the indexer throws.
            if (Program.Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia")
            {
                dgvNaglowek.Columns["Przebieg"].HeaderText = "Licznik";
            }
            // The column formats set here change FormattedValue, which the HTML loop below reads.
            // Money and amount columns get two decimals, counters none, and quantities three.
            foreach (DataGridViewColumn column in dgvNaglowek.Columns)
            {
                if (column.Name == "poj_id" || column.Name == "Opis" || column.Name == "Zdjęcie")
                    column.Visible = false;
                if (column.Name == "Netto" || column.Name == "Brutto" || column.Name == "Kaucja")
                {
                    column.DefaultCellStyle.Format = "n2";
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                if (column.Name == "Przeg. Licznik")
                {
                    column.DefaultCellStyle.Format = "n0";
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                if (column.Name == "Ilość")
                {
                    column.DefaultCellStyle.Format = "n3";
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }





            // The HTML is built by hand. The title comes from the form caption.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("<HTML><HEAD><META content=\"text/html; charset=unicode\" http-equiv=Content-Type><META name=GENERATOR content=\"MSHTML 11.00.9600.17690\"></HEAD>" +
            "<TITLE>" + this.Text + "</TITLE>" +
            "<STYLE TYPE=\"text/css\">" +
            "<!--" +
                  "\t@page { size: 21cm 29.7cm; margin: 1cm }" +
                  "\tP { margin-bottom: 0.21cm }" +
                  "\tA:link { color: #000080; so-language: zxx; text-decoration: underline }" +
                  "\tA:visited { color: #800000; so-language: zxx; text-decoration: underline }" +
            "-->" +
            "</STYLE>" +
            "</HEAD>" +
            "<BODY LANG=\"pl-PL\" LINK=\"#000080\" VLINK=\"#800000\" DIR=\"LTR\">" +
            "<P>Historia napraw: " + dgvPozycje.Rows[0].Cells["poj_nrrej"].Value.ToString() + " " + dgvPozycje.Rows[0].Cells["poj_marka"].Value.ToString() + " " + dgvPozycje.Rows[0].Cells["poj_model"].Value.ToString() + "</P>");

            // The header cells use each column's HeaderText, so the "Licznik" rename above shows
            // up in the page.
            sb.AppendLine("<table BORDER=1 BORDERCOLOR=\"#000000\" CELLPADDING=4 CELLSPACING=0 >");
            foreach (DataGridViewColumn column in dgvNaglowek.Columns)
            {
                sb.AppendLine("    <td><P><FONT SIZE=2>" + column.HeaderText + "</FONT></P></td>");
            }
            sb.AppendLine("  </tr>");
            foreach (DataGridViewRow row in dgvNaglowek.Rows)
            {
                sb.AppendLine("  <tr>");

                // Each cell is written from its FormattedValue, so the grid's formats appear in
                // the output. A grid of 1,234.5 shown with n2 is written as "1,234.50", with
                // culture-specific separators.
                foreach (DataGridViewCell cell in row.Cells)
                {
                    string wartosc = "";
                    // An empty value becomes a white dash, so the cell has content but appears
                    // blank on a white page.
                    if (cell.FormattedValue.ToString() == "") { wartosc = "<FONT color=#ffffff>-</FONT>"; }
                    else { wartosc = cell.FormattedValue.ToString(); }
                    string wyrownanie = "";
                    // A cell is right-aligned when its shown text contains "zł" or its column
                    // header is "Ilość". All other cells are left-aligned.
                    if (cell.FormattedValue.ToString().Contains("zł") || dgvNaglowek.Columns[cell.ColumnIndex].HeaderText == "Ilość")
                    { wyrownanie = " ALIGN=RIGHT"; }
                    else { wyrownanie = " ALIGN=left"; }

                    // The HTML cell width copies the on-screen cell width in pixels, so column
                    // widths follow the grid's current layout.
                    sb.AppendLine("    <td width=\"" + cell.Size.Width.ToString() + "px\"><P" + wyrownanie + "><FONT SIZE=2>" + wartosc + "</FONT></P></td>");
                }
            }
            sb.AppendLine("</table>");

            sb.AppendLine("</BODY></HTML>");



            // The closing tags are replaced by the footer template with {licencja} filled in. The
            // footer text must therefore supply the page's own closing. doPlikuPdf reverses this
            // same replacement when exporting.
            if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == "Tryb samodzielny ValraNex")
            webBrowser1.DocumentText = sb.ToString().Replace("</BODY></HTML>", richStopka.Text.Replace("{licencja}", "Licencja dla NIP: " + Program.Properties.Settings.Default.SubiektNIP));
            else  webBrowser1.DocumentText = sb.ToString().Replace("</BODY></HTML>", richStopka.Text.Replace("{licencja}", "Licencja dla NIP: " + Program.Properties.Settings.Default.SubiektNIP));

        }


        /// <summary>
        /// Opens the page-setup dialog of the WebBrowser control, where the user sets margins,
        /// headers and footers for printing from that control.
        /// </summary>
        private void btUstawienia_Click(object sender, EventArgs e)
        {
            webBrowser1.ShowPageSetupDialog();

        }
    }
}
