/*
 * Lists the print templates assigned to a contractor and lets the user add, remove or print one.
 * Load fills the template combo and then calls odswiez, which rebuilds the grid; Add and Remove
 * write to the database and call odswiez again to refresh the list. When trybWyswietlenia is
 * "RODO", both the combo and the list only include templates whose type matches 'Rodo - %', and
 * the title changes. khId and trybWyswietlenia must be set before Show, because Load reads them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Wydruki (wzorce indywidualne) kontrahenta z nex_wyp__KantrahenciWydruki; w trybie "RODO" tylko zgody
    /// (wzorce rodzaju 'Rodo - %') z datą ważności khw_wygasa, którą czyta classZlecenieEdytuj.rodoKomunikat.
    /// Otwierają je klientAdd (btWydruki, btRodo) i kliknięcie powiadomienia RODO.
    /// </summary>
    public class kontrahenciWydruki : Form
    {
        public string khId = "0";
        /// <summary>
        /// Only the value "RODO" changes behaviour; any other value gives the normal mode.
        /// </summary>
        public string trybWyswietlenia = "";

        string polacz = Properties.Settings.Default.connectString;
        DataGridView dgvWydruki;
        ComboBox cbWzorzec;
        DateTimePicker dtWygasa;
        Button btDodaj, btUsun, btDrukuj, btZamknij;

        public kontrahenciWydruki()
        {
            Text = "Wydruki kontrahenta";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 380);
            MinimumSize = new Size(560, 300);
            BackColor = Color.FromArgb(217, 231, 247);

            dgvWydruki = new DataGridView { Location = new Point(12, 12), Size = new Size(616, 270), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, BackgroundColor = Color.White };
            cbWzorzec = new ComboBox { Location = new Point(80, 292), Width = 300, DropDownStyle = ComboBoxStyle.DropDownList, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            // The default expiry date is one year from today; the user can change it before
            // clicking Add.
            dtWygasa = new DateTimePicker { Location = new Point(450, 292), Width = 110, Format = DateTimePickerFormat.Short, Value = DateTime.Today.AddYears(1), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btDodaj = new Button { Text = "Dodaj", Location = new Point(12, 336), Size = new Size(90, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btUsun = new Button { Text = "Usuń", Location = new Point(108, 336), Size = new Size(90, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btDrukuj = new Button { Text = "Drukuj", Location = new Point(204, 336), Size = new Size(90, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btZamknij = new Button { Text = "Zamknij", Location = new Point(538, 336), Size = new Size(90, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            Controls.Add(dgvWydruki);
            Controls.Add(new Label { Text = "Wzorzec:", Location = new Point(12, 295), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left });
            Controls.Add(cbWzorzec);
            Controls.Add(new Label { Text = "Ważne do:", Location = new Point(390, 295), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left });
            Controls.AddRange(new Control[] { dtWygasa, btDodaj, btUsun, btDrukuj, btZamknij });
            CancelButton = btZamknij;

            btDodaj.Click += btDodaj_Click;
            btUsun.Click += btUsun_Click;
            btDrukuj.Click += btDrukuj_Click;
            btZamknij.Click += (s, e) => Close();
            Load += kontrahenciWydruki_Load;
        }

        private void kontrahenciWydruki_Load(object sender, EventArgs e)
        {
            if (trybWyswietlenia == "RODO")
            {
                Text = "Zgody RODO kontrahenta";
            }
            try
            {
                // In normal mode the templates are limited to the configured purpose; the RODO
                // query below ignores purpose and filters on type instead.
                string sql = "select rezw_id id, rezw_nazwa nazwa from nex_wyp__sl_wzorceWydrukow where isnull(rezw_del,0)=0 and rezw_przeznaczenie=@przeznaczenie order by rezw_nazwa";
                if (trybWyswietlenia == "RODO")
                {
                    sql = "select rezw_id id, rezw_nazwa nazwa from nex_wyp__sl_wzorceWydrukow where isnull(rezw_del,0)=0 and rezw_rodzaj like 'Rodo - %' order by rezw_nazwa";
                }
                SqlDataAdapter da = new SqlDataAdapter(sql, polacz);
                // The parameter is added in both modes; the RODO query doesn't reference it. A
                // null setting is replaced by an empty string.
                da.SelectCommand.Parameters.AddWithValue("@przeznaczenie", Properties.Settings.Default.programWybranyPrzeznaczenie ?? "");
                DataTable dt = new DataTable();
                da.Fill(dt);
                cbWzorzec.DisplayMember = "nazwa";
                cbWzorzec.ValueMember = "id";
                cbWzorzec.DataSource = dt;
                odswiez();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void odswiez()
        {
            // Joining to the template table supplies the template name and type; rezw_rodzaj is
            // what the Print button passes on.
            string sql = "select khw_wydrukId, rezw_rodzaj, rezw_nazwa Wzorzec, khw_dodano Dodano, khw_wygasa [Ważne do] from nex_wyp__KantrahenciWydruki inner join nex_wyp__sl_wzorceWydrukow on khw_wydrukId=rezw_id where khw_khid=@khId order by khw_dodano";
            if (trybWyswietlenia == "RODO")
            {
                // The RODO filter is added by inserting a condition just before " order by", so
                // the base query has to keep exactly one " order by".
                sql = sql.Replace(" order by", " and rezw_rodzaj like 'Rodo - %' order by");
            }
            SqlDataAdapter da = new SqlDataAdapter(sql, polacz);
            da.SelectCommand.Parameters.AddWithValue("@khId", khId);
            DataTable dt = new DataTable();
            da.Fill(dt);
            dgvWydruki.DataSource = dt;
            // Both id and type columns are hidden but kept, because Remove reads khw_wydrukId and
            // Print reads rezw_rodzaj from the current row.
            dgvWydruki.Columns["khw_wydrukId"].Visible = false;
            dgvWydruki.Columns["rezw_rodzaj"].Visible = false;
            dgvWydruki.Columns["Wzorzec"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        private void btDodaj_Click(object sender, EventArgs e)
        {
            // SelectedValue is null when the combo is empty, for example when no templates match
            // the mode, so nothing is inserted.
            if (cbWzorzec.SelectedValue == null)
            {
                return;
            }
            try
            {
                SqlConnection cn = new SqlConnection(polacz);
                SqlCommand cmd = new SqlCommand("insert into nex_wyp__KantrahenciWydruki (khw_khid, khw_wydrukId, khw_wygasa, khw_dodano) values (@khId, @wydrukId, @wygasa, GETDATE())", cn);
                cmd.Parameters.AddWithValue("@khId", khId);
                cmd.Parameters.AddWithValue("@wydrukId", cbWzorzec.SelectedValue);
                // The expiry date is sent as a yyyy-MM-dd string, so its time part is dropped;
                // khw_dodano is set on the server by GETDATE().
                cmd.Parameters.AddWithValue("@wygasa", dtWygasa.Value.ToString("yyyy-MM-dd"));
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();
                odswiez();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btUsun_Click(object sender, EventArgs e)
        {
            if (dgvWydruki.CurrentRow == null)
            {
                return;
            }
            // The default button is No, so pressing Enter does not delete the entry.
            if (MessageBox.Show("Usunąć zaznaczony wydruk kontrahenta?", "Usuń", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                SqlConnection cn = new SqlConnection(polacz);
                // The delete matches on contractor and template id. If the same template was added
                // more than once, every entry of it for this contractor is removed, not only the
                // selected row.
                SqlCommand cmd = new SqlCommand("delete from nex_wyp__KantrahenciWydruki where khw_khid=@khId and khw_wydrukId=@wydrukId", cn);
                cmd.Parameters.AddWithValue("@khId", khId);
                cmd.Parameters.AddWithValue("@wydrukId", dgvWydruki.CurrentRow.Cells["khw_wydrukId"].Value);
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();
                odswiez();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btDrukuj_Click(object sender, EventArgs e)
        {
            if (dgvWydruki.CurrentRow == null)
            {
                return;
            }
            // Wydruki RODO (i inne kartoteki kontrahenta) Drukuj wczytuje po id kontrahenta.
            Drukuj Program = new Drukuj();
            // The hidden template type is sent as the print type and the contractor id as the
            // document id.
            Program.rodzajWydruku = dgvWydruki.CurrentRow.Cells["rezw_rodzaj"].Value.ToString();
            Program.id = khId;
            Program.ShowDialog();
        }
    }
}
