/*
 * Loads and saves the mail-sending settings of one user, keyed by idHandlowiec, in
 * nex_wyp__sl_handlowcyEmail. The caller sets idHandlowiec before showing the form. Load fills the
 * fields from the first matching row or, when there is none, from the program user settings with
 * port 587. Zapisz validates the port, checks whether a row exists and then runs either an update
 * or an insert with the same parameters. The form closes with OK only after that write succeeds.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Mailbox settings of one user (salesman) for sending e-mail from the program: one row of
    /// nex_wyp__sl_handlowcyEmail with rezhe_idh = idHandlowiec.
    /// </summary>
    public partial class slownikiEmail : Form
    {
        /// <summary>
        /// Key of the settings row, used by the select on Load and by the existence check, update
        /// and insert on save.
        /// </summary>
        public string idHandlowiec = "";
        private string polacz = Properties.Settings.Default.connectString;

        public slownikiEmail()
        {
            InitializeComponent();
        }

        private void slownikiEmail_Load(object sender, EventArgs e)
        {
            try
            {
                SqlConnection sqlConn = new SqlConnection(polacz);
                SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM [nex_wyp__sl_handlowcyEmail] where rezhe_idh=@idh", sqlConn);
                da.SelectCommand.Parameters.AddWithValue("@idh", idHandlowiec);
                DataTable dt = new DataTable();
                da.Fill(dt);
                // Only the first matching row is read; with no row, the branch below shows
                // defaults and nothing is written until Zapisz.
                if (dt.Rows.Count > 0)
                {
                    DataRow r = dt.Rows[0];
                    textNazwa.Text = r["rezhe_nazwa"].ToString();
                    textNadawca.Text = r["rezhe_nadawca"].ToString();
                    textSerwer.Text = r["rezhe_serwer"].ToString();
                    textPort.Text = r["rezhe_port"].ToString();
                    textUser.Text = r["rezhe_user"].ToString();
                    textHaslo.Text = r["rezhe_haslo"].ToString();
                    // Each check box compares the value's text with "True", which a bit column
                    // yields as a boolean; a null gives an empty string and leaves the box
                    // unchecked.
                    chHasloWychodzace.Checked = r["rezhe_hasloWychodzace"].ToString() == "True";
                    chSsl.Checked = r["rezhe_ssl"].ToString() == "True";
                    chKopiaBcc.Checked = r["rezhe_kopiaBcc"].ToString() == "True";
                    textNaglowek.Text = r["rezhe_naglowek"].ToString();
                    textStopka.Text = r["rezhe_stopka"].ToString();
                }
                else
                {
                    // These are only suggested values from the program settings; the server, user
                    // and password stay empty.
                    textNazwa.Text = Properties.Settings.Default.programUzytkownikNazwiskoImie;
                    textNadawca.Text = Properties.Settings.Default.programUzytkownikEmail;
                    textPort.Text = "587";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd odczytu ustawień poczty: " + ex.Message);
            }
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            // A blank port is accepted and saved as 0. Text that is not a whole number, such as
            // "58a", stops the save, while " 465 " is trimmed and saved as 465.
            int port = 0;
            if (textPort.Text.Trim() != "" && !int.TryParse(textPort.Text.Trim(), out port))
            {
                MessageBox.Show("Port musi być liczbą, np. 25, 465 lub 587.");
                return;
            }
            try
            {
                SqlConnection sqlConn = new SqlConnection(polacz);
                sqlConn.Open();
                SqlCommand jest = new SqlCommand("select count(*) from [nex_wyp__sl_handlowcyEmail] where rezhe_idh=@idh", sqlConn);
                jest.Parameters.AddWithValue("@idh", idHandlowiec);
                string sql;
                // The count chooses between update and insert, so this form keeps a single row per
                // user; both statements use the same parameter set.
                if (Convert.ToInt32(jest.ExecuteScalar()) > 0)
                {
                    sql = "update [nex_wyp__sl_handlowcyEmail] set rezhe_nazwa=@nazwa, rezhe_nadawca=@nadawca, rezhe_serwer=@serwer, rezhe_port=@port, rezhe_user=@user, rezhe_haslo=@haslo, rezhe_hasloWychodzace=@hasloWychodzace, rezhe_ssl=@ssl, rezhe_kopiaBcc=@kopiaBcc, rezhe_naglowek=@naglowek, rezhe_stopka=@stopka where rezhe_idh=@idh";
                }
                else
                {
                    sql = "insert into [nex_wyp__sl_handlowcyEmail] (rezhe_idh, rezhe_nazwa, rezhe_nadawca, rezhe_serwer, rezhe_port, rezhe_user, rezhe_haslo, rezhe_hasloWychodzace, rezhe_ssl, rezhe_kopiaBcc, rezhe_naglowek, rezhe_stopka) values (@idh, @nazwa, @nadawca, @serwer, @port, @user, @haslo, @hasloWychodzace, @ssl, @kopiaBcc, @naglowek, @stopka)";
                }
                SqlCommand com = new SqlCommand(sql, sqlConn);
                com.Parameters.AddWithValue("@idh", idHandlowiec);
                com.Parameters.AddWithValue("@nazwa", textNazwa.Text.Trim());
                com.Parameters.AddWithValue("@nadawca", textNadawca.Text.Trim());
                com.Parameters.AddWithValue("@serwer", textSerwer.Text.Trim());
                com.Parameters.AddWithValue("@port", port);
                com.Parameters.AddWithValue("@user", textUser.Text.Trim());
                // The password, header and footer are stored exactly as typed, while the other
                // text fields are trimmed.
                com.Parameters.AddWithValue("@haslo", textHaslo.Text);
                com.Parameters.AddWithValue("@hasloWychodzace", chHasloWychodzace.Checked);
                com.Parameters.AddWithValue("@ssl", chSsl.Checked);
                com.Parameters.AddWithValue("@kopiaBcc", chKopiaBcc.Checked);
                com.Parameters.AddWithValue("@naglowek", textNaglowek.Text);
                com.Parameters.AddWithValue("@stopka", textStopka.Text);
                com.ExecuteNonQuery();
                sqlConn.Close();
                // Reached only after the write succeeds; on any error the message is shown and the
                // form stays open with its values.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd zapisu ustawień poczty: " + ex.Message);
            }
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
