/*
 * Loads the lines of one service order from SQL Server into a read-only grid and shows a gross
 * total under it. The caller sets idZlecenia before showing the form. The Load handler then runs a
 * parameterized query, binds the table, formats the number columns and sums the values. Any
 * failure goes to a message box.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Product card of a service order: the products and services of order idZlecenia, with their quantities,
    /// prices and values.
    /// </summary>
    public class zlecenieBB : Form
    {
        /// <summary>
        /// Read only once, in the Load handler, so it must be set before the form is shown.
        /// </summary>
        public string idZlecenia = "0";
        private DataGridView dgvPozycje;
        private Label laRazem;

        public zlecenieBB()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.dgvPozycje = new System.Windows.Forms.DataGridView();
            this.laRazem = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPozycje)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPozycje
            // 
            this.dgvPozycje.AllowUserToAddRows = false;
            this.dgvPozycje.AllowUserToDeleteRows = false;
            this.dgvPozycje.ReadOnly = true;
            this.dgvPozycje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPozycje.Name = "dgvPozycje";
            this.dgvPozycje.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPozycje.TabIndex = 0;
            // 
            // laRazem
            // 
            this.laRazem.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.laRazem.Name = "laRazem";
            this.laRazem.Size = new System.Drawing.Size(800, 24);
            this.laRazem.TabIndex = 1;
            this.laRazem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // zlecenieBB
            // 
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.dgvPozycje);
            this.Controls.Add(this.laRazem);
            this.Name = "zlecenieBB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Karta produktów zlecenia";
            this.Load += new System.EventHandler(this.zlecenieBB_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPozycje)).EndInit();
            this.ResumeLayout(false);
        }

        private void zlecenieBB_Load(object sender, EventArgs e)
        {
            try
            {
                SqlConnection polaczenie = new SqlConnection(Properties.Settings.Default.connectString);
                // Lines of kind 'J' take their symbol and name from the order line itself. The
                // goods table is left-joined, so lines without a product still appear.
                SqlDataAdapter adapter = new SqlDataAdapter(
                    "select zl_nrpelny Zlecenie, zlp_lp Lp, case when zlp_rodzaj = 'J' then 'Usługa jednorazowa' else tw_Symbol end Symbol, " +
                    "case when zlp_rodzaj = 'J' then zlp_nazwa else tw_Nazwa end Nazwa, zlp_ilosc Ilość, zlp_cenaBruttoPo [Cena brutto], zlp_wartoscBrutto [Wartość brutto] " +
                    "from nex_wyp_SerZleceniaPozycje inner join nex_wyp_SerZlecenia on zl_id = zlp_zlid left join nex_wyp__towary on tw_Id = zlp_twid " +
                    "where zlp_zlid = @idZlecenia order by zlp_lp", polaczenie);
                adapter.SelectCommand.Parameters.AddWithValue("@idZlecenia", idZlecenia);
                DataTable pozycje = new DataTable();
                adapter.Fill(pozycje);
                dgvPozycje.DataSource = pozycje;
                // These names must match the query's aliases. Otherwise the indexer yields null,
                // and the resulting exception ends in the message box.
                dgvPozycje.Columns["Ilość"].DefaultCellStyle.Format = "n3";
                dgvPozycje.Columns["Cena brutto"].DefaultCellStyle.Format = "n2";
                dgvPozycje.Columns["Wartość brutto"].DefaultCellStyle.Format = "n2";
                decimal razem = 0;
                foreach (DataRow r in pozycje.Rows)
                {
                    // Null values are skipped, so lines worth 10.00, null and 5.50 give 15.50.
                    if (r["Wartość brutto"] != DBNull.Value)
                    {
                        razem += Convert.ToDecimal(r["Wartość brutto"]);
                    }
                }
                // With no rows the title keeps its fixed text.
                if (pozycje.Rows.Count > 0)
                {
                    Text += " " + pozycje.Rows[0]["Zlecenie"];
                }
                laRazem.Text = "Pozycji: " + pozycje.Rows.Count + "    Razem brutto: " + razem.ToString("n2");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Karta produktów");
            }
        }
    }
}
