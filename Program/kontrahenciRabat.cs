/*
 * Edits a contractor's discounts and individual net prices in a bound grid, one row per product or
 * for all products at once. Load fills a product lookup for the combo column, loads the
 * contractor's rows into rabaty and binds the grid to it. Save flushes the pending edit, deletes
 * every stored row of the contractor and inserts each remaining table row that has a discount or a
 * price. khid must be set before the form is shown, because both Load and Save read it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Rabaty i ceny indywidualne kontrahenta (nex_wyp__kontrahenciRabat): wiersz to towar (khr_twid, 0 = wszystkie
    /// towary i usługi), rabat w procentach i cena netto (0 = bez ceny indywidualnej). Otwiera je klientAdd (btRabat)
    /// z khid; Zapisz zastępuje wiersze kontrahenta tymi z tabeli (wiersz bez rabatu i bez ceny jest pomijany).
    /// </summary>
    public class kontrahenciRabat : Form
    {
        public string khid = "0";

        string polacz = Properties.Settings.Default.connectString;
        DataGridView dgvRabaty;
        DataTable rabaty;
        Button btZapisz, btZamknij;

        public kontrahenciRabat()
        {
            Text = "Rabaty i ceny indywidualne";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 380);
            MinimumSize = new Size(480, 300);
            BackColor = Color.FromArgb(217, 231, 247);

            dgvRabaty = new DataGridView { Location = new Point(12, 12), Size = new Size(616, 314), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, AutoGenerateColumns = false, BackgroundColor = Color.White, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            btZapisz = new Button { Text = "Zapisz", Location = new Point(442, 336), Size = new Size(90, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btZamknij = new Button { Text = "Zamknij", Location = new Point(538, 336), Size = new Size(90, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { dgvRabaty, btZapisz, btZamknij });
            CancelButton = btZamknij;

            btZapisz.Click += btZapisz_Click;
            // Handling DataError with ThrowException false stops the grid from raising an
            // exception when a typed value can't be parsed into a decimal column or a khr_twid has
            // no matching combo item.
            dgvRabaty.DataError += (s, e) => { e.ThrowException = false; };
            Load += kontrahenciRabat_Load;
        }

        private void kontrahenciRabat_Load(object sender, EventArgs e)
        {
            try
            {
                // The first branch adds the id 0 entry shown as "all goods and services" to the
                // combo's list; ordering is by display text, so that entry sorts by name among the
                // products.
                SqlDataAdapter daTowary = new SqlDataAdapter("select cast(0 as numeric(18,0)) id, 'Wszystkie towary i usługi' nazwa " +
                    "union all select tw_id, isnull(tw_symbol,'')+' '+isnull(tw_nazwa,'') from nex_wyp__towary order by nazwa", polacz);
                DataTable towary = new DataTable();
                daTowary.Fill(towary);

                SqlDataAdapter da = new SqlDataAdapter("select khr_twid, khr_rabat, khr_cenaNetto from nex_wyp__kontrahenciRabat where khr_khid=@khid order by khr_id", polacz);
                da.SelectCommand.Parameters.AddWithValue("@khid", khid);
                rabaty = new DataTable();
                da.Fill(rabaty);
                // New grid rows start as product 0 with discount 0 and price 0; a new row saved
                // unchanged is then skipped by the zero test in Save.
                rabaty.Columns["khr_twid"].DefaultValue = 0m;
                rabaty.Columns["khr_rabat"].DefaultValue = 0m;
                rabaty.Columns["khr_cenaNetto"].DefaultValue = 0m;

                dgvRabaty.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = "Towar / usługa", DataPropertyName = "khr_twid", DataSource = towary, ValueMember = "id", DisplayMember = "nazwa", FillWeight = 300 });
                dgvRabaty.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Rabat %", DataPropertyName = "khr_rabat", DefaultCellStyle = { Format = "n2", Alignment = DataGridViewContentAlignment.MiddleRight } });
                dgvRabaty.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Cena netto", DataPropertyName = "khr_cenaNetto", DefaultCellStyle = { Format = "n2", Alignment = DataGridViewContentAlignment.MiddleRight } });
                dgvRabaty.DataSource = rabaty;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            // EndEdit and then EndCurrentEdit push the cell still being edited and the current row
            // into rabaty; without both, the last typed value would be missing from the loop
            // below.
            dgvRabaty.EndEdit();
            BindingContext[rabaty].EndCurrentEdit();
            SqlConnection conn = new SqlConnection(polacz);
            try
            {
                conn.Open();
                // All stored rows of the contractor are removed first, so after Save the stored
                // rows are exactly the kept rows of the table.
                SqlCommand usun = new SqlCommand("delete from nex_wyp__kontrahenciRabat where khr_khid=@khid", conn);
                usun.Parameters.AddWithValue("@khid", khid);
                usun.ExecuteNonQuery();
                foreach (DataRow r in rabaty.Rows)
                {
                    // Rows deleted in the grid stay in Rows in the Deleted state and their fields
                    // can't be read, so they are skipped.
                    if (r.RowState == DataRowState.Deleted) continue;
                    object rabat = r["khr_rabat"] == DBNull.Value ? 0m : r["khr_rabat"];
                    object cena = r["khr_cenaNetto"] == DBNull.Value ? 0m : r["khr_cenaNetto"];
                    // For example, discount 5 with price 0 is kept, while discount 0 with price 0
                    // (also an empty cell, read as 0 above) is dropped.
                    if (Convert.ToDecimal(rabat) == 0 && Convert.ToDecimal(cena) == 0) continue;
                    // Each insert takes max(khr_id)+1 when it runs and sees the rows inserted
                    // before it on this connection, so with a max of 41 the rows get 42, 43 and so
                    // on.
                    SqlCommand dodaj = new SqlCommand("insert into nex_wyp__kontrahenciRabat (khr_id, khr_khid, khr_twid, khr_rabat, khr_cenaNetto) " +
                        "values ((select isnull(max(khr_id),0)+1 from nex_wyp__kontrahenciRabat), @khid, @twid, @rabat, @cena)", conn);
                    dodaj.Parameters.AddWithValue("@khid", khid);
                    dodaj.Parameters.AddWithValue("@twid", r["khr_twid"] == DBNull.Value ? 0m : r["khr_twid"]);
                    dodaj.Parameters.AddWithValue("@rabat", rabat);
                    dodaj.Parameters.AddWithValue("@cena", cena);
                    dodaj.ExecuteNonQuery();
                }
                conn.Close();
                rabaty.AcceptChanges();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On error the form stays open with its edits, so the user can change them and
                // save again.
                conn.Close();
                MessageBox.Show(ex.Message);
            }
        }
    }
}
