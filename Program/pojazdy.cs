/*
 * Edits a contractor's vehicles, or devices when the configured purpose is "Urządzenia", in a grid
 * bound to tabela. Load builds the adapter's select, insert, update and delete commands from the
 * pola list, fills tabela and labels the columns. Save flushes pending edits, drops new rows left
 * completely blank and lets da.Update write each changed row. Closing stores the window size in
 * the OknoPojazdy setting.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Pojazdy (w trybie "Urządzenia" urządzenia) kontrahenta kh_id z nex_wyp_pojazdy: lista do dopisania,
    /// poprawienia i usunięcia wierszy, Zapisz zapisuje zmiany. Otwiera je klientAdd (btPojazdy) z tryb "pojazdy",
    /// rozmiarem z ustawienia OknoPojazdy, który okno zapamiętuje przy zamknięciu.
    /// </summary>
    public class pojazdy : Form
    {
        public string tryb = "pojazdy";
        /// <summary>
        /// Contractor id; Load uses it as the select filter and as the owner of every inserted row.
        /// </summary>
        public string kh_id = "0";

        string polacz = Properties.Settings.Default.connectString;
        DataGridView dgvPojazdy;
        DataTable tabela;
        SqlDataAdapter da;
        /// <summary>
        /// These columns make up the insert and update lists and the blank-row test; a column added
        /// here must also be in the select in Load. Each one is sent as NVarChar of up to 4000
        /// characters.
        /// </summary>
        string[] pola = { "poj_nrrej", "poj_vin", "poj_marka", "poj_model", "poj_rodzaj", "poj_dtprodukcja", "poj_paliwo", "poj_pojemnosc", "poj_moc", "poj_opis" };
        Button btZapisz, btZamknij;

        public pojazdy()
        {
            Text = "Pojazdy kontrahenta";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(860, 520);
            MinimumSize = new Size(500, 300);
            BackColor = Color.FromArgb(217, 231, 247);

            dgvPojazdy = new DataGridView { Location = new Point(12, 12), Size = new Size(836, 454), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, BackgroundColor = Color.White, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            btZapisz = new Button { Text = "Zapisz", Location = new Point(662, 478), Size = new Size(90, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btZamknij = new Button { Text = "Zamknij", Location = new Point(758, 478), Size = new Size(90, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { dgvPojazdy, btZapisz, btZamknij });
            CancelButton = btZamknij;

            btZapisz.Click += btZapisz_Click;
            dgvPojazdy.DataError += (s, e) => { e.ThrowException = false; };
            Load += pojazdy_Load;
            FormClosing += pojazdy_FormClosing;
        }

        private void pojazdy_Load(object sender, EventArgs e)
        {
            // The mode comes from the purpose setting; it sets the title and two column headers.
            bool urzadzenia = Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia";
            if (urzadzenia)
            {
                Text = "Urządzenia kontrahenta";
            }
            try
            {
                // The connection is not opened here: Fill and Update open it and close it again
                // when it starts closed.
                SqlConnection conn = new SqlConnection(polacz);
                da = new SqlDataAdapter("select poj_id, poj_nrrej, poj_vin, poj_marka, poj_model, poj_rodzaj, poj_dtprodukcja, poj_paliwo, poj_pojemnosc, poj_moc, poj_opis " +
                    "from nex_wyp_pojazdy where poj_khid=@khid order by poj_nrrej", conn);
                da.SelectCommand.Parameters.AddWithValue("@khid", kh_id);

                // The new id is max(poj_id)+1, computed for each inserted row when it runs. With
                // the leading "@", the join gives "@poj_nrrej, @poj_vin, …" to match the column
                // list.
                da.InsertCommand = new SqlCommand("insert into nex_wyp_pojazdy (poj_id, poj_khid, " + string.Join(", ", pola) + ") " +
                    "values ((select isnull(max(poj_id),0)+1 from nex_wyp_pojazdy), @khid, @" + string.Join(", @", pola) + ")", conn);
                // @khid holds a fixed value and is not mapped to a column, so every new row
                // belongs to kh_id.
                da.InsertCommand.Parameters.AddWithValue("@khid", kh_id);
                da.UpdateCommand = new SqlCommand("update nex_wyp_pojazdy set " + string.Join(", ", Array.ConvertAll(pola, p => p + "=@" + p)) + " where poj_id=@poj_id", conn);
                da.DeleteCommand = new SqlCommand("delete from nex_wyp_pojazdy where poj_id=@poj_id", conn);
                foreach (string p in pola)
                {
                    da.InsertCommand.Parameters.Add("@" + p, SqlDbType.NVarChar, 4000, p);
                    da.UpdateCommand.Parameters.Add("@" + p, SqlDbType.NVarChar, 4000, p);
                }
                // poj_id is mapped from the row, so update and delete find the record by the id
                // loaded in Fill.
                da.UpdateCommand.Parameters.Add("@poj_id", SqlDbType.Decimal, 0, "poj_id");
                da.DeleteCommand.Parameters.Add("@poj_id", SqlDbType.Decimal, 0, "poj_id");

                tabela = new DataTable();
                da.Fill(tabela);
                dgvPojazdy.DataSource = tabela;

                // poj_id is hidden but stays in tabela because update and delete need it.
                dgvPojazdy.Columns["poj_id"].Visible = false;
                dgvPojazdy.Columns["poj_nrrej"].HeaderText = urzadzenia ? "Nr seryjny" : "Nr rej.";
                dgvPojazdy.Columns["poj_vin"].HeaderText = urzadzenia ? "Symbol" : "VIN";
                dgvPojazdy.Columns["poj_marka"].HeaderText = "Marka";
                dgvPojazdy.Columns["poj_model"].HeaderText = "Model";
                dgvPojazdy.Columns["poj_rodzaj"].HeaderText = "Rodzaj";
                dgvPojazdy.Columns["poj_dtprodukcja"].HeaderText = "Rok prod.";
                dgvPojazdy.Columns["poj_paliwo"].HeaderText = "Paliwo";
                dgvPojazdy.Columns["poj_pojemnosc"].HeaderText = "Pojemność";
                dgvPojazdy.Columns["poj_moc"].HeaderText = "Moc";
                dgvPojazdy.Columns["poj_opis"].HeaderText = "Opis";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            try
            {
                dgvPojazdy.EndEdit();
                BindingContext[tabela].EndCurrentEdit();
                // Select returns a separate array of the Added rows, so removing rows from tabela
                // during the loop is allowed. A new row where every field is empty or whitespace
                // is removed, so it is not inserted.
                foreach (DataRow r in tabela.Select("", "", DataViewRowState.Added))
                {
                    if (Array.TrueForAll(pola, p => r[p].ToString().Trim() == "")) tabela.Rows.Remove(r);
                }
                // Update runs the insert, update or delete command for each row based on its
                // RowState.
                da.Update(tabela);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On error the form stays open with its edits, so the user can save again.
                MessageBox.Show("Błąd zapisu: " + ex.Message);
            }
        }

        private void pojazdy_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The size is saved however the form closes, including on Cancel.
            Properties.Settings.Default.OknoPojazdy = Size;
            Properties.Settings.Default.Save();
        }
    }
}
