/*
 * Lists the files stored for one card and lets the user add or open them. The list is loaded when
 * the form loads, and again after the add dialog returns OK. The hidden pojf_id column of the
 * selected row is what the open action passes to biblioteka.odczytajPlik. The Otwórz button and a
 * double-click on a data row both lead to that same open action.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Pliki kartoteki idKartoteki rodzaju rodzajKartoteki (np. "towary") z biblioteki nex_wyp_pojazdyFoto:
    /// lista, dodanie (bibliotekaDodaj) i otwarcie pliku (biblioteka.odczytajPlik).
    /// </summary>
    public class bibliotekaPliki : Form
    {
        /// <summary>
        /// Both must be set before the form is shown. They filter the list by pojf_rodzaj and
        /// pojf_idpoj and are passed to bibliotekaDodaj as typKartoteki and idKartoteki.
        /// </summary>
        public string rodzajKartoteki = "";
        public string idKartoteki = "";
        DataGridView dgvPliki;
        Button btDodaj, btOtworz, btZamknij;

        public bibliotekaPliki()
        {
            Text = "Biblioteka plików";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(600, 360);
            BackColor = Color.FromArgb(217, 231, 247);

            dgvPliki = new DataGridView
            {
                Location = new Point(12, 12), Size = new Size(576, 296), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
            };
            AnchorStyles dol = AnchorStyles.Bottom | AnchorStyles.Right;
            btDodaj = new Button { Text = "Dodaj", Location = new Point(302, 320), Size = new Size(90, 28), Anchor = dol };
            btOtworz = new Button { Text = "Otwórz", Location = new Point(400, 320), Size = new Size(90, 28), Anchor = dol };
            btZamknij = new Button { Text = "Zamknij", Location = new Point(498, 320), Size = new Size(90, 28), Anchor = dol, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { dgvPliki, btDodaj, btOtworz, btZamknij });
            CancelButton = btZamknij;

            // The first load runs on Load rather than in the constructor, so field values set
            // after construction are already in place.
            Load += (s, e) => wczytaj();
            btDodaj.Click += btDodaj_Click;
            btOtworz.Click += btOtworz_Click;
            // A RowIndex of -1 means the header row, so a double-click there does not try to open
            // anything.
            dgvPliki.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btOtworz_Click(s, e); };
        }

        private void wczytaj()
        {
            try
            {
                // The column aliases become the grid headers, and rows come oldest first by
                // pojf_dodano. pojf_id keeps its own name so the open action can find it by that
                // name.
                SqlDataAdapter da = new SqlDataAdapter("select pojf_id, pojf_nazwa Nazwa, pojf_plik Plik, pojf_opis Opis, pojf_dodano Dodano from nex_wyp_pojazdyFoto where pojf_rodzaj=@rodzaj and pojf_idpoj=@id order by pojf_dodano", Properties.Settings.Default.connectString);
                // A null field is sent as an empty string, so the parameter always carries a
                // value.
                da.SelectCommand.Parameters.AddWithValue("@rodzaj", rodzajKartoteki ?? "");
                da.SelectCommand.Parameters.AddWithValue("@id", idKartoteki ?? "");
                DataTable dt = new DataTable();
                da.Fill(dt);
                dgvPliki.DataSource = dt;
                // Rebinding the DataSource builds the columns again, so the id column is hidden
                // again on every load.
                dgvPliki.Columns["pojf_id"].Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Biblioteka plików: " + ex.Message);
            }
        }

        private void btDodaj_Click(object sender, EventArgs e)
        {
            bibliotekaDodaj f = new bibliotekaDodaj();
            f.idKartoteki = idKartoteki;
            f.typKartoteki = rodzajKartoteki;
            // Only OK triggers a reload; a cancelled dialog leaves the list as it was.
            if (f.ShowDialog() == DialogResult.OK)
            {
                wczytaj();
            }
        }

        private void btOtworz_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows; then the click does nothing.
            if (dgvPliki.CurrentRow != null)
            {
                new biblioteka().odczytajPlik(dgvPliki.CurrentRow.Cells["pojf_id"].Value.ToString());
            }
        }
    }
}
