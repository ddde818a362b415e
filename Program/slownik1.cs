/*
 * Edits the contact persons of one counterparty in a grid and writes the changes back to
 * nex_wyp__kontrahenciPracownicy in a single save. The caller sets typSlownik and idGlowny before
 * showing the form. The Load handler checks typSlownik, builds a SqlDataAdapter with select,
 * insert, update and delete commands, and fills tabela, which the grid is bound to. The grid
 * changes rows of tabela only in memory. The Zapisz handler commits pending edits, drops blank new
 * rows and lets the same adapter apply the added, changed and deleted rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Słownik podrzędny jednej kartoteki. typSlownik "Pracownicy kontrahenta": osoby kontrahenta idGlowny
    /// z nex_wyp__kontrahenciPracownicy (ich nazwiska czyta zlecenie jako "odebrał"), do dopisania, poprawienia
    /// i usunięcia; Zapisz zapisuje zmiany. laOpis to opis nad tabelą, który ustawia klientAdd.
    /// </summary>
    public class slownik1 : Form
    {
        /// <summary>
        /// Read in the Load handler, which also uses it as the window title; any value other than
        /// "Pracownicy kontrahenta" shows a message and leaves the grid empty.
        /// </summary>
        public string typSlownik = "";
        /// <summary>
        /// Counterparty id that filters the select and is written as khp_khId on every inserted
        /// row; it is passed to SQL as a parameter value.
        /// </summary>
        public string idGlowny = "0";
        public Label laOpis;

        string polacz = Properties.Settings.Default.connectString;
        DataGridView dgvSlownik;
        DataTable tabela;
        SqlDataAdapter da;
        /// <summary>
        /// Editable columns, in the order used to build the insert column list, its parameter names
        /// and the update set list; khp_id is left out, so update never writes it.
        /// </summary>
        string[] pola = { "khp_nazwisko", "khp_telefon", "khp_email", "khp_dowod", "khp_pesel", "khp_uprawnienia", "khp_adres" };
        Button btZapisz, btZamknij;

        public slownik1()
        {
            Text = "Słownik";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(760, 440);
            MinimumSize = new Size(500, 300);
            BackColor = Color.FromArgb(217, 231, 247);

            laOpis = new Label { Location = new Point(12, 8), Size = new Size(736, 36), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            dgvSlownik = new DataGridView { Location = new Point(12, 48), Size = new Size(736, 338), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, BackgroundColor = Color.White, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            btZapisz = new Button { Text = "Zapisz", Location = new Point(562, 398), Size = new Size(90, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btZamknij = new Button { Text = "Zamknij", Location = new Point(658, 398), Size = new Size(90, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { laOpis, dgvSlownik, btZapisz, btZamknij });
            CancelButton = btZamknij;

            btZapisz.Click += btZapisz_Click;
            // Suppresses grid conversion and formatting errors instead of raising them, so a bad
            // cell value does not throw out of the grid.
            dgvSlownik.DataError += (s, e) => { e.ThrowException = false; };
            Load += slownik1_Load;
        }

        private void slownik1_Load(object sender, EventArgs e)
        {
            Text = typSlownik;
            // On this branch tabela stays null, which makes Zapisz simply close the form.
            if (typSlownik != "Pracownicy kontrahenta")
            {
                MessageBox.Show("Nieznany słownik: " + typSlownik);
                return;
            }
            try
            {
                SqlConnection conn = new SqlConnection(polacz);
                da = new SqlDataAdapter("select khp_id, khp_nazwisko, khp_telefon, khp_email, khp_dowod, khp_pesel, khp_uprawnienia, khp_adres " +
                    "from nex_wyp__kontrahenciPracownicy where khp_khId=@id order by khp_nazwisko", conn);
                da.SelectCommand.Parameters.AddWithValue("@id", idGlowny);

                // The new id is computed inside the insert itself. With a highest khp_id of 41 the
                // row gets 42; on an empty table isnull gives 0, so the first row gets 1. Update
                // runs one insert per added row, so two new rows get 42 and 43.
                da.InsertCommand = new SqlCommand("insert into nex_wyp__kontrahenciPracownicy (khp_id, khp_khId, " + string.Join(", ", pola) + ") " +
                    "values ((select isnull(max(khp_id),0)+1 from nex_wyp__kontrahenciPracownicy), @id, @" + string.Join(", @", pola) + ")", conn);
                da.InsertCommand.Parameters.AddWithValue("@id", idGlowny);
                da.UpdateCommand = new SqlCommand("update nex_wyp__kontrahenciPracownicy set " + string.Join(", ", Array.ConvertAll(pola, p => p + "=@" + p)) + " where khp_id=@khp_id", conn);
                da.DeleteCommand = new SqlCommand("delete from nex_wyp__kontrahenciPracownicy where khp_id=@khp_id", conn);
                foreach (string p in pola)
                {
                    // Each parameter takes its value from the same-named column of the row being
                    // saved, sent as text of up to 4000 characters.
                    da.InsertCommand.Parameters.Add("@" + p, SqlDbType.NVarChar, 4000, p);
                    da.UpdateCommand.Parameters.Add("@" + p, SqlDbType.NVarChar, 4000, p);
                }
                // Update and delete find the database row by the khp_id loaded by the select, so
                // rows are matched by that key alone.
                da.UpdateCommand.Parameters.Add("@khp_id", SqlDbType.Int, 0, "khp_id");
                da.DeleteCommand.Parameters.Add("@khp_id", SqlDbType.Int, 0, "khp_id");

                tabela = new DataTable();
                da.Fill(tabela);
                dgvSlownik.DataSource = tabela;

                // The column names come from the select list; the key column is hidden so it
                // cannot be edited in the grid.
                dgvSlownik.Columns["khp_id"].Visible = false;
                dgvSlownik.Columns["khp_nazwisko"].HeaderText = "Nazwisko i imię";
                dgvSlownik.Columns["khp_telefon"].HeaderText = "Telefon";
                dgvSlownik.Columns["khp_email"].HeaderText = "E-mail";
                dgvSlownik.Columns["khp_dowod"].HeaderText = "Dowód";
                dgvSlownik.Columns["khp_pesel"].HeaderText = "PESEL";
                dgvSlownik.Columns["khp_uprawnienia"].HeaderText = "Uprawnienia";
                dgvSlownik.Columns["khp_adres"].HeaderText = "Adres";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            // Nothing was loaded, so there is nothing to save.
            if (tabela == null)
            {
                Close();
                return;
            }
            try
            {
                // Both commits are needed before the table is read. The first pushes the cell
                // being edited into its row; the second ends the pending edit of the current row,
                // so its values and Added state are final.
                dgvSlownik.EndEdit();
                BindingContext[tabela].EndCurrentEdit();
                // Select returns an array, so rows can be removed from the table while this loop
                // runs.
                foreach (DataRow r in tabela.Select("", "", DataViewRowState.Added))
                {
                    // A new row whose editable fields are all empty or spaces is dropped and never
                    // inserted; DBNull gives an empty string here, so untouched cells count as
                    // blank.
                    if (Array.TrueForAll(pola, p => r[p].ToString().Trim() == "")) tabela.Rows.Remove(r);
                }
                // On failure the message is shown, the form stays open and the edits remain in the
                // grid.
                da.Update(tabela);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd zapisu: " + ex.Message);
            }
        }
    }
}
