using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace program
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Settings into the controls (read back in the same crossed way buttonZapisz_Click_1 saves
        /// them), then the 17 arguments of the main program's otworzNewsNEX over them, then the first
        /// loads. The liczbadni handlers do nothing until uruchamiam is false.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            txtUser.Text = Properties.Settings.Default.User;
            txtPassword.Text = Properties.Settings.Default.Password;
            txtserver1.Text = Properties.Settings.Default.server1;
            checkBox1.Checked = Properties.Settings.Default.Autoryzacja;
            txtbaza.Text = Properties.Settings.Default.baza;

            txtserwer.Text = Properties.Settings.Default.user2;
            txtlogin.Text = Properties.Settings.Default.password2;
            txtNazwa.Text = Properties.Settings.Default.nazwaWyswietlana;
            txtemail.Text = Properties.Settings.Default.server2;
            checkedwymaga.Checked = Properties.Settings.Default.autoryzacja2;
            txthaslo.Text = Properties.Settings.Default.baza2;
            txtport.Text = Properties.Settings.Default.server3;
            checkssl.Checked = Properties.Settings.Default.autoryzacja3;
            checkTLS.Checked = Properties.Settings.Default.autoryzacjaTLS;
            chKopiaWiadomosci.Checked = Properties.Settings.Default.kopiaWiadomosci;
            cbCentrumSMS.Text = Properties.Settings.Default.centrumSms;
            textLoginSMS.Text = Properties.Settings.Default.loginSMS;
            textHasloSMS.Text = Properties.Settings.Default.hasloSMS;
            textECOsms.Text = Properties.Settings.Default.ECOsms;
            textTelSMS.Text = Properties.Settings.Default.telSMS;
            chSkype.Checked = Properties.Settings.Default.skype;
            cbWspolpraca.Text = Properties.Settings.Default.wspolpraca;
            textIdWiadomosci.Text = Properties.Settings.Default.idWiadomosci;
            textIdDotpay.Text = Properties.Settings.Default.dotpay;
            nrDotpayProwizja.Value = Properties.Settings.Default.dotpayProwizja;
            licencja.Text = Properties.Settings.Default.licencja_s;
            liczbadni.Value = Properties.Settings.Default.liczbadni_s;
            liczbadniDo.Value = Properties.Settings.Default.liczbadni_sDo;
            nipbaza = "";

            // otworzNewsNEX passes: connectString, sqlSerwer, sqlBaza, sqlLogowanie ("True" = Windows),
            // sqlUser, sqlPass ("xen" before it for a database named *_nex_*), user id, user password,
            // program, ERP, Subiekt NIP, SMS password, SMS sender, purpose, Demo, SMS centre, "pelnyekran".
            string[] a = Environment.GetCommandLineArgs().Skip(1).ToArray();
            if (a.Length >= 17)
            {
                txtserver1.Text = a[1];
                txtbaza.Text = a[2];
                checkBox1.Checked = a[3] == "True";
                txtUser.Text = a[4];
                txtPassword.Text = a[2].Contains("_nex_") && a[5].StartsWith("xen") ? a[5].Substring(3) : a[5];
                // Held for this run, so that switching tabs does not take them for an edit.
                Properties.Settings.Default.server1 = txtserver1.Text;
                Properties.Settings.Default.baza = txtbaza.Text;
                cbWspolpraca.Text = a[9];
                nipbaza = a[10];
                textHasloSMS.Text = a[11];
                textECOsms.Text = a[12];
                cbCentrumSMS.Text = a[15];
                if (a[16] == "pelnyekran")
                    WindowState = FormWindowState.Maximized;
            }
            lbNipPodmiotu.Text = nipbaza;
            // The own SMS centre names the account's balance file after the login and this password.
            haslo = textHasloSMS.Text.Trim();

            // The rule that accepts a licence number is not part of this program, so no licence is
            // accepted: the tool runs unlicensed, as a demo, with the test modes on and locked.
            demo = "tak";
            checktest.Enabled = false;
            checktest.Checked = true;
            chTestSMS.Enabled = false;
            chTestSMS.Checked = true;

            // The queue grids sit on a tab not yet shown: created now, they keep the columns hidden
            // below when the tab is first shown, instead of rebuilding them.
            IntPtr uchwyt = dgvWiadomosci.Handle;
            uchwyt = dgvWiadomosciSMS.Handle;
            try
            {
                szablony();
            }
            catch (Exception ex)
            {
                // Without a database the window opens on the settings, with the error on the error tab.
                rBlad.Text += "Błąd połączenia ..." + ex.Message + "\r\n";
                tabControl1.SelectedTab = tabPage3;
                uruchamiam = false;
                return;
            }
            wiadomosci("nowe");
            wiadomosciSMS("nowe");
            btLista_Click(null, null);
            uruchamiam = false;
        }

        /// <summary>
        /// Marks the rows that cannot be sent: no e-mail, no or a bad phone number, or no template.
        /// </summary>
        private void kolorowanieZlemeile(DataGridView dgv)
        {
            foreach (DataGridViewRow r in dgv.Rows)
            {
                foreach (DataGridViewCell c in r.Cells)
                {
                    string w = c.Value == null ? "" : c.Value.ToString();
                    if (w == "Brak e-maila" || w == "Brak lub zły tel." || w == "Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana")
                    {
                        r.DefaultCellStyle.BackColor = Color.MistyRose;
                        c.Style.ForeColor = Color.Red;
                    }
                }
            }
        }

        private void btSzukajEmail_Click(object sender, EventArgs e)
        {
            wiadomosci(WiadomosciFiltr);
        }

        private void btSzukajSMS_Click(object sender, EventArgs e)
        {
            wiadomosciSMS(WiadomosciFiltrSMS);
        }

        private void liZaznaczPozycje_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            zaznacz(dgvPozycje);
        }

        private void liOdznaczPozycje_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            odznacz(dgvPozycje);
        }
    }
}
