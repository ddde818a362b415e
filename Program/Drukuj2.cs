/*
 * Builds two HTML tables and leaves them in form fields: one from the rows of dgvPozycje in
 * tabelaTowaryHTMLBezSymbolu, and one from dgvMaterialy in tabelaMaterialyHTMLBezSymbolu. Each
 * method starts from the header template in richTowaryNaglowekBezSymbolu and fills the row
 * template in richTowaryPozycjeBezSymbolu once per grid row, replacing its brace placeholders with
 * formatted cell values. It then closes the table and applies tabelaCzcionka and tabelaSize. Each
 * method runs a pass over zlp_ columns and then a pass over dokp_ columns; a pass that meets a
 * column the grid lacks throws on its first row and its empty catch drops it, so the grid's
 * columns decide which pass produces rows. The margin-invoice case edits the shared row template
 * on the control itself, so a materials table built afterwards also sees that change.
 */
namespace Program
{
    using System;
    using System.Windows.Forms;
    using System.Data;
    using System.Data.SqlClient;

    public partial class Drukuj : Form
    {
        /// <summary>
        /// Fills tabelaTowaryHTMLBezSymbolu from dgvPozycje; twPw1 and twPw2 decide whether
        /// twp_pole1 and twp_pole2 are appended under each item name. Exceptions inside either pass
        /// are swallowed, so the table may hold only the rows rendered before the failure.
        /// </summary>
        private void tabelaTowaryStandardBezSymbolu(bool twPw1, bool twPw2)
        {
            // A new builder on every call, so repeated printing never accumulates earlier tables.
            tabelaTowaryHTMLBezSymbolu = new System.Text.StringBuilder();
            // The header is copied into a local, so the control keeps its Mechanik_ placeholder
            // for the next call.
            string naglowek = richTowaryNaglowekBezSymbolu.Text;
            // Mechanik_ becomes a label chosen from settings: "Urządzenia" programs get Serwisant,
            // except Optyk and Produkcja, which both get Prowadzący; every other configuration
            // gets Mechanik.
            if ((Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia") && (Properties.Settings.Default.programWybrany != "Optyk") && (Properties.Settings.Default.programWybrany != "Produkcja"))
                naglowek = naglowek.Replace("Mechanik_", "Serwisant");
            else if ((Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia") && (Properties.Settings.Default.programWybrany == "Optyk"))
                naglowek = naglowek.Replace("Mechanik_", "Prowadzący");
            else if ((Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia") && (Properties.Settings.Default.programWybrany == "Produkcja"))
                naglowek = naglowek.Replace("Mechanik_", "Prowadzący");
            else
                naglowek = naglowek.Replace("Mechanik_", "Mechanik");
           

            // For a VAT margin invoice the header loses "<br>VAT", "<BR>Netto/" becomes a space,
            // and the row template loses its VAT, net-price and net-value placeholders. The
            // template edits are written back to the control's Text, so they persist for later
            // calls on this form and for the materials table. Matching is case-sensitive, so only
            // the exact "<br>" and "<BR>" spellings shown are removed.
            if ((rodzajWydruku == "Sprzedaż - Faktura VAT Marża"))
            {
                naglowek = naglowek.Replace("<br>VAT", "");
                naglowek = naglowek.Replace("<BR>Netto/", " ");
                richTowaryPozycjeBezSymbolu.Text = richTowaryPozycjeBezSymbolu.Text.Replace("<br>{vat}", "");
                richTowaryPozycjeBezSymbolu.Text = richTowaryPozycjeBezSymbolu.Text.Replace("{cenanP}<BR>", "");
                richTowaryPozycjeBezSymbolu.Text = richTowaryPozycjeBezSymbolu.Text.Replace("{cenan}<BR>", "");
                richTowaryPozycjeBezSymbolu.Text = richTowaryPozycjeBezSymbolu.Text.Replace("{wartoscn}<BR>", "");
            }

            // The header goes in first; the closing tags are appended only after both passes.
            tabelaTowaryHTMLBezSymbolu.AppendLine(naglowek);
            // First pass, for grids with zlp_ columns. On a grid without them, the first row
            // throws while the AppendLine argument is being built, so nothing is appended, and the
            // empty catch moves on to the second pass.
            try
            {
                foreach (DataGridViewRow dr in dgvPozycje.Rows)
                {
                    string nazwa=dr.Cells["tw_nazwa"].Value.ToString();
                    // Extra fields are added only when requested and non-empty, each on its own
                    // line after the label from settings; e.g. label "Colour" and value "red" turn
                    // "Chair" into "Chair<br>Colour red".
                    if ((twPw1 == true) && (dr.Cells["twp_pole1"].Value.ToString() != ""))
                    {
                        nazwa = nazwa + "<br>" + Properties.Settings.Default.twPole1 + " " + dr.Cells["twp_pole1"].Value.ToString();
                    }

                    if ((twPw2 == true) && (dr.Cells["twp_pole2"].Value.ToString() != ""))
                    {
                        nazwa = nazwa + "<br>" + Properties.Settings.Default.twPole2 + " " + dr.Cells["twp_pole2"].Value.ToString();
                    }
                    
                    // {l} is the 1-based grid index, {opisnasz} has CRLF and LF turned into <br>,
                    // and {ilosc} is the quantity with three decimals, then <br> and the unit.
                    // Prices and values use two decimals in the current culture. {vat} is derived
                    // from a multiplier: zlp_vat 1.23 gives 1.23*100-100 = 23, shown as "23%".
                    // {cenan}/{cenab} read the ...po columns and {cenanP}/{cenabP} the plain price
                    // columns.
                    tabelaTowaryHTMLBezSymbolu.AppendLine(richTowaryPozycjeBezSymbolu.Text.
                                            Replace("{l}", (dr.Index + 1).ToString()).
                                            Replace("{r}",dr.Cells["zlp_rodzaj"].Value.ToString()).
                                            Replace("{nazwa}", nazwa).
                                            Replace("{opisnasz}", dr.Cells["zlp_opisnasz"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>")).
                                            Replace("{ilosc}", Convert.ToDecimal(dr.Cells["zlp_ilosc"].Value.ToString()).ToString("n3") + "<br>" + dr.Cells["jm"].Value.ToString()).
                                            Replace("{rab}", Convert.ToDecimal(dr.Cells["zlp_rabat"].Value.ToString()).ToString("n2")).
                                            Replace("{vat}", (Convert.ToDecimal(dr.Cells["zlp_vat"].Value.ToString())*100-100).ToString("n0")+"%").
                                            Replace("{cenan}", Convert.ToDecimal(dr.Cells["zlp_cenanettopo"].Value.ToString()).ToString("n2")).
                                            Replace("{cenab}", Convert.ToDecimal(dr.Cells["zlp_cenabruttopo"].Value.ToString()).ToString("n2")).
                                            Replace("{cenanP}", Convert.ToDecimal(dr.Cells["zlp_cenanetto"].Value.ToString()).ToString("n2")).
                                            Replace("{cenabP}", Convert.ToDecimal(dr.Cells["zlp_cenabrutto"].Value.ToString()).ToString("n2")).
                                            Replace("{wartoscn}", Convert.ToDecimal(dr.Cells["zlp_wartoscnetto"].Value.ToString()).ToString("n2")).
                                            Replace("{wartoscb}", Convert.ToDecimal(dr.Cells["zlp_wartoscbrutto"].Value.ToString()).ToString("n2")));
                
                }
            }
            catch { }
            // Second pass, for grids with dokp_ columns; here {vat} is the stored vat_symbol text,
            // not a computed percentage.
            try
            {
                foreach (DataGridViewRow dr in dgvPozycje.Rows)
                {
                    string nazwa2 = dr.Cells["tw_nazwa"].Value.ToString();
                    if ((twPw1 == true) && (dr.Cells["twp_pole1"].Value.ToString() != ""))
                    {
                        nazwa2 = nazwa2 + "<br>" + Properties.Settings.Default.twPole1 + " " + dr.Cells["twp_pole1"].Value.ToString();
                    }

                    if ((twPw2 == true) && (dr.Cells["twp_pole2"].Value.ToString() != ""))
                    {
                        nazwa2 = nazwa2 + "<br>" + Properties.Settings.Default.twPole2 + " " + dr.Cells["twp_pole2"].Value.ToString();
                    }

                    // A row gets its original printed when the first row of dgvNaglowek shows
                    // dok_rodzaj "-1" and dokp_idOjca has more than one character. An empty header
                    // grid makes Rows[0] throw, which ends the whole pass.
                    if ((dgvNaglowek.Rows[0].Cells["dok_rodzaj"].FormattedValue.ToString() == "-1") && (dr.Cells["dokp_idOjca"].Value.ToString().Length > 1))
                    {//korekta z orginalem wyswietlamy orginal i korekta

                        // Fetches the referenced line by its id over the form's polacz connection,
                        // skipping lines whose dokp_Material is set; for kind 'J' the name comes
                        // from the line itself instead of the joined product.
                        SqlDataAdapter adapter = new SqlDataAdapter("select dokp_idOjca,  vat_symbol, dokp_id," +
                        "dokp_dokid,case when dokp_rodzaj='J' then dokp_twid else tw_Id end tw_id,dokp_rodzaj," +
                        "case when dokp_rodzaj='J' then 'Usługa jednorazowa' else tw_Symbol end tw_Symbol," +
                        "case when dokp_rodzaj='J' then dokp_nazwa else tw_Nazwa end tw_Nazwa,dokp_ilosc,dokp_cenaNetto," +
                        "dokp_vat,dokp_cenaBrutto,dokp_rabat,dokp_cenaNettoPo,dokp_cenaBruttoPo,dokp_mechanik,dokp_opisNasz," +
                        "dokp_opisUkryty,case when dokp_rodzaj='J' then dokp_opis else tw_Opis end tw_Opis,dokp_wartoscNetto," +
                        "dokp_wartoscBrutto,dokp_kosztNetto,isnull(tw_jm,'szt.') jm ,wl.* " +
                        " from nex_wyp_dokumentyPozycje " +
                        " left join nex_wyp__towary on tw_Id=dokp_twid " +
                        "  left join nex_wyp__sl_vat on isnull(dokp_vatid,1000)=vat_id  left join nex_wyp__towaryParametry wl on dokp_twid=wl.twp_twid where  ISNULL(dokp_Material,'')=''  and " +
                        "dokp_Id=@idOjca" +
                        " order by dokp_lp, dokp_rodzaj,tw_Symbol", this.polacz);
                        // The id is passed as a parameter, not concatenated into the SQL text.
                        adapter.SelectCommand.Parameters.AddWithValue("@idOjca", dr.Cells["dokp_idOjca"].Value.ToString());
                        DataTable dt = new DataTable();
                        // Fill opens and closes the connection itself when it is closed.
                        adapter.Fill(dt);

                        // Renders the original as an unnumbered row: {l}, {r}, {symbol},
                        // {mechanik} and {opisnasz} are blanked and the name is prefixed "Przed
                        // korektą:". Figures come from the first fetched row, but the unit comes
                        // from the current grid row. If the query returns nothing, dt.Rows[0]
                        // throws and the catch ends the pass. The inline black border is stripped
                        // from this row only.
                        tabelaTowaryHTMLBezSymbolu.AppendLine(richTowaryPozycjeBezSymbolu.Text.
                                            Replace("{l}", "").
                                            Replace("{r}", "").
                                            Replace("{symbol}", "").
                                            Replace("{mechanik}", "").
                                            Replace("{nazwa}", "<b>Przed korektą:</b><br>"+nazwa2).
                                            Replace("{opisnasz}", "").
                                            Replace("{ilosc}", Convert.ToDecimal(dt.Rows[0]["dokp_ilosc"].ToString()).ToString("n3") + "<br>" + dr.Cells["jm"].Value.ToString()).
                                            Replace("{rab}", Convert.ToDecimal(dt.Rows[0]["dokp_rabat"].ToString()).ToString("n2")).
                                            Replace("{vat}", dt.Rows[0]["vat_symbol"].ToString()).
                                            Replace("{cenan}", Convert.ToDecimal(dt.Rows[0]["dokp_cenanettopo"].ToString()).ToString("n2")).
                                            Replace("{cenab}", Convert.ToDecimal(dt.Rows[0]["dokp_cenabruttopo"].ToString()).ToString("n2")).
                                            Replace("{cenanP}", Convert.ToDecimal(dt.Rows[0]["dokp_cenanetto"].ToString()).ToString("n2")).
                                            Replace("{cenabP}", Convert.ToDecimal(dt.Rows[0]["dokp_cenabrutto"].ToString()).ToString("n2")).
                                            Replace("{wartoscn}", Convert.ToDecimal(dt.Rows[0]["dokp_wartoscnetto"].ToString()).ToString("n2")).
                                            Replace("{wartoscb}", Convert.ToDecimal(dt.Rows[0]["dokp_wartoscbrutto"].ToString()).ToString("n2")).Replace("style=\"border:1px solid black;\"", ""));

                        // The current row, rendered next, is labelled as the correction.
                        nazwa2 = "<b>Korekta:</b><br>"+nazwa2;

                    }

                    // Same placeholder scheme as the first pass, using dokp_ columns, so a
                    // corrected row lands directly below its original.
                    tabelaTowaryHTMLBezSymbolu.AppendLine(richTowaryPozycjeBezSymbolu.Text.
                                             Replace("{l}", (dr.Index + 1).ToString()).
                                             Replace("{r}", dr.Cells["dokp_rodzaj"].Value.ToString()).
                                             Replace("{nazwa}", nazwa2).
                                             Replace("{opisnasz}", dr.Cells["dokp_opisnasz"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>")).
                                             Replace("{ilosc}", Convert.ToDecimal(dr.Cells["dokp_ilosc"].Value.ToString()).ToString("n3")+"<br>" + dr.Cells["jm"].Value.ToString()).
                                             Replace("{rab}", Convert.ToDecimal(dr.Cells["dokp_rabat"].Value.ToString()).ToString("n2")).
                                             Replace("{vat}", dr.Cells["vat_symbol"].Value.ToString()).
                                             Replace("{cenan}", Convert.ToDecimal(dr.Cells["dokp_cenanettopo"].Value.ToString()).ToString("n2")).
                                             Replace("{cenab}", Convert.ToDecimal(dr.Cells["dokp_cenabruttopo"].Value.ToString()).ToString("n2")).
                                             Replace("{cenanP}", Convert.ToDecimal(dr.Cells["dokp_cenanetto"].Value.ToString()).ToString("n2")).
                                             Replace("{cenabP}", Convert.ToDecimal(dr.Cells["dokp_cenabrutto"].Value.ToString()).ToString("n2")).
                                             Replace("{wartoscn}", Convert.ToDecimal(dr.Cells["dokp_wartoscnetto"].Value.ToString()).ToString("n2")).
                                             Replace("{wartoscb}", Convert.ToDecimal(dr.Cells["dokp_wartoscbrutto"].Value.ToString()).ToString("n2")));

                    // Same test as above, so a grey full-width separator row follows every
                    // original/correction pair.
                    if ((dgvNaglowek.Rows[0].Cells["dok_rodzaj"].FormattedValue.ToString() == "-1") && (dr.Cells["dokp_idOjca"].Value.ToString().Length > 1))
                    {//korekta z orginalem wyswietlamy orginal i korekta
                        tabelaTowaryHTMLBezSymbolu.AppendLine("<tr style=\"border-bottom:1px solid black\">    <td  bgColor=#e6e6e6 colspan=\"100%\"></td>  </tr>");
                    }
                }

                // Reached only if the pass finished without an exception. It deletes every
                // remaining Mechanik_, Serwisant and Prowadzący from the whole builder, header
                // included, while a header label "Mechanik" stays.
                tabelaTowaryHTMLBezSymbolu = tabelaTowaryHTMLBezSymbolu.Replace("Mechanik_", "").Replace("Serwisant", "").Replace("Prowadzący", "");
            }
            catch { }
            // Appended whatever happened in the passes, so the table is always closed.
            tabelaTowaryHTMLBezSymbolu.AppendLine("</TBODY></TABLE>");
            // The default font face and the literal "size=2>" are swapped for tabelaCzcionka and
            // tabelaSize; other size values or spacings are left untouched.
            tabelaTowaryHTMLBezSymbolu = tabelaTowaryHTMLBezSymbolu.Replace("<FONT face=\"Arial Narrow, sans-serif\">", "<FONT face=\""+ tabelaCzcionka + "\">");
            tabelaTowaryHTMLBezSymbolu = tabelaTowaryHTMLBezSymbolu.Replace("size=2>", "size=" + tabelaSize + ">");
            
        }

        /// <summary>
        /// Fills tabelaMaterialyHTMLBezSymbolu from dgvMaterialy with the same header, row template
        /// and extra-field rules as the items table. It does no margin-invoice or correction
        /// handling of its own, and with no material rows it yields an empty builder.
        /// </summary>
        private void tabelaMaterialyStandardBezSymbolu(bool twPw1, bool twPw2)
        {
            tabelaMaterialyHTMLBezSymbolu = new System.Text.StringBuilder();
            // Same header template and the same Mechanik_ label choice as the items table.
            string naglowek = richTowaryNaglowekBezSymbolu.Text;
            if ((Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia") && (Properties.Settings.Default.programWybrany != "Optyk") && (Properties.Settings.Default.programWybrany != "Produkcja"))
                naglowek = naglowek.Replace("Mechanik_", "Serwisant");
            else if ((Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia") && (Properties.Settings.Default.programWybrany == "Optyk"))
                naglowek = naglowek.Replace("Mechanik_", "Prowadzący");
            else if ((Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia") && (Properties.Settings.Default.programWybrany == "Produkcja"))
                naglowek = naglowek.Replace("Mechanik_", "Prowadzący");
            else
                naglowek = naglowek.Replace("Mechanik_", "Mechanik");


            tabelaMaterialyHTMLBezSymbolu.AppendLine(naglowek);
            // First pass over zlp_ columns; the empty catch skips it when the grid lacks them.
            try
            {
                foreach (DataGridViewRow dr in dgvMaterialy.Rows)
                {
                    string nazwa = dr.Cells["tw_nazwa"].Value.ToString();
                    if ((twPw1 == true) && (dr.Cells["twp_pole1"].Value.ToString() != ""))
                    {
                        nazwa = nazwa + "<br>" + Properties.Settings.Default.twPole1 + " " + dr.Cells["twp_pole1"].Value.ToString();
                    }

                    if ((twPw2 == true) && (dr.Cells["twp_pole2"].Value.ToString() != ""))
                    {
                        nazwa = nazwa + "<br>" + Properties.Settings.Default.twPole2 + " " + dr.Cells["twp_pole2"].Value.ToString();
                    }

                    // The branches differ only in quantity precision: with this programWspolpraca
                    // value the quantity gets four decimals (2.5 → 2.5000 in the current culture),
                    // otherwise three (2.500).
                    if (Properties.Settings.Default.programWspolpraca == "Subiekt NEXO lub Rewizor NEXO")
                    {
                        tabelaMaterialyHTMLBezSymbolu.AppendLine(richTowaryPozycjeBezSymbolu.Text.
                                            Replace("{l}", (dr.Index + 1).ToString()).
                                            Replace("{r}", dr.Cells["zlp_rodzaj"].Value.ToString()).
                                            Replace("{nazwa}", nazwa).
                                            Replace("{opisnasz}", dr.Cells["zlp_opisnasz"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>")).
                                            Replace("{ilosc}", Convert.ToDecimal(dr.Cells["zlp_ilosc"].Value.ToString()).ToString("n4") + "<br>" + dr.Cells["jm"].Value.ToString()).
                                            Replace("{rab}", Convert.ToDecimal(dr.Cells["zlp_rabat"].Value.ToString()).ToString("n2")).
                                            Replace("{vat}", (Convert.ToDecimal(dr.Cells["zlp_vat"].Value.ToString()) * 100 - 100).ToString("n0") + "%").
                                            Replace("{cenan}", Convert.ToDecimal(dr.Cells["zlp_cenanettopo"].Value.ToString()).ToString("n2")).
                                            Replace("{cenab}", Convert.ToDecimal(dr.Cells["zlp_cenabruttopo"].Value.ToString()).ToString("n2")).
                                            Replace("{cenanP}", Convert.ToDecimal(dr.Cells["zlp_cenanetto"].Value.ToString()).ToString("n2")).
                                            Replace("{cenabP}", Convert.ToDecimal(dr.Cells["zlp_cenabrutto"].Value.ToString()).ToString("n2")).
                                            Replace("{wartoscn}", Convert.ToDecimal(dr.Cells["zlp_wartoscnetto"].Value.ToString()).ToString("n2")).
                                            Replace("{wartoscb}", Convert.ToDecimal(dr.Cells["zlp_wartoscbrutto"].Value.ToString()).ToString("n2")));
                    }
                    else
                    {
                        tabelaMaterialyHTMLBezSymbolu.AppendLine(richTowaryPozycjeBezSymbolu.Text.
                                            Replace("{l}", (dr.Index + 1).ToString()).
                                            Replace("{r}", dr.Cells["zlp_rodzaj"].Value.ToString()).
                                            Replace("{nazwa}", nazwa).
                                            Replace("{opisnasz}", dr.Cells["zlp_opisnasz"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>")). 
                                            Replace("{ilosc}", Convert.ToDecimal(dr.Cells["zlp_ilosc"].Value.ToString()).ToString("n3") + "<br>" + dr.Cells["jm"].Value.ToString()).
                                            Replace("{rab}", Convert.ToDecimal(dr.Cells["zlp_rabat"].Value.ToString()).ToString("n2")).
                                            Replace("{vat}", (Convert.ToDecimal(dr.Cells["zlp_vat"].Value.ToString()) * 100 - 100).ToString("n0") + "%").
                                            Replace("{cenan}", Convert.ToDecimal(dr.Cells["zlp_cenanettopo"].Value.ToString()).ToString("n2")).
                                            Replace("{cenab}", Convert.ToDecimal(dr.Cells["zlp_cenabruttopo"].Value.ToString()).ToString("n2")).
                                            Replace("{cenanP}", Convert.ToDecimal(dr.Cells["zlp_cenanetto"].Value.ToString()).ToString("n2")).
                                            Replace("{cenabP}", Convert.ToDecimal(dr.Cells["zlp_cenabrutto"].Value.ToString()).ToString("n2")).
                                            Replace("{wartoscn}", Convert.ToDecimal(dr.Cells["zlp_wartoscnetto"].Value.ToString()).ToString("n2")).
                                            Replace("{wartoscb}", Convert.ToDecimal(dr.Cells["zlp_wartoscbrutto"].Value.ToString()).ToString("n2")));
                    }
               
                }
            }
            catch { }
            // Second pass over dokp_ columns; unlike the items table, it adds no original rows for
            // corrections.
            try
            {
                foreach (DataGridViewRow dr in dgvMaterialy.Rows)
                {
                    string nazwa2 = dr.Cells["tw_nazwa"].Value.ToString();
                    if ((twPw1 == true) && (dr.Cells["twp_pole1"].Value.ToString() != ""))
                    {
                        nazwa2 = nazwa2 + "<br>" + Properties.Settings.Default.twPole1 + " " + dr.Cells["twp_pole1"].Value.ToString();
                    }

                    if ((twPw2 == true) && (dr.Cells["twp_pole2"].Value.ToString() != ""))
                    {
                        nazwa2 = nazwa2 + "<br>" + Properties.Settings.Default.twPole2 + " " + dr.Cells["twp_pole2"].Value.ToString();
                    }

                    tabelaMaterialyHTMLBezSymbolu.AppendLine(richTowaryPozycjeBezSymbolu.Text.
                                            Replace("{l}", (dr.Index + 1).ToString()).
                                            Replace("{r}", dr.Cells["dokp_rodzaj"].Value.ToString()).
                                            Replace("{nazwa}", nazwa2).
                                            Replace("{opisnasz}", dr.Cells["dokp_opisnasz"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>")).
                                            Replace("{ilosc}", Convert.ToDecimal(dr.Cells["dokp_ilosc"].Value.ToString()).ToString("n3") + "<br>" + dr.Cells["jm"].Value.ToString()).
                                            Replace("{rab}", Convert.ToDecimal(dr.Cells["dokp_rabat"].Value.ToString()).ToString("n2")).
                                            Replace("{vat}", dr.Cells["vat_symbol"].Value.ToString()).
                                            Replace("{cenan}", Convert.ToDecimal(dr.Cells["dokp_cenanettopo"].Value.ToString()).ToString("n2")).
                                            Replace("{cenab}", Convert.ToDecimal(dr.Cells["dokp_cenabruttopo"].Value.ToString()).ToString("n2")).
                                            Replace("{cenanP}", Convert.ToDecimal(dr.Cells["dokp_cenanetto"].Value.ToString()).ToString("n2")).
                                            Replace("{cenabP}", Convert.ToDecimal(dr.Cells["dokp_cenabrutto"].Value.ToString()).ToString("n2")).
                                            Replace("{wartoscn}", Convert.ToDecimal(dr.Cells["dokp_wartoscnetto"].Value.ToString()).ToString("n2")).
                                            Replace("{wartoscb}", Convert.ToDecimal(dr.Cells["dokp_wartoscbrutto"].Value.ToString()).ToString("n2")));
                }

                // Reached only when the pass completes; it strips Mechanik_, Serwisant and
                // Prowadzący everywhere, header included.
                tabelaMaterialyHTMLBezSymbolu = tabelaMaterialyHTMLBezSymbolu.Replace("Mechanik_", "").Replace("Serwisant", "").Replace("Prowadzący", "");
            }
            catch { }
            tabelaMaterialyHTMLBezSymbolu.AppendLine("</TBODY></TABLE>");
            // With no materials, the header and closing tags are discarded, leaving an empty
            // builder that the font replacements below leave unchanged.
            if (dgvMaterialy.Rows.Count == 0)
                tabelaMaterialyHTMLBezSymbolu.Clear();
            // Same font face and size substitution as the items table.
            tabelaMaterialyHTMLBezSymbolu = tabelaMaterialyHTMLBezSymbolu.Replace("<FONT face=\"Arial Narrow, sans-serif\">", "<FONT face=\"" + tabelaCzcionka + "\">");
            tabelaMaterialyHTMLBezSymbolu = tabelaMaterialyHTMLBezSymbolu.Replace("size=2>", "size=" + tabelaSize + ">");

        }
    }
}
