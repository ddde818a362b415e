/*
 * Loads and saves the form's settings and fills its message grids from SQL Server. Every database
 * call builds its connection string from the settings text boxes through ZrobTestConnString, so
 * what is currently typed is used, not the saved values. The email and SMS list loaders first save
 * the grid's current column widths with tabela_Zapisz, then rebind the grid, then reapply the
 * widths with tabela_odczyt, so the user's layout survives a refresh. Most save handlers write to
 * Properties.Settings, call Save and then exit the application, so new values take effect on the
 * next start.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Mail;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace program
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fills the email and SMS template combo boxes, each with active templates of one type
        /// ('E' or 'S') plus a first row with id 0 and the name ' Automat'. The leading space in
        /// that name puts it ahead of most template names under "order by nazwa".
        /// SqlDataAdapter.Fill opens and closes the connection itself when it is closed, so the
        /// data is loaded before the later Open call.
        /// </summary>
        private void szablony()
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = ZrobTestConnString();
            SqlDataAdapter daMagazyn = new SqlDataAdapter("select 0 id, ' Automat' nazwa union select sz_id,sz_nazwa from nex_email_szablony where sz_status='true' and sz_typ='E' order by nazwa", conn);
            DataTable dtMagazyn = new DataTable();
            daMagazyn.Fill(dtMagazyn);
            conn.Open();
            cbSzablony.DataSource = dtMagazyn;
            cbSzablony.ValueMember = "id";
            cbSzablony.DisplayMember = "nazwa";
            conn.Close();
            SqlDataAdapter daMagazyn2 = new SqlDataAdapter("select 0 id, ' Automat' nazwa union select sz_id,sz_nazwa from nex_email_szablony where sz_status='true' and sz_typ='S' order by nazwa", conn);
            DataTable dtMagazyn2 = new DataTable();
            daMagazyn2.Fill(dtMagazyn2);
            conn.Open();
            cbSzablonySMS.DataSource = dtMagazyn2;
            cbSzablonySMS.ValueMember = "id";
            cbSzablonySMS.DisplayMember = "nazwa";
            conn.Close();
        }
        /// <summary>
        /// Stores the width of every column of one of four named grids as a ';'-separated string in
        /// the matching setting, e.g. three columns of 100, 80 and 250 pixels give "100;80;250;".
        /// Grids with other names or with no columns are ignored, and any exception is swallowed so
        /// a failed save never interrupts a refresh.
        /// </summary>
        private void tabela_Zapisz(DataGridView dgv)
        {
            if (dgv.Columns.Count > 0)
            {
                int j;
                if (dgv.Name == "dgvNaglowki")
                {
                    try
                    {
                        j = 0;
                        Properties.Settings.Default.TabelaNaglowki = "";
                        foreach (DataGridViewColumn col in dgv.Columns)
                        {
                            Properties.Settings.Default.TabelaNaglowki = Properties.Settings.Default.TabelaNaglowki + dgv.Columns[j].Width.ToString() + ";";
                            j = j + 1;
                        }
                        Properties.Settings.Default.TabelaNaglowki.TrimEnd(';');
                        Properties.Settings.Default.Save();
                    }
                    catch
                    {
                    }
                }

                if (dgv.Name == "dgvPozycje")
                {
                    try
                    {
                        j = 0;
                        Properties.Settings.Default.TabelaDokumenty = "";
                        foreach (DataGridViewColumn col in dgv.Columns)
                        {
                            Properties.Settings.Default.TabelaDokumenty = Properties.Settings.Default.TabelaDokumenty + dgv.Columns[j].Width.ToString() + ";";
                            j = j + 1;
                        }
                        Properties.Settings.Default.TabelaDokumenty.TrimEnd(';');
                        Properties.Settings.Default.Save();
                    }
                    catch
                    {
                    }
                }
                if (dgv.Name == "dgvWiadomosci")
                {
                    try
                    {
                        j = 0;
                        Properties.Settings.Default.TabelaWiadomosci = "";
                        foreach (DataGridViewColumn col in dgv.Columns)
                        {
                            Properties.Settings.Default.TabelaWiadomosci = Properties.Settings.Default.TabelaWiadomosci + dgv.Columns[j].Width.ToString() + ";";
                            j = j + 1;
                        }
                        Properties.Settings.Default.TabelaWiadomosci.TrimEnd(';');
                        Properties.Settings.Default.Save();
                    }
                    catch
                    {
                    }
                }
                if (dgv.Name == "dgvWiadomosciSMS")
                {
                    try
                    {
                        j = 0;
                        Properties.Settings.Default.TabelaWiadomosciSMS = "";
                        foreach (DataGridViewColumn col in dgv.Columns)
                        {
                            Properties.Settings.Default.TabelaWiadomosciSMS = Properties.Settings.Default.TabelaWiadomosciSMS + dgv.Columns[j].Width.ToString() + ";";
                            j = j + 1;
                        }
                        Properties.Settings.Default.TabelaWiadomosciSMS.TrimEnd(';');
                        Properties.Settings.Default.Save();
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Reapplies widths saved by tabela_Zapisz, matching them to columns by position. A grid
        /// whose name matches none of the four uses the TabelaNaglowki string. If the string has
        /// fewer entries than the grid has columns, or an entry is empty or not a number, the loop
        /// throws and stops; columns already sized keep their new width and the rest keep theirs.
        /// The trailing empty entry from the final ';' is never read as long as the column count
        /// has not changed.
        /// </summary>
        private void tabela_odczyt(DataGridView dgv)
        {
            try
            {
                string[] szer = Properties.Settings.Default.TabelaNaglowki.Split(';');
                if (dgv.Name == "dgvNaglowki")
                {
                    szer = Properties.Settings.Default.TabelaNaglowki.Split(';');
                }
                if (dgv.Name == "dgvPozycje")
                {
                    szer = Properties.Settings.Default.TabelaDokumenty.Split(';');
                }
                if (dgv.Name == "dgvWiadomosci")
                {
                    szer = Properties.Settings.Default.TabelaWiadomosci.Split(';');
                }
                if (dgv.Name == "dgvWiadomosciSMS")
                {
                    szer = Properties.Settings.Default.TabelaWiadomosciSMS.Split(';');
                }
                int j = 0;
                foreach (DataGridViewColumn col in dgv.Columns)
                {
                    dgv.Columns[j].Width = Convert.ToInt16(szer[j]);
                    j = j + 1;
                }
                dgv.Refresh();
            }
            catch { }
        }
        /// <summary>
        /// Tests the connection with what is typed on the settings tab, before anything is saved.
        /// Only SqlException is caught, so other errors from an invalid connection string are not
        /// handled here.
        /// </summary>
        private void txtPolacz_Click(object sender, EventArgs e)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                conn.ConnectionString = ZrobTestConnString();
                conn.Open();
                MessageBox.Show("Połączenie do serwera SQL zakończone sukcesem!", "Połączono");
                conn.Close();
            }
            catch (SqlException err)
            {
                MessageBox.Show("Błąd połączenia ..." + err.Message, "Błąd w ustawieniach");
            }
        }
        /// <summary>
        /// Builds the connection string used by every query in this class. When checkBox1 is
        /// checked it uses Windows integrated security, otherwise the user and password boxes. When
        /// txtbaza is empty it leaves out Initial Catalog, so the login's default database is used.
        /// Example: checkBox1 checked, server "SRV", database "" gives "Integrated
        /// Security=SSPI;Persist Security Info=False;Data Source=SRV;Connect Timeout=22", with a
        /// 22-second connect timeout.
        /// </summary>
        private string ZrobTestConnString()
        {
            return (checkBox1.Checked) ?
            (txtbaza.Text != "") ?
            string.Format("Integrated Security=SSPI;Persist Security Info=False;Data Source={0};Initial Catalog={1};Connect Timeout=22", txtserver1.Text, txtbaza.Text) :
            string.Format("Integrated Security=SSPI;Persist Security Info=False;Data Source={0};Connect Timeout=22", txtserver1.Text)

            :
          (txtbaza.Text != "") ?
          string.Format("Persist Security Info=True;User ID={0};Password={1};Data Source={2};Initial Catalog={3};Connect Timeout=22", txtUser.Text, txtPassword.Text, txtserver1.Text, txtbaza.Text) :
          string.Format("Persist Security Info=True;User ID={0};Password={1};Data Source={2};Connect Timeout=22", txtUser.Text, txtPassword.Text, txtserver1.Text);
        }
        /// <summary>
        /// Copies every settings control into Properties.Settings, saves and exits. Several setting
        /// names do not match their controls (user2 from txtserwer, password2 from txtlogin,
        /// server2 from txtemail, baza2 from txthaslo, server3 from txtport), so any code that
        /// reads these settings or fills the controls from them must follow the same pairing.
        /// </summary>
        private void buttonZapisz_Click_1(object sender, EventArgs e)
        {
            Properties.Settings.Default.User = txtUser.Text;
            Properties.Settings.Default.Password = txtPassword.Text;
            Properties.Settings.Default.server1 = txtserver1.Text;
            Properties.Settings.Default.Autoryzacja = checkBox1.Checked;
            Properties.Settings.Default.baza = txtbaza.Text;
            MessageBox.Show("wybrano serwer: " + txtserver1.Text + " baza " + txtbaza.Text, "Ustawienia serwera");

            Properties.Settings.Default.user2 = txtserwer.Text;
            Properties.Settings.Default.password2 = txtlogin.Text;
            Properties.Settings.Default.nazwaWyswietlana = txtNazwa.Text.Trim();
            Properties.Settings.Default.server2 = txtemail.Text;
            Properties.Settings.Default.autoryzacja2 = checkedwymaga.Checked;
            Properties.Settings.Default.baza2 = txthaslo.Text;
            Properties.Settings.Default.server3 = txtport.Text;
            Properties.Settings.Default.autoryzacja3 = checkssl.Checked;
            Properties.Settings.Default.autoryzacjaTLS = checkTLS.Checked;
            Properties.Settings.Default.kopiaWiadomosci = chKopiaWiadomosci.Checked;
            Properties.Settings.Default.centrumSms= cbCentrumSMS.Text;
            Properties.Settings.Default.loginSMS = textLoginSMS.Text.Trim();
            Properties.Settings.Default.hasloSMS = textHasloSMS.Text.Trim();
            Properties.Settings.Default.ECOsms = textECOsms.Text.Trim();
            Properties.Settings.Default.telSMS = textTelSMS.Text.Trim();
            Properties.Settings.Default.skype = chSkype.Checked;
            Properties.Settings.Default.wspolpraca = cbWspolpraca.Text;
            Properties.Settings.Default.idWiadomosci = textIdWiadomosci.Text.Trim();
            try
            {
                // WfMagFirma is changed only when a non-empty value is selected and parses as an
                // int; otherwise the previous value stays and the parse error is swallowed.
                if (cbFirmaWfmag.SelectedValue!=null && cbFirmaWfmag.SelectedValue.ToString()!="")
                Properties.Settings.Default.WfMagFirma =Convert.ToInt32(cbFirmaWfmag.SelectedValue.ToString());
            }
            catch    { }
            Properties.Settings.Default.dotpay= textIdDotpay.Text;
            Properties.Settings.Default.dotpayProwizja = nrDotpayProwizja.Value;

            // Save writes all values assigned above in one call, and the exit means nothing in
            // this running instance has to reread them.
            Properties.Settings.Default.Save();
            MessageBox.Show("Uruchom ponownie program");
            Application.Exit();
        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void btWylicz_Click(object sender, EventArgs e)
        {

        }


        private void bt_czyscokno_Click(object sender, EventArgs e)
        {
            // Clears ilosc_s to an empty string.
            ilosc_s = "";
        }

        private void btkoniec_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void btstart_Click(object sender, EventArgs e)
        {
        }

        private void btstop_Click(object sender, EventArgs e)
        {
            // Disabling the timer stops further timer1_Tick calls until something enables it
            // again.
            timer1.Enabled = false;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        private void buttonzapisz2_Click(object sender, EventArgs e)
        {
            
        }

        private void bt_zapisztemat_Click(object sender, EventArgs e)
        {
            // The numeric control's decimal value is cast to int, so any fractional part is
            // dropped before it is saved.
            Properties.Settings.Default.liczbadni_s = (int)liczbadni.Value;
            Properties.Settings.Default.Save();
            MessageBox.Show("Zapisano");

        }

        /// <summary>
        /// Tells the user which recipients the test switch selects. The Enabled check means a
        /// change made while the box is disabled shows no message.
        /// </summary>
        private void checktest_CheckedChanged(object sender, EventArgs e)
        {

            if (checktest.Checked == true && checktest.Enabled)
            {
                MessageBox.Show("Poczta zostanie wysłana tylko do nadawcy na email: " + txtemail.Text);
            }
            if (checktest.Checked == false && checktest.Enabled)
            {
                MessageBox.Show(" Poczta zostanie wysłana tylko do wszystkich");
            }
        }
        private void btZapiszLic_Click(object sender, EventArgs e)
        {
            // The licence text is put into settings before it is checked, but Save runs only after
            // Int64.Parse succeeds. Parse follows the default integer style, so " 123" or "-5"
            // pass and "12a" fails. On failure nipliczba becomes 1, the box is cleared and nothing
            // is saved by this method.
            Properties.Settings.Default.licencja_s = this.licencja.Text;
            try
            {

                nipliczba = Int64.Parse(this.licencja.Text);
                Properties.Settings.Default.Save();
                MessageBox.Show("Uruchom ponownie program", "Licencja");
                Application.Exit();
            }
            catch
            {
                MessageBox.Show("Tylko Cyfry");
                nipliczba = 1;
                this.licencja.Text = "";
            }
        }

        /// <summary>
        /// Runs on every tab change. If the server or database box differs from the saved value,
        /// only those two settings are saved and the program exits, so changes to the other fields
        /// on the settings tab are not kept this way.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (txtbaza.Text != Properties.Settings.Default.baza || txtserver1.Text != Properties.Settings.Default.server1) { 
                Properties.Settings.Default.baza = txtbaza.Text;
                Properties.Settings.Default.server1 = txtserver1.Text;
                Properties.Settings.Default.Save();
                MessageBox.Show("Dane zostały zmienione, Uruchom program ponownie");
                Application.Exit();
            }


        }

        /// <summary>
        /// Loads SMS rows into dgvWiadomosciSMS. filtr may be "nowe" (status N), "wyslane" (W),
        /// "przyszle" (P) or "all"; any other value adds no status or date condition. Rows come
        /// from two tables joined by UNION ALL, so both SELECTs must keep the same 20 columns in
        /// the same order. The column names come from the first SELECT.
        /// </summary>
        private void wiadomosciSMS(string filtr)
        {
            btWyslijSMS.Text = "Wyślij wszystkie";
            string ograniczMoje = "";
            // The own-messages limit is added only to the first SELECT, so rows from
            // nex_wyp_harmonogramSMS are never limited by idWiadomosci.
            if (chMojeSMS.Checked == true)
            {
                ograniczMoje = " and wia_idWiadomosci=@idWiadomosci";
            }
            tabela_Zapisz(dgvWiadomosciSMS);
            try
            {
                // Termin is null for message rows; only the schedule rows in the second SELECT
                // give it a value from hs_dataWysylki.
                string sl = " SELECT CONVERT(bit, 0) AS Wybrane, [wia_id] ,[wia_status] Status ,[wia_dataUtworzenia] Dodano,null [Termin],[wia_dataWyslania] Wysłano,[wia_IloscProb] [Prób],[wia_nazwa] [Nazwa],wia_miasto miasto,wia_ulica ulica,wia_tel [Telefon] ,wia_temat [Temat],[wia_wiadomosc] ,[wia_dokumenty] ,[wia_doZaplaty] [Do zapłaty] ,[wia_inne1] ,[wia_inne2] ,[wia_inne3] ,[wia_inne4],wia_dozaplatypierwotna  FROM nex_email_wiadomosci where wia_id>0 and (wia_typ='S' or wia_typ='sms')  ";
                if (filtr == "nowe") { sl += " and wia_status='N'"; }
                if (filtr == "wyslane") { sl += " and wia_status='W'"; }
                if (filtr == "przyszle") { sl += " and wia_status='P'"; }
                // The search joins name, city, street and phone with spaces. With SQL Server's
                // default setting, a NULL in any of these makes the whole expression NULL, and
                // that row does not match even an empty search.
                sl += " and [wia_nazwa]+' '+wia_miasto +' '+ wia_ulica +' '+ wia_tel like '%'+@szukaj+'%'";
                sl += ograniczMoje;
                sl += " union all ";
                // Schedule ids are shifted by 1000000 so they can sit in the shared wia_id column
                // next to message ids that are lower than that value. Constant strings fill the
                // columns this table does not have.
                sl += " select CONVERT(bit, 0) AS Wybrane, hs_id+1000000 wia_id,hs_status,hs_dodano,hs_dataWysylki,hs_datawyslania,hs_prob,hs_klientNazwa+' '+hs_klientpojazd,'','',hs_telefon,'Wiadomość z Serwis GT2',hs_wiadomosc,'','','','','','','' from nex_wyp_harmonogramSMS ";
                sl += " where hs_id>0 and hs_klientNazwa+' '+hs_klientpojazd like '%'+@szukaj+'%'";
                // getDate is formatted with style 121, cut to 16 characters ("yyyy-mm-dd hh:mi")
                // and stripped of spaces, colons and dashes, which gives a 12-character
                // yyyymmddhhmi string. hs_dataWysylki is compared to it as text: "przyszle" keeps
                // later schedule entries and "nowe", "wyslane" and "all" keep entries up to now.
                if (filtr == "nowe" || filtr == "wyslane" || filtr == "all") { sl += "and hs_dataWysylki<= REPLACE( REPLACE( REPLACE( convert(varchar(16),getDate(),121),' ',''),':',''),'-','') "; }
                if (filtr == "przyszle") { sl += "and hs_dataWysylki> REPLACE( REPLACE( REPLACE( convert(varchar(16),getDate(),121),' ',''),':',''),'-','') "; }
                if (filtr == "nowe") { sl += " and hs_status='N' "; }
                if (filtr == "wyslane") { sl += " and hs_status='W'"; }
            sl += " order by wia_id desc";

            // The connection is opened before the using blocks, so if Open throws, the connection
            // is not disposed here and the catch below shows the error.
            SqlConnection con = new SqlConnection(ZrobTestConnString());

            con.Open();
            using (con)
            using (SqlDataAdapter sda = new SqlDataAdapter(sl.ToString(), con))
            {
                DataTable da = new DataTable();
                // A CommandTimeout of 0 lets the query run with no time limit.
                sda.SelectCommand.CommandTimeout = 0;
                // Spaces in the search become %, so "ab cd" becomes the pattern "%ab%cd%", which
                // matches both words in that order with anything between them.
                sda.SelectCommand.Parameters.AddWithValue("@szukaj", textSzukajSMS.Text.Trim().Replace(" ", "%"));
                // The parameter is always added, even when the own-messages condition is not in
                // the query. A null setting is sent as an empty string.
                sda.SelectCommand.Parameters.AddWithValue("@idWiadomosci", Properties.Settings.Default.idWiadomosci ?? "");
                sda.Fill(da);
                dgvWiadomosciSMS.DataSource = da;
                // Columns are looked up by the aliases in the query, so renaming an alias there
                // makes this line throw and the whole refresh ends in the message box below.
                dgvWiadomosciSMS.Columns["wia_id"].Visible = false;
                dgvWiadomosciSMS.Columns["wia_wiadomosc"].Visible = false;
                dgvWiadomosciSMS.Columns["wia_dokumenty"].Visible = false;
                dgvWiadomosciSMS.Columns["miasto"].Visible = false;
                dgvWiadomosciSMS.Columns["ulica"].Visible = false;
                dgvWiadomosciSMS.Columns["wia_inne1"].Visible = false;
                dgvWiadomosciSMS.Columns["wia_inne2"].Visible = false;
                dgvWiadomosciSMS.Columns["wia_inne3"].Visible = false;
                dgvWiadomosciSMS.Columns["wia_inne4"].Visible = false;
                dgvWiadomosciSMS.Columns["wia_dozaplatypierwotna"].Visible = false;
                dgvWiadomosciSMS.Columns["Do zapłaty"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvWiadomosciSMS.Columns["Do zapłaty"].DefaultCellStyle.Format = "n2";

                dgvWiadomosciSMS.Columns["wia_dozaplatypierwotna"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvWiadomosciSMS.Columns["wia_dozaplatypierwotna"].DefaultCellStyle.Format = "n2";

                dgvWiadomosciSMS.Columns["Prób"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvWiadomosciSMS.Columns["Prób"].DefaultCellStyle.Format = "n0";
                // The widths must be reapplied after binding, because binding a new DataTable
                // recreates the grid's columns.
                tabela_odczyt(dgvWiadomosciSMS);
                // The check uses the field WiadomosciFiltrSMS, not the filtr argument, so the two
                // must agree for kolorowanieZlemeile to run on the "nowe" list.
                if (WiadomosciFiltrSMS == "nowe") {
                    kolorowanieZlemeile(dgvWiadomosciSMS);
                }
                lbIloscSMS.Text = dgvWiadomosciSMS.Rows.Count.ToString();
            }
            }
            catch (Exception e) { MessageBox.Show(e.Message); }
    }

        /// <summary>
        /// Email counterpart of wiadomosciSMS. It reads only nex_email_wiadomosci rows of type 'E'
        /// or 'email' and supports only the "nowe" and "wyslane" filters; every other value returns
        /// all statuses. Here the search matches the email address instead of the phone number, and
        /// the own-messages limit applies to all rows because there is no second SELECT.
        /// </summary>
        private void wiadomosci(string filtr)
        {
            btWyslij.Text = "Wyślij wszystkie";
            string ograniczMoje = "";
            if (chMojeEmail.Checked == true)
            {
            ograniczMoje = " and wia_idWiadomosci=@idWiadomosci";
            }
            // Widths are saved before the DataSource is replaced, since tabela_odczyt below reads
            // them back for the new columns.
            tabela_Zapisz(dgvWiadomosci);
            try
            {
                // The same NULL rule applies to the search: a NULL name, city, street or email
                // makes the joined text NULL, so that row is never matched.
                string sl = " SELECT CONVERT(bit, 0) AS Wybrane, [wia_id] ,[wia_status] Status ,[wia_dataUtworzenia] Dodano,[wia_dataWyslania] Wysłano,[wia_IloscProb] [Prób],[wia_nazwa] [Nazwa],wia_miasto miasto,wia_ulica ulica,[wia_email][E-mail],[wia_udw][UDW] ,wia_temat [Temat],[wia_wiadomosc] ,[wia_dokumenty] ,[wia_doZaplaty] [Do zapłaty] ,[wia_inne1] ,[wia_inne2] ,[wia_inne3] ,[wia_inne4],wia_dotpay,wia_kwota,wia_procent,wia_dozaplatypierwotna  FROM nex_email_wiadomosci where wia_id>0  and (wia_typ='E' or wia_typ='email') ";
            if (filtr == "nowe") { sl += " and wia_status='N'"; }
            if (filtr == "wyslane") { sl += " and wia_status='W'"; }
            sl += " and [wia_nazwa]+' '+wia_miasto +' '+ wia_ulica +' '+ [wia_email] like '%'+@szukaj+'%'";
                sl += ograniczMoje;
                sl +=" order by wia_id desc";
            SqlConnection con = new SqlConnection(ZrobTestConnString());

            con.Open();
            using (con)
            using (SqlDataAdapter sda = new SqlDataAdapter(sl.ToString(), con))
            {
                DataTable da = new DataTable();
                    sda.SelectCommand.CommandTimeout = 0;
                    sda.SelectCommand.Parameters.AddWithValue("@szukaj", textSzukajEmail.Text.Trim().Replace(" ", "%"));
                    sda.SelectCommand.Parameters.AddWithValue("@idWiadomosci", Properties.Settings.Default.idWiadomosci ?? "");
                    sda.Fill(da);
                dgvWiadomosci.DataSource = da;
                dgvWiadomosci.Columns["wia_id"].Visible = false;
                dgvWiadomosci.Columns["wia_wiadomosc"].Visible = false;
                dgvWiadomosci.Columns["wia_dokumenty"].Visible = false;
                // wia_dotpay, wia_kwota and wia_procent are loaded but hidden. Their n2 formats
                // below take effect only if these columns are made visible.
                dgvWiadomosci.Columns["wia_dotpay"].Visible = false;
                dgvWiadomosci.Columns["wia_dozaplatypierwotna"].Visible = false;
                dgvWiadomosci.Columns["wia_kwota"].Visible = false;
                dgvWiadomosci.Columns["wia_procent"].Visible = false;

                dgvWiadomosci.Columns["miasto"].Visible = false;
                dgvWiadomosci.Columns["ulica"].Visible = false;
                dgvWiadomosci.Columns["wia_inne1"].Visible = false;
                dgvWiadomosci.Columns["wia_inne2"].Visible = false;
                dgvWiadomosci.Columns["wia_inne3"].Visible = false;
                dgvWiadomosci.Columns["wia_inne4"].Visible = false;
                dgvWiadomosci.Columns["Do zapłaty"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvWiadomosci.Columns["Do zapłaty"].DefaultCellStyle.Format = "n2";

                dgvWiadomosci.Columns["wia_kwota"].DefaultCellStyle.Format = "n2";
                dgvWiadomosci.Columns["wia_dozaplatypierwotna"].DefaultCellStyle.Format = "n2";
                dgvWiadomosci.Columns["wia_procent"].DefaultCellStyle.Format = "n2";

                dgvWiadomosci.Columns["Prób"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvWiadomosci.Columns["Prób"].DefaultCellStyle.Format = "n0";
                tabela_odczyt(dgvWiadomosci);
                // As in the SMS version, highlighting depends on the field WiadomosciFiltr and not
                // on the filtr argument.
                if (WiadomosciFiltr=="nowe")
                    kolorowanieZlemeile(dgvWiadomosci);

                // The count shown is the grid's row count after binding.
                lbIloscEmail.Text = dgvWiadomosci.Rows.Count.ToString();
            }
            }
            catch (Exception e) { MessageBox.Show(e.Message); }
        }


    }
}
