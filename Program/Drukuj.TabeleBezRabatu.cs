/*
 * Builds HTML tables of document lines for printing, one from the dgvPozycje grid and one from the
 * dgvMaterialy grid. Each method starts from the header template in richTowaryNaglowekBezRabatu,
 * then fills the row template in richTowaryPozycjeBezRabatu once per grid row. It stores the
 * result in the tabelaTowaryHTMLBezRabatu or tabelaMaterialyHTMLBezRabatu field. A grid may hold
 * either zlp_ or dokp_ columns, so each method tries one loop per column set and lets the loop
 * that does not match fail. For correction documents the goods table also reads each line's parent
 * line from the database and prints it above the corrected line. Both tables finally get the font
 * face and size held in tabelaCzcionka and tabelaSize.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using Program.Properties;

namespace Program
{
  public partial class Drukuj : Form
  {
    #region Funkcje

    // FUNKJA - Drukuj 2 - Funkcja sluzabca do generowania tabeli HTML w różnych wariantach

    private void tabelaTowaryStandardBezRabatu(bool twPw1, bool twPw2)
    {
      // Each call replaces the field with a new builder, so anything built by an earlier call is
      // dropped.
      tabelaTowaryHTMLBezRabatu = new StringBuilder();

      // The header text is copied, so the placeholder substitutions below do not change the header
      // control.
      string tabelaNaglowek = richTowaryNaglowekBezRabatu.Text;

      // The header's Mechanik_ placeholder depends on the settings. With the Urządzenia purpose it
      // becomes Serwisant, unless the program is Optyk or Produkcja, which both give Prowadzący.
      // Any other purpose gives Mechanik.
      if (Settings.Default.programWybranyPrzeznaczenie == "Urządzenia" && (Settings.Default.programWybrany != "Optyk" && Settings.Default.programWybrany != "Produkcja"))
      {
        tabelaNaglowek = tabelaNaglowek.Replace("Mechanik_", "Serwisant");
      }
      else if (Settings.Default.programWybranyPrzeznaczenie == "Urządzenia" && Settings.Default.programWybrany == "Optyk")
      {
        tabelaNaglowek = tabelaNaglowek.Replace("Mechanik_", "Prowadzący");
      }
      else if(Settings.Default.programWybranyPrzeznaczenie == "Urządzenia" && Settings.Default.programWybrany == "Produkcja")
      {
        tabelaNaglowek = tabelaNaglowek.Replace("Mechanik_", "Prowadzący");
      }
      else
      {
        tabelaNaglowek = tabelaNaglowek.Replace("Mechanik_", "Mechanik");
      }

      // For this print type the VAT header and the net price parts are removed. Unlike the header,
      // the row template is changed in the control itself, so the stripped template stays for
      // every later use of that control.
      if (rodzajWydruku == "Sprzedaż - Faktura VAT Marża")
      {
        tabelaNaglowek = tabelaNaglowek.Replace("<B>VAT</B>", "");
        tabelaNaglowek = tabelaNaglowek.Replace("<BR>Netto/", " ");
        richTowaryPozycjeBezRabatu.Text = richTowaryPozycjeBezRabatu.Text.Replace("{vat}", "");
        richTowaryPozycjeBezRabatu.Text = richTowaryPozycjeBezRabatu.Text.Replace("{cenan}<BR>", "");
        richTowaryPozycjeBezRabatu.Text = richTowaryPozycjeBezRabatu.Text.Replace("{wartoscn}<BR>", "");
      }
      
      // The header goes in first. The rows built below are appended after it in grid order.
      tabelaTowaryHTMLBezRabatu.AppendLine(tabelaNaglowek);

      // Both loops walk the same grid inside silent catch blocks. This one reads zlp_ columns and
      // the next reads dokp_ columns. The loop whose column set the grid lacks throws on its first
      // row before appending anything, so only the matching loop adds rows. Any other failure,
      // such as a null cell or a non-numeric value, skips that row with a message and the loop
      // goes on with the next row.
      try
      {
        foreach (DataGridViewRow dgvPoz in dgvPozycje.Rows)
        {
          // The when filter lets ArgumentException through to the outer empty catch. A missing
          // column throws that exception, which ends the whole loop without a message. Other
          // exceptions, such as a null cell or text that Convert.ToDecimal cannot parse, only skip
          // the row.
          try
          {
          // Up to two extra product fields are added under the name, each on its own line and
          // prefixed with its caption from the settings. A field is added only when its flag is
          // set and its cell is not empty.
          string twNazwa = dgvPoz.Cells["tw_nazwa"].Value.ToString();

          if (twPw1 && dgvPoz.Cells["twp_pole1"].Value.ToString() != "") { twNazwa = twNazwa + "<br>" + Settings.Default.twPole1 + " " + dgvPoz.Cells["twp_pole1"].Value.ToString(); }
          if (twPw2 && dgvPoz.Cells["twp_pole2"].Value.ToString() != "") { twNazwa = twNazwa + "<br>" + Settings.Default.twPole2 + " " + dgvPoz.Cells["twp_pole2"].Value.ToString(); }

          // Line numbers come from the grid index and are 1-based. In the description, \r\n is
          // replaced before \n so a Windows line break becomes one <br> and no stray \r is left.
          // zlp_vat holds a multiplier: 1.23 gives 1.23*100-100 = 23, shown as "23%". The quantity
          // uses n3, so 2.5 shows as "2.500" in the current culture's number format.
          tabelaTowaryHTMLBezRabatu.AppendLine(richTowaryPozycjeBezRabatu.Text.Replace("{l}", (dgvPoz.Index + 1).ToString())
            .Replace("{r}", dgvPoz.Cells["zlp_rodzaj"].Value.ToString())
            .Replace("{symbol}", dgvPoz.Cells["tw_symbol"].Value.ToString())
            .Replace("{mechanik}", dgvPoz.Cells["zlp_mechanik"].Value.ToString())
            .Replace("{nazwa}", twNazwa)
            .Replace("{opisnasz}", dgvPoz.Cells["zlp_opisnasz"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
            .Replace("{ilosc}", Convert.ToDecimal(dgvPoz.Cells["zlp_ilosc"].Value.ToString()).ToString("n3") + "<br>" + dgvPoz.Cells["jm"].Value.ToString())
            .Replace("{rab}", Convert.ToDecimal(dgvPoz.Cells["zlp_rabat"].Value.ToString()).ToString("n2"))
            .Replace("{vat}", (Convert.ToDecimal(dgvPoz.Cells["zlp_vat"].Value.ToString()) * 100 - 100).ToString("n0") + "%")
            .Replace("{cenan}", Convert.ToDecimal(dgvPoz.Cells["zlp_cenanettopo"].Value.ToString()).ToString("n2"))
            .Replace("{cenab}", Convert.ToDecimal(dgvPoz.Cells["zlp_cenabruttopo"].Value.ToString()).ToString("n2"))
            .Replace("{wartoscn}", Convert.ToDecimal(dgvPoz.Cells["zlp_wartoscnetto"].Value.ToString()).ToString("n2"))
            .Replace("{wartoscb}", Convert.ToDecimal(dgvPoz.Cells["zlp_wartoscbrutto"].Value.ToString()).ToString("n2")));
          }
          catch (Exception ex) when (!(ex is ArgumentException)) { MessageBox.Show(ex.Message); }
        }
      }
      catch { }

      // This loop is for grids with dokp_ columns. The mechanic cell is always left empty here.
      try
      {
        foreach (DataGridViewRow dgvPoz in dgvPozycje.Rows)
        {
          // As in the loop above, ArgumentException skips the per-row catch and ends the loop
          // through the outer catch.
          try
          {
          // The name gets the same optional extra field lines as in the zlp_ loop.
          string twNazwa = dgvPoz.Cells["tw_nazwa"].Value.ToString();

          if (twPw1 && dgvPoz.Cells["twp_pole1"].Value.ToString() != "") { twNazwa = twNazwa + "<br>" + Settings.Default.twPole1 + " " + dgvPoz.Cells["twp_pole1"].Value.ToString(); }
          if (twPw2 && dgvPoz.Cells["twp_pole2"].Value.ToString() != "") { twNazwa = twNazwa + "<br>" + Settings.Default.twPole2 + " " + dgvPoz.Cells["twp_pole2"].Value.ToString(); }

          // A line is treated as a correction only when the first header row's displayed
          // dok_rodzaj is "-1" and the line has a parent id longer than one character. If
          // dgvNaglowek has no rows, Rows[0] throws ArgumentOutOfRangeException, which is an
          // ArgumentException. That stops the whole loop with no message.
          if (dgvNaglowek.Rows[0].Cells["dok_rodzaj"].FormattedValue.ToString() == "-1" && dgvPoz.Cells["dokp_idOjca"].Value.ToString().Length > 1)
          {
            // Only the first returned row is used. If the parent line is not found, Rows[0] throws
            // and this line is skipped with a message.
            SqlDataAdapter dataAdapterPozycje2 = new SqlDataAdapter("select dokp_idOjca,  vat_symbol, dokp_id,dokp_dokid,case when dokp_rodzaj='J' then dokp_twid else tw_Id end tw_id,dokp_rodzaj,case when dokp_rodzaj='J' then 'Usługa jednorazowa' else tw_Symbol end tw_Symbol,case when dokp_rodzaj='J' then dokp_nazwa else tw_Nazwa end tw_Nazwa,dokp_ilosc,dokp_cenaNetto,dokp_vat,dokp_cenaBrutto,dokp_rabat,dokp_cenaNettoPo,dokp_cenaBruttoPo,dokp_mechanik,dokp_opisNasz,dokp_opisUkryty,case when dokp_rodzaj='J' then dokp_opis else tw_Opis end tw_Opis,dokp_wartoscNetto,dokp_wartoscBrutto,dokp_kosztNetto,isnull(tw_jm,'szt.') jm ,wl.*  from nex_wyp_dokumentyPozycje left join nex_wyp__towary on tw_Id=dokp_twid   left join nex_wyp__sl_vat on isnull(dokp_vatid,1000)=vat_id  left join nex_wyp__towaryParametry wl on dokp_twid=wl.twp_twid where  ISNULL(dokp_Material,'')='' and dokp_Id=@dokpIdOjca order by dokp_lp, dokp_rodzaj,tw_Symbol", polacz);
            // The parent id is passed as a query parameter, not joined into the SQL text.
            dataAdapterPozycje2.SelectCommand.Parameters.AddWithValue("@dokpIdOjca", dgvPoz.Cells["dokp_idOjca"].Value.ToString());
            DataSet dataSetPozycje2 = new DataSet();
            dataAdapterPozycje2.Fill(dataSetPozycje2);

            // The row before the correction uses the parent line's quantity, discount, VAT symbol,
            // prices and totals. It shows the current line's unit and name, and leaves the number,
            // type, symbol, mechanic and description cells empty. The final Replace removes the
            // template's cell border attribute from this row only.
            tabelaTowaryHTMLBezRabatu.AppendLine(richTowaryPozycjeBezRabatu.Text.Replace("{l}", "")
                .Replace("{r}", "")
                .Replace("{symbol}", "")
                .Replace("{mechanik}", "")
                .Replace("{nazwa}", "<b>Przed korektą:</b><br>" + twNazwa)
                .Replace("{opisnasz}", "")
                .Replace("{ilosc}", Convert.ToDecimal(dataSetPozycje2.Tables[0].Rows[0]["dokp_ilosc"].ToString()).ToString("n3") + "<br>" + dgvPoz.Cells["jm"].Value.ToString())
                .Replace("{rab}", Convert.ToDecimal(dataSetPozycje2.Tables[0].Rows[0]["dokp_rabat"].ToString()).ToString("n2"))
                .Replace("{vat}", dataSetPozycje2.Tables[0].Rows[0]["vat_symbol"].ToString())
                .Replace("{cenan}", Convert.ToDecimal(dataSetPozycje2.Tables[0].Rows[0]["dokp_cenanettopo"].ToString()).ToString("n2"))
                .Replace("{cenab}", Convert.ToDecimal(dataSetPozycje2.Tables[0].Rows[0]["dokp_cenabruttopo"].ToString()).ToString("n2"))
                .Replace("{wartoscn}", Convert.ToDecimal(dataSetPozycje2.Tables[0].Rows[0]["dokp_wartoscnetto"].ToString()).ToString("n2"))
                .Replace("{wartoscb}", Convert.ToDecimal(dataSetPozycje2.Tables[0].Rows[0]["dokp_wartoscbrutto"].ToString()).ToString("n2")).Replace("style=\"border:1px solid black;\"", ""));

            // The prefix is added after the row before the correction has been built, so only the
            // corrected row is labelled Korekta.
            twNazwa = "<b>Korekta:</b><br>" + twNazwa;
          }

          
          // The VAT cell shows vat_symbol as stored, not a percentage computed from a multiplier
          // as in the zlp_ loop.
          tabelaTowaryHTMLBezRabatu.AppendLine(richTowaryPozycjeBezRabatu.Text.Replace("{l}", (dgvPoz.Index + 1).ToString())
                .Replace("{r}", dgvPoz.Cells["dokp_rodzaj"].Value.ToString())
                .Replace("{symbol}", dgvPoz.Cells["tw_symbol"].Value.ToString())
                .Replace("{mechanik}", "")
                .Replace("{nazwa}", twNazwa)
                .Replace("{opisnasz}", dgvPoz.Cells["dokp_opisnasz"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                .Replace("{ilosc}", Convert.ToDecimal(dgvPoz.Cells["dokp_ilosc"].Value.ToString()).ToString("n3") + "<br>" + dgvPoz.Cells["jm"].Value.ToString())
                .Replace("{rab}", Convert.ToDecimal(dgvPoz.Cells["dokp_rabat"].Value.ToString()).ToString("n2"))
                .Replace("{vat}", dgvPoz.Cells["vat_symbol"].Value.ToString())
                .Replace("{cenan}", Convert.ToDecimal(dgvPoz.Cells["dokp_cenanettopo"].Value.ToString()).ToString("n2"))
                .Replace("{cenab}", Convert.ToDecimal(dgvPoz.Cells["dokp_cenabruttopo"].Value.ToString()).ToString("n2"))
                .Replace("{wartoscn}", Convert.ToDecimal(dgvPoz.Cells["dokp_wartoscnetto"].Value.ToString()).ToString("n2"))
                .Replace("{wartoscb}", Convert.ToDecimal(dgvPoz.Cells["dokp_wartoscbrutto"].Value.ToString()).ToString("n2")));

          // The same correction check is repeated after the corrected row. It closes each
          // before/after pair with a full-width grey row.
          if (dgvNaglowek.Rows[0].Cells["dok_rodzaj"].FormattedValue.ToString() == "-1" && dgvPoz.Cells["dokp_idOjca"].Value.ToString().Length > 1)
          {
            // colspan="100%" makes the separator cell span the whole row.
            tabelaTowaryHTMLBezRabatu.AppendLine("<tr style=\"border-bottom:1px solid black\">    <td  bgColor=#e6e6e6 colspan=\"100%\"></td>  </tr>");
          }

          }
          catch (Exception ex) when (!(ex is ArgumentException)) { MessageBox.Show(ex.Message); }
        }

        // This runs only if the dokp_ loop ends normally, and that includes an empty grid. It
        // removes these labels from everything built so far, both the header and the row text.
        // When the zlp_ loop was the one that matched, the header keeps its label, because this
        // loop throws on its first row before reaching this line.
        tabelaTowaryHTMLBezRabatu = tabelaTowaryHTMLBezRabatu.Replace("Mechanik_", "").Replace("Serwisant", "").Replace("Prowadzący", "");
      } catch { }

      // The closing tags are added even when no row was added. In that case the table holds only
      // the header.
      tabelaTowaryHTMLBezRabatu.AppendLine("</TBODY></TABLE>");

      // Only exact matches of the template's font tag and of "size=2>" are changed. For example, a
      // tabelaSize of 3 turns size=2> into size=3> anywhere in the built text.
      tabelaTowaryHTMLBezRabatu = tabelaTowaryHTMLBezRabatu.Replace("<FONT face=\"Arial Narrow, sans-serif\">", "<FONT face=\"" + tabelaCzcionka + "\">");
      tabelaTowaryHTMLBezRabatu = tabelaTowaryHTMLBezRabatu.Replace("size=2>", "size=" + tabelaSize + ">");



    }
    /// <summary>
    /// Builds the materials table from dgvMaterialy with the same goods header and row templates,
    /// in the same way as the goods table. There are three differences. The zlp_ loop has no
    /// per-row catch. Quantities may use four decimals, depending on a setting. An empty grid
    /// produces no table at all.
    /// </summary>
    private void tabelaMaterialyStandardBezRabatu(bool twPw1, bool twPw2)
    {
      tabelaMaterialyHTMLBezRabatu = new StringBuilder();

      // The Mechanik_ placeholder is replaced by the same settings rule as in the goods table.
      string tabelaNaglowek = richTowaryNaglowekBezRabatu.Text;

      if (Settings.Default.programWybranyPrzeznaczenie == "Urządzenia" && (Settings.Default.programWybrany != "Optyk" && Settings.Default.programWybrany != "Produkcja"))
      {
        tabelaNaglowek = tabelaNaglowek.Replace("Mechanik_", "Serwisant");
      }
      else if (Settings.Default.programWybranyPrzeznaczenie == "Urządzenia" && Settings.Default.programWybrany == "Optyk")
      {
        tabelaNaglowek = tabelaNaglowek.Replace("Mechanik_", "Prowadzący");
      }
      else if (Settings.Default.programWybranyPrzeznaczenie == "Urządzenia" && Settings.Default.programWybrany == "Produkcja")
      {
        tabelaNaglowek = tabelaNaglowek.Replace("Mechanik_", "Prowadzący");
      }
      else
      {
        tabelaNaglowek = tabelaNaglowek.Replace("Mechanik_", "Mechanik");
      }

      // There is no special case here for the print type. Only the goods table strips the VAT and
      // net parts from the template.
      tabelaMaterialyHTMLBezRabatu.AppendLine(tabelaNaglowek);

      // Unlike the other loops, this zlp_ loop has no per-row catch. Any failure, such as a null
      // cell or a number that cannot be parsed, ends it silently, and later rows are not added.
      try
      {
        foreach (DataGridViewRow dgvPoz in dgvMaterialy.Rows)
        {
          string twNazwa = dgvPoz.Cells["tw_nazwa"].Value.ToString();

          if (twPw1 && dgvPoz.Cells["twp_pole1"].Value.ToString() != "") { twNazwa = twNazwa + "<br>" + Settings.Default.twPole1 + " " + dgvPoz.Cells["twp_pole1"].Value.ToString(); }
          if (twPw2 && dgvPoz.Cells["twp_pole2"].Value.ToString() != "") { twNazwa = twNazwa + "<br>" + Settings.Default.twPole2 + " " + dgvPoz.Cells["twp_pole2"].Value.ToString(); }

          // The two branches differ only in quantity precision. With this setting 1.23456 shows as
          // "1.2346" (n4), otherwise as "1.235" (n3).
          if (Settings.Default.programWspolpraca == "Subiekt NEXO lub Rewizor NEXO")
          {
            tabelaMaterialyHTMLBezRabatu.AppendLine(richTowaryPozycjeBezRabatu.Text.Replace("{l}", (dgvPoz.Index + 1).ToString())
                .Replace("{r}", dgvPoz.Cells["zlp_rodzaj"].Value.ToString())
                .Replace("{symbol}", dgvPoz.Cells["tw_symbol"].Value.ToString())
                .Replace("{mechanik}", dgvPoz.Cells["zlp_mechanik"].Value.ToString())
                .Replace("{nazwa}", twNazwa)
                .Replace("{opisnasz}", dgvPoz.Cells["zlp_opisnasz"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                .Replace("{ilosc}", Convert.ToDecimal(dgvPoz.Cells["zlp_ilosc"].Value.ToString()).ToString("n4") + "<br>" + dgvPoz.Cells["jm"].Value.ToString())
                .Replace("{rab}", Convert.ToDecimal(dgvPoz.Cells["zlp_rabat"].Value.ToString()).ToString("n2"))
                .Replace("{vat}", (Convert.ToDecimal(dgvPoz.Cells["zlp_vat"].Value.ToString()) * 100 - 100).ToString("n0") + "%")
                .Replace("{cenan}", Convert.ToDecimal(dgvPoz.Cells["zlp_cenanettopo"].Value.ToString()).ToString("n2"))
                .Replace("{cenab}", Convert.ToDecimal(dgvPoz.Cells["zlp_cenabruttopo"].Value.ToString()).ToString("n2"))
                .Replace("{wartoscn}", Convert.ToDecimal(dgvPoz.Cells["zlp_wartoscnetto"].Value.ToString()).ToString("n2"))
                .Replace("{wartoscb}", Convert.ToDecimal(dgvPoz.Cells["zlp_wartoscbrutto"].Value.ToString()).ToString("n2")));
          }
          else
          {
            tabelaMaterialyHTMLBezRabatu.AppendLine(richTowaryPozycjeBezRabatu.Text.Replace("{l}", (dgvPoz.Index + 1).ToString())
                .Replace("{r}", dgvPoz.Cells["zlp_rodzaj"].Value.ToString())
                .Replace("{symbol}", dgvPoz.Cells["tw_symbol"].Value.ToString())
                .Replace("{mechanik}", dgvPoz.Cells["zlp_mechanik"].Value.ToString())
                .Replace("{nazwa}", twNazwa)
                .Replace("{opisnasz}", dgvPoz.Cells["zlp_opisnasz"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                .Replace("{ilosc}", Convert.ToDecimal(dgvPoz.Cells["zlp_ilosc"].Value.ToString()).ToString("n3") + "<br>" + dgvPoz.Cells["jm"].Value.ToString())
                .Replace("{rab}", Convert.ToDecimal(dgvPoz.Cells["zlp_rabat"].Value.ToString()).ToString("n2"))
                .Replace("{vat}", (Convert.ToDecimal(dgvPoz.Cells["zlp_vat"].Value.ToString()) * 100 - 100).ToString("n0") + "%")
                .Replace("{cenan}", Convert.ToDecimal(dgvPoz.Cells["zlp_cenanettopo"].Value.ToString()).ToString("n2"))
                .Replace("{cenab}", Convert.ToDecimal(dgvPoz.Cells["zlp_cenabruttopo"].Value.ToString()).ToString("n2"))
                .Replace("{wartoscn}", Convert.ToDecimal(dgvPoz.Cells["zlp_wartoscnetto"].Value.ToString()).ToString("n2"))
                .Replace("{wartoscb}", Convert.ToDecimal(dgvPoz.Cells["zlp_wartoscbrutto"].Value.ToString()).ToString("n2")));
          }
        }
      }
      catch { }

      // This dokp_ loop matches the goods one but without the correction handling. A missing
      // column throws ArgumentException, which ends the loop through the outer catch.
      try
      {
        foreach (DataGridViewRow dgvPoz in dgvMaterialy.Rows)
        {
          try
          {
          string twNazwa = dgvPoz.Cells["tw_nazwa"].Value.ToString();

          if (twPw1 && dgvPoz.Cells["twp_pole1"].Value.ToString() != "") { twNazwa = twNazwa + "<br>" + Settings.Default.twPole1 + " " + dgvPoz.Cells["twp_pole1"].Value.ToString(); }
          if (twPw2 && dgvPoz.Cells["twp_pole2"].Value.ToString() != "") { twNazwa = twNazwa + "<br>" + Settings.Default.twPole2 + " " + dgvPoz.Cells["twp_pole2"].Value.ToString(); }

          tabelaMaterialyHTMLBezRabatu.AppendLine(richTowaryPozycjeBezRabatu.Text.Replace("{l}", (dgvPoz.Index + 1).ToString())
                .Replace("{r}", dgvPoz.Cells["dokp_rodzaj"].Value.ToString())
                .Replace("{symbol}", dgvPoz.Cells["tw_symbol"].Value.ToString())
                .Replace("{mechanik}", "")
                .Replace("{nazwa}", twNazwa)
                .Replace("{opisnasz}", dgvPoz.Cells["dokp_opisnasz"].Value.ToString().Replace("\r\n", "<br>").Replace("\n", "<br>"))
                .Replace("{ilosc}", Convert.ToDecimal(dgvPoz.Cells["dokp_ilosc"].Value.ToString()).ToString("n3") + "<br>" + dgvPoz.Cells["jm"].Value.ToString())
                .Replace("{rab}", Convert.ToDecimal(dgvPoz.Cells["dokp_rabat"].Value.ToString()).ToString("n2"))
                .Replace("{vat}", dgvPoz.Cells["vat_symbol"].Value.ToString())
                .Replace("{cenan}", Convert.ToDecimal(dgvPoz.Cells["dokp_cenanettopo"].Value.ToString()).ToString("n2"))
                .Replace("{cenab}", Convert.ToDecimal(dgvPoz.Cells["dokp_cenabruttopo"].Value.ToString()).ToString("n2"))
                .Replace("{wartoscn}", Convert.ToDecimal(dgvPoz.Cells["dokp_wartoscnetto"].Value.ToString()).ToString("n2"))
                .Replace("{wartoscb}", Convert.ToDecimal(dgvPoz.Cells["dokp_wartoscbrutto"].Value.ToString()).ToString("n2")));
          }
          catch (Exception ex) when (!(ex is ArgumentException)) { MessageBox.Show(ex.Message); }
        }
        // As in the goods table, this cleanup runs only when the dokp_ loop ends normally.
        tabelaMaterialyHTMLBezRabatu = tabelaMaterialyHTMLBezRabatu.Replace("Mechanik_", "").Replace("Serwisant", "").Replace("Prowadzący", "");
      }
      catch { }

      tabelaMaterialyHTMLBezRabatu.AppendLine("</TBODY></TABLE>");

      // With no material rows the header and closing tags are removed as well, so the field ends
      // up empty rather than holding an empty table.
      if (dgvMaterialy.Rows.Count == 0)
      {
        tabelaMaterialyHTMLBezRabatu.Clear();
      }

      // The font face and size are replaced as in the goods table. On a cleared builder this
      // changes nothing.
      tabelaMaterialyHTMLBezRabatu = tabelaMaterialyHTMLBezRabatu.Replace("<FONT face=\"Arial Narrow, sans-serif\">", "<FONT face=\"" + tabelaCzcionka + "\">");
      tabelaMaterialyHTMLBezRabatu = tabelaMaterialyHTMLBezRabatu.Replace("size=2>", "size=" + tabelaSize + ">");

    }

    #endregion
  }
}
