using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Saves the visible columns of a grid to a CSV file chosen by the user (semicolon separated, UTF-8 with BOM, as
    /// spreadsheets in Polish settings open it).
    /// </summary>
    class csvExport
    {
        public DataGridView dgv;

        public void exportCsv()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Plik CSV (*.csv)|*.csv";
            sfd.FileName = "tabela.csv";
            if (sfd.ShowDialog() != DialogResult.OK) return;

            try
            {
                StringBuilder sb = new StringBuilder();
                string separator = "";
                foreach (DataGridViewColumn kolumna in dgv.Columns)
                {
                    if (kolumna.Visible == false) continue;
                    sb.Append(separator + pole(kolumna.HeaderText));
                    separator = ";";
                }
                sb.AppendLine();

                foreach (DataGridViewRow wiersz in dgv.Rows)
                {
                    if (wiersz.IsNewRow) continue;
                    separator = "";
                    foreach (DataGridViewColumn kolumna in dgv.Columns)
                    {
                        if (kolumna.Visible == false) continue;
                        object wartosc = wiersz.Cells[kolumna.Index].FormattedValue;
                        sb.Append(separator + pole(wartosc == null ? "" : wartosc.ToString()));
                        separator = ";";
                    }
                    sb.AppendLine();
                }

                File.WriteAllText(sfd.FileName, sb.ToString(), new UTF8Encoding(true));
                MessageBox.Show("Zapisano plik: " + sfd.FileName, "Eksport CSV", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd zapisu pliku CSV: " + ex.Message);
            }
        }

        // A field with the separator, a quote or a line break is put in quotes, with quotes doubled.
        private static string pole(string tekst)
        {
            if (tekst.Contains(";") || tekst.Contains("\"") || tekst.Contains("\r") || tekst.Contains("\n"))
            {
                return "\"" + tekst.Replace("\"", "\"\"") + "\"";
            }
            return tekst;
        }
    }
}
