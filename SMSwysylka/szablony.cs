using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace program
{
    /// <summary>
    /// Template editor for nex_email_szablony: list, add, edit and delete. polacz is the connection
    /// string of the main window. Type 'E' is an e-mail template (HTML body), 'S' an SMS template;
    /// sz_dni..sz_dnido is the days-overdue window the automatic choice uses, sz_klient a client
    /// symbol for a client's own template ('' = general), the highest sz_priorytet wins.
    /// </summary>
    public class szablony : Form
    {
        public string polacz = "";
        private int idSzablonu;

        private DataGridView dgvSzablony;
        private Label label1, label2, label3, label4, label5, label6, label7, label8, label9;
        private TextBox textNazwa;
        private ComboBox cbTyp;
        private CheckBox chAktywny;
        private TextBox textKlient;
        private NumericUpDown nrDni;
        private NumericUpDown nrDniDo;
        private NumericUpDown nrPriorytet;
        private TextBox textTemat;
        private TextBox textWiadomosc;
        private Button btNowy;
        private Button btZapisz;
        private Button btUsun;
        private Button btZamknij;

        public szablony()
        {
            ClientSize = new Size(785, 560);
            dgvSzablony = new DataGridView
            {
                Location = new Point(12, 12), Size = new Size(360, 536), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false, Name = "dgvSzablony"
            };
            dgvSzablony.SelectionChanged += dgvSzablony_SelectionChanged;
            label1 = new Label { Text = "Nazwa", AutoSize = true, Location = new Point(385, 15) };
            textNazwa = new TextBox { Location = new Point(470, 12), Size = new Size(300, 20) };
            label2 = new Label { Text = "Rodzaj", AutoSize = true, Location = new Point(385, 42) };
            cbTyp = new ComboBox { Location = new Point(470, 39), Size = new Size(120, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            cbTyp.Items.AddRange(new object[] { "E", "S" });
            cbTyp.SelectedIndex = 0;
            label9 = new Label { Text = "E = e-mail, S = SMS", AutoSize = true, Location = new Point(596, 42) };
            chAktywny = new CheckBox { Text = "Aktywny", Checked = true, AutoSize = true, Location = new Point(470, 66) };
            label3 = new Label { Text = "Klient (symbol)", AutoSize = true, Location = new Point(385, 94) };
            textKlient = new TextBox { Location = new Point(470, 91), Size = new Size(160, 20) };
            label4 = new Label { Text = "Dni od", AutoSize = true, Location = new Point(385, 120) };
            nrDni = new NumericUpDown { Location = new Point(470, 117), Size = new Size(70, 20), Minimum = -99999, Maximum = 99999 };
            label5 = new Label { Text = "do", AutoSize = true, Location = new Point(548, 120) };
            nrDniDo = new NumericUpDown { Location = new Point(575, 117), Size = new Size(70, 20), Minimum = -99999, Maximum = 99999, Value = 9999 };
            label6 = new Label { Text = "Priorytet", AutoSize = true, Location = new Point(655, 120) };
            nrPriorytet = new NumericUpDown { Location = new Point(710, 117), Size = new Size(60, 20), Minimum = 0, Maximum = 9999 };
            label7 = new Label { Text = "Temat", AutoSize = true, Location = new Point(385, 148) };
            textTemat = new TextBox { Location = new Point(470, 145), Size = new Size(300, 20) };
            label8 = new Label { Text = "Treść  {Platnik} {Miasto} {Ulica} {Nr} {DataWystawienia} {WartoscRazem} {WartoscPierwotnaRazem} {TabelaDokumentow} {TabelaDokumentowEn} {LinkDotpay} {KwotaDotpay} {ProcentDotpay}", AutoSize = false, Location = new Point(385, 172), Size = new Size(390, 30) };
            textWiadomosc = new TextBox { Location = new Point(388, 205), Size = new Size(382, 305), Multiline = true, ScrollBars = ScrollBars.Both, AcceptsReturn = true, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left };
            btNowy = new Button { Text = "Nowy", Location = new Point(388, 520), Size = new Size(85, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btZapisz = new Button { Text = "Zapisz", Location = new Point(479, 520), Size = new Size(85, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btUsun = new Button { Text = "Usuń", Location = new Point(570, 520), Size = new Size(85, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btZamknij = new Button { Text = "Zamknij", Location = new Point(685, 520), Size = new Size(85, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Left, DialogResult = DialogResult.Cancel };
            btNowy.Click += btNowy_Click;
            btZapisz.Click += btZapisz_Click;
            btUsun.Click += btUsun_Click;
            Controls.AddRange(new Control[] { dgvSzablony, label1, textNazwa, label2, cbTyp, label9, chAktywny, label3, textKlient, label4, nrDni, label5, nrDniDo, label6, nrPriorytet, label7, textTemat, label8, textWiadomosc, btNowy, btZapisz, btUsun, btZamknij });
            CancelButton = btZamknij;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Szablony wiadomości";
            Load += (s, e) => wczytaj(0);
        }

        private void wczytaj(int zaznacz)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(polacz))
                using (SqlDataAdapter sda = new SqlDataAdapter("select sz_id, sz_nazwa Nazwa, sz_typ Rodzaj, sz_status Aktywny, sz_klient Klient, sz_dni [Dni od], sz_dnido [Dni do], sz_priorytet Priorytet, sz_temat, sz_wiadomosc from nex_email_szablony order by sz_typ, sz_nazwa", conn))
                {
                    DataTable dt = new DataTable();
                    sda.Fill(dt);
                    dgvSzablony.DataSource = dt;
                }
                dgvSzablony.Columns["sz_id"].Visible = false;
                dgvSzablony.Columns["sz_temat"].Visible = false;
                dgvSzablony.Columns["sz_wiadomosc"].Visible = false;
                foreach (DataGridViewRow r in dgvSzablony.Rows)
                {
                    if (r.Cells["sz_id"].Value.ToString() == zaznacz.ToString())
                        dgvSzablony.CurrentCell = r.Cells["Nazwa"];
                }
                if (dgvSzablony.Rows.Count == 0)
                    btNowy_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dgvSzablony_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvSzablony.CurrentRow == null)
                return;
            DataGridViewRow r = dgvSzablony.CurrentRow;
            idSzablonu = Convert.ToInt32(r.Cells["sz_id"].Value);
            textNazwa.Text = r.Cells["Nazwa"].Value.ToString();
            cbTyp.Text = r.Cells["Rodzaj"].Value.ToString().Trim();
            chAktywny.Checked = r.Cells["Aktywny"].Value.ToString() == "True";
            textKlient.Text = r.Cells["Klient"].Value.ToString();
            nrDni.Value = r.Cells["Dni od"].Value == DBNull.Value ? 0 : Convert.ToDecimal(r.Cells["Dni od"].Value);
            nrDniDo.Value = r.Cells["Dni do"].Value == DBNull.Value ? 0 : Convert.ToDecimal(r.Cells["Dni do"].Value);
            nrPriorytet.Value = r.Cells["Priorytet"].Value == DBNull.Value ? 0 : Convert.ToDecimal(r.Cells["Priorytet"].Value);
            textTemat.Text = r.Cells["sz_temat"].Value.ToString();
            textWiadomosc.Text = r.Cells["sz_wiadomosc"].Value.ToString();
        }

        private void btNowy_Click(object sender, EventArgs e)
        {
            idSzablonu = 0;
            textNazwa.Text = "";
            chAktywny.Checked = true;
            textKlient.Text = "";
            nrDni.Value = 0;
            nrDniDo.Value = 9999;
            nrPriorytet.Value = 0;
            textTemat.Text = "";
            textWiadomosc.Text = "";
            textNazwa.Focus();
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            if (textNazwa.Text.Trim() == "")
            {
                MessageBox.Show("Podaj nazwę szablonu");
                return;
            }
            try
            {
                using (SqlConnection conn = new SqlConnection(polacz))
                {
                    conn.Open();
                    // A new template takes MAX+1 as its id, as the message queue does.
                    SqlCommand cmd = new SqlCommand(idSzablonu == 0
                        ? "declare @nowe int set @nowe = (select ISNULL(MAX(sz_id)+1,1) from nex_email_szablony) insert into nex_email_szablony (sz_id,sz_nazwa,sz_typ,sz_status,sz_klient,sz_dni,sz_dnido,sz_priorytet,sz_temat,sz_wiadomosc) values (@nowe,@nazwa,@typ,@status,@klient,@dni,@dnido,@priorytet,@temat,@wiadomosc) select @nowe"
                        : "update nex_email_szablony set sz_nazwa=@nazwa,sz_typ=@typ,sz_status=@status,sz_klient=@klient,sz_dni=@dni,sz_dnido=@dnido,sz_priorytet=@priorytet,sz_temat=@temat,sz_wiadomosc=@wiadomosc where sz_id=@id select @id", conn);
                    cmd.Parameters.AddWithValue("@id", idSzablonu);
                    cmd.Parameters.AddWithValue("@nazwa", textNazwa.Text.Trim());
                    cmd.Parameters.AddWithValue("@typ", cbTyp.Text);
                    cmd.Parameters.AddWithValue("@status", chAktywny.Checked);
                    cmd.Parameters.AddWithValue("@klient", textKlient.Text.Trim());
                    cmd.Parameters.AddWithValue("@dni", (int)nrDni.Value);
                    cmd.Parameters.AddWithValue("@dnido", (int)nrDniDo.Value);
                    cmd.Parameters.AddWithValue("@priorytet", (int)nrPriorytet.Value);
                    cmd.Parameters.AddWithValue("@temat", textTemat.Text);
                    cmd.Parameters.AddWithValue("@wiadomosc", textWiadomosc.Text);
                    idSzablonu = Convert.ToInt32(cmd.ExecuteScalar());
                }
                wczytaj(idSzablonu);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btUsun_Click(object sender, EventArgs e)
        {
            if (idSzablonu == 0)
                return;
            if (MessageBox.Show("Usunąć szablon \"" + textNazwa.Text + "\"?", "Szablony", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                using (SqlConnection conn = new SqlConnection(polacz))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("delete from nex_email_szablony where sz_id=@id", conn);
                    cmd.Parameters.AddWithValue("@id", idSzablonu);
                    cmd.ExecuteNonQuery();
                }
                wczytaj(0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
