/*
 * Builds HTML fragments for a print form and handles a few of its menu actions. The settlement
 * table is read from two SQL queries. One query lists a document's individual payments and the
 * other totals them against the document's gross value; both become one bordered HTML table. QR
 * images are written as PNG files into KatalogQR and embedded by file URI. Every written path is
 * recorded in _plikiQR, and the files stay on disk until UsunPlikiQR deletes them. So UsunPlikiQR
 * should run only after the HTML that points at them has been used.
 */
namespace Program
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;
    using Program.Properties;

    public partial class Drukuj : Form
    {
        // ─── Generuj tabelę realizacji zapłat ───────────────────────────

        private string generujTabeleRozliczen(string identyfikatorDokumentu)
        {
            // Any failure, whether connecting, querying or converting a value, returns an empty
            // string, so the caller gets no table instead of an exception.
            try
            {
                SqlConnection sqlConnection = new SqlConnection();
                sqlConnection.ConnectionString = this.polacz;
                sqlConnection.Open();
                // Later code reads columns by position (3 name, 4 date, 5 number, 7 value), so the
                // SELECT order must stay as is. The number prefix is picked from ro_typ +
                // ro_kierunek: a sum of 101 gives "KP ", a sum of 99 gives "KW ". Date style 120
                // cut to 10 characters yields yyyy-mm-dd.
                SqlCommand sqlCommand = new SqlCommand("", sqlConnection)
                {
                    CommandText = "SELECT ro_zadatek Zadatek,ro_typ2,ro_id,CASE WHEN ro_typnazwa LIKE 'Karta' THEN 'Karta płatnicza' ELSE ro_typnazwa END Nazwa,LEFT(CONVERT(VARCHAR, ro_data, 120), 10) Data,CASE WHEN ro_typ + ro_kierunek = 101 THEN 'KP ' WHEN ro_typ + ro_kierunek = 401 THEN 'KP ' WHEN ro_typ + ro_kierunek = 201 THEN 'BP ' WHEN ro_typ + ro_kierunek = 301 THEN 'KA+ ' WHEN ro_typ + ro_kierunek = 99 THEN 'KW ' WHEN ro_typ + ro_kierunek = 399 THEN 'KW ' WHEN ro_typ + ro_kierunek = 199 THEN 'BW ' WHEN ro_typ + ro_kierunek = 299 THEN 'KA- ' ELSE 'bład' END + ro_nrpelny [Numer],ro_tytulem Tytulem,ro_splata * ro_kierunek Wartość FROM nex_wyp_rozliczenia WHERE ro_dokid = @id AND ro_typ > 0 ORDER BY data,ro_typ,ro_nr"
                };
                // A null identifier is sent as DBNull; "= NULL" matches no rows, so the table then
                // has only its headers.
                sqlCommand.Parameters.AddWithValue("@id", (object)identyfikatorDokumentu ?? DBNull.Value);
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
                DataTable dataTable = new DataTable();
                sqlDataAdapter.Fill(dataTable);
                sqlDataAdapter.Dispose();
                // Unlike the first query, this sum has no ro_typ filter, so it counts every
                // settlement row. The LEFT JOIN keeps a document that has no settlements, giving
                // SUMA 0 and zostalo equal to the gross value. For example, gross 500 with
                // settlements 200 and -50 gives SUMA 150 and zostalo 350.
                SqlCommand sqlCommand2 = new SqlCommand("", sqlConnection)
                {
                    CommandText = "SELECT dok_id,isnull(sum(ro_splata * ro_kierunek), 0) SUMA,isnull((dok_wartoscBrutto - isnull(sum(ro_splata * ro_kierunek), 0)), 0) zostalo FROM nex_wyp_dokumenty LEFT JOIN nex_wyp_rozliczenia ON dok_id = ro_dokid WHERE dok_id = @id GROUP BY dok_id,dok_wartoscBrutto"
                };
                sqlCommand2.Parameters.AddWithValue("@id", (object)identyfikatorDokumentu ?? DBNull.Value);
                SqlDataAdapter sqlDataAdapter2 = new SqlDataAdapter(sqlCommand2);
                DataTable dataTable2 = new DataTable();
                sqlDataAdapter2.Fill(dataTable2);
                sqlDataAdapter2.Dispose();
                // Both result sets are already in memory, so the connection is closed before the
                // string building.
                sqlConnection.Close();
                // Every cell wraps its text in this FONT opening, using the table font setting,
                // and closes it with </FONT>.
                string text = "<FONT color=#000000 size=1 face=\"" + this.tabelaCzcionka + "\">";
                string text2 = "<table borderColor=#666666 width=100% cellSpacing=0 cellPadding=4 style=\"border:0px solid black; border-collapse: collapse;  border-spacing: 0px 0px;\"><thead><tr><td bgColor=#e6e6e6 style=\"BORDER-TOP: 1px solid black; BORDER-RIGHT: 1px solid black; BORDER-BOTTOM: 1px solid black; BORDER-LEFT: 1px solid black\" valign=\"top\" colspan=4><P align=center><B>" + text + "Historia rozliczeń dokumentu</FONT></B></P></</td></tr></thead><tbody>";
                // Only the first column has a left border; the others set it to 0 so that
                // collapsed borders do not double up.
                text2 = text2 + "<tr><td bgColor=#e6e6e6 width=\"25%\" style=\"BORDER-TOP: 1px solid black; BORDER-RIGHT: 1px solid black; BORDER-BOTTOM: 1px solid black; BORDER-LEFT: 1px solid black\" valign=\"top\"><P align=center><B>" + text + "Data wpłaty</FONT></B></P></td><td bgColor=#e6e6e6 width=\"25%\" style=\"BORDER-TOP: 1px solid black; BORDER-RIGHT: 1px solid black; BORDER-BOTTOM: 1px solid black; BORDER-LEFT: 0px solid black\" valign=\"top\"><P align=center><B>" + text + "Typ płatności</FONT></B></P></td><td bgColor=#e6e6e6 width=\"25%\" style=\"BORDER-TOP: 1px solid black; BORDER-RIGHT: 1px solid black; BORDER-BOTTOM: 1px solid black; BORDER-LEFT: 0px solid black\" valign=\"top\"><P align=center><B>" + text + "Numer</FONT></B></P></td><td bgColor=#e6e6e6 width=\"25%\" style=\"BORDER-TOP: 1px solid black; BORDER-RIGHT: 1px solid black; BORDER-BOTTOM: 1px solid black; BORDER-LEFT: 0px solid black\" valign=\"top\"><P align=center><B>" + text + "Wartość</FONT></B></P></td></tr>";
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    text2 = text2 + "<tr><td style=\"BORDER-TOP: 0px solid black; BORDER-RIGHT: 1px solid black; BORDER-BOTTOM: 1px solid black; BORDER-LEFT: 1px solid black\" valign=\"top\"><P align=center>" + text + dataTable.Rows[i][4].ToString() + "</FONT></P></td><td style=\"BORDER-TOP: 0px solid black; BORDER-RIGHT: 1px solid black; BORDER-BOTTOM: 1px solid black; BORDER-LEFT: 0px solid black\" valign=\"top\"><P align=center>" + text + dataTable.Rows[i][3].ToString() + "</FONT></P></td><td style=\"BORDER-TOP: 0px solid black; BORDER-RIGHT: 1px solid black; BORDER-BOTTOM: 1px solid black; BORDER-LEFT: 0px solid black\" valign=\"top\"><P align=center>" + text + dataTable.Rows[i][5].ToString() + "</FONT></P></td><td style=\"BORDER-TOP: 0px solid black; BORDER-RIGHT: 1px solid black; BORDER-BOTTOM: 1px solid black; BORDER-LEFT: 0px solid black\" valign=\"top\"><P align=center>" + text + Convert.ToDouble(dataTable.Rows[i][7].ToString()).ToString("N2") + "</FONT></P></td></tr>";
                }
                // The summary row appears only when the document itself was found.
                if (dataTable2.Rows.Count > 0)
                {
                    text2 = text2 + "<tr><td style=\"BORDER-TOP: 0px solid black; BORDER-RIGHT: white 0px solid; BORDER-BOTTOM: 1px solid black; BORDER-LEFT: 1px solid black\" valign=\"top\"><P align=left>" + text + "Zapłacono:</FONT></P></td><td style=\"BORDER-TOP: 0px solid black; BORDER-RIGHT: 1px solid black; BORDER-BOTTOM: 1px solid black; BORDER-LEFT: white 0px solid\" valign=\"top\"><P align=right>" + text + Convert.ToDouble(dataTable2.Rows[0][1].ToString()).ToString("N2") + "</FONT></P></td><td style=\"BORDER-TOP: 0px solid black; BORDER-RIGHT: white 0px solid; BORDER-BOTTOM: 1px solid black; BORDER-LEFT: white 0px solid\" valign=\"top\"><P align=left>" + text + "Pozostało do zapłaty:</FONT></P></td><td style=\"BORDER-TOP: 0px solid black; BORDER-RIGHT: 1px solid black; BORDER-BOTTOM: 1px solid black; BORDER-LEFT: white 0px solid\" valign=\"top\"><P align=right>" + text + Convert.ToDouble(dataTable2.Rows[0][2].ToString()).ToString("N2") + "</FONT></P></td></tr>";
                }
                text2 += "</tbody></table>";
                return text2;
            }
            catch
            {
                return "";
            }
        }

        // ─── Menu trybu poczty: domyślny / uproszczony / MS Office Outlook ───

        private void trybDomyślnyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Values 1, 2 and 3 stand for the default, simplified and Outlook modes chosen in
            // these three handlers. Save keeps the choice for later runs.
            Settings.Default.trybPocztyDoPDF = 1;
            Settings.Default.Save();
        }

        private void trybUproszczonyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.Default.trybPocztyDoPDF = 2;
            Settings.Default.Save();
        }

        private void microsoftOfficeOutlookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.Default.trybPocztyDoPDF = 3;
            Settings.Default.Save();
        }

        /// <summary>Zapisuje QR jako PNG i zwraca file:// URI do osadzenia w HTML.</summary>
        private string ZapiszQR(byte[] dane, string nazwa)
        {
            if (!Directory.Exists(KatalogQR)) Directory.CreateDirectory(KatalogQR);
            string sciezka = Path.Combine(KatalogQR, nazwa + ".png");
            // An existing file is deleted so the new image replaces it. If the delete fails, a
            // tick-count suffix gives a fresh name, leaving the old file in place.
            if (File.Exists(sciezka))
            {
                // Plik może być zablokowany – w razie wyjątku użyj unikalnej nazwy pliku.
                try { File.Delete(sciezka); }
                catch (IOException) { sciezka = Path.Combine(KatalogQR, nazwa + "_" + DateTime.Now.Ticks + ".png"); }
                catch (UnauthorizedAccessException) { sciezka = Path.Combine(KatalogQR, nazwa + "_" + DateTime.Now.Ticks + ".png"); }
            }
            File.WriteAllBytes(sciezka, dane);
            // The path is recorded for UsunPlikiQR; the Contains check avoids listing the same
            // name twice when it is reused.
            if (!_plikiQR.Contains(sciezka)) _plikiQR.Add(sciezka);
            return new Uri(sciezka).AbsoluteUri;
        }

        /// <summary>
        /// Zwraca HTML linku z adresem podzielonym na <paramref name="czesci"/> części
        /// oddzielonych &lt;br&gt; (zapobiega zbyt szerokiej linii w HTML).
        /// </summary>
        private static string LinkHtml(string url, int czesci)
        {
            // Integer division sets the part length, and the last part takes the remainder: 23
            // characters in 3 parts gives 7, 7 and 9. If czesci exceeds the length, the earlier
            // parts are empty and the last holds the whole URL.
            int dlugoscCzesci = url.Length / czesci;
            StringBuilder wrapped = new StringBuilder();
            for (int i = 0; i < czesci; i++)
            {
                string czesc = (i < czesci - 1)
                    ? url.Substring(i * dlugoscCzesci, dlugoscCzesci)
                    : url.Substring(i * dlugoscCzesci);
                if (i > 0) wrapped.Append("<br>");
                wrapped.Append(WebUtility.HtmlEncode(czesc));
            }
            // The href encodes the full URL, while each visible part is encoded separately so that
            // the inserted <br> tags stay markup.
            return "<font face=Calibri size=1><a href=\"" + WebUtility.HtmlEncode(url) + "\">" + wrapped + "</a></font>";
        }

        private static string ImgHtml(string src)
        {
            // The src is inserted as given, which suits the already escaped URI from ZapiszQR. A
            // width of 50% with automatic height keeps the image's aspect ratio.
            return "<img src=\"" + src + "\" style=\"width: 50%; height: auto;\" />";
        }

        /// <summary>Usuwa wszystkie tymczasowe pliki QR.</summary>
        private void UsunPlikiQR()
        {
            foreach (string sc in _plikiQR)
            {
                // Errors are ignored so that one locked file does not stop the others from being
                // deleted.
                try { if (File.Exists(sc)) File.Delete(sc); }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
            // The list is cleared even when some deletions failed, so those files are no longer
            // tracked.
            _plikiQR.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            // This is the standard form pattern: designer components are released only on an
            // explicit dispose, before the base class cleans up.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
