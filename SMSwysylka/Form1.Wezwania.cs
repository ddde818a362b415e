/*
 * Builds payment-reminder messages from the selected rows of dgvNaglowki, stores them as rows in
 * nex_email_wiadomosci, and later sends the stored e-mails over SMTP. dodajWezwanie picks a
 * message template from nex_email_szablony by days overdue, client and combo-box choice, then
 * inserts one row with status 'N' and zero attempts. wyslijWezwania fills the template
 * placeholders from a dgvWiadomosci row, sends it with MimeMailer, and then marks the row 'W' or
 * only counts a failed attempt. compEvent and the senders share the wynikBledu and wykrytoBlad
 * fields, so each send resets them before mailing and reads them right after. The remaining
 * handlers delete, preview and bulk-select rows, send test messages and reload the list via
 * wiadomosci.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

using System.Net;
using System.Net.Mail;
using program.Properties;
using AegisImplicitMail;

namespace program
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Inserts one unsent message (rodzaj "email" or "sms") for the payer in row r; opens its
        /// own connection and closes it only at the end, so an exception on the way leaves it open.
        /// </summary>
        private void dodajWezwanie(DataGridViewRow r, string rodzaj)
        {
            SqlConnection CC = new SqlConnection(ZrobTestConnString());
            CC.Open();
            DateTime dataWystaw = DateTime.Now;
            // Creation date is stored as yyyyMMdd text, not as a DateTime parameter.
            string dt = dataWystaw.ToString("yyyyMMdd");
            string platnikNazwa = r.Cells["Nazwa"].Value.ToString();
            string platnikMiasto = r.Cells["miasto"].Value.ToString();
            string platnikUlica = r.Cells["ulica"].Value.ToString();
            string platnikEmail = r.Cells["e-mail"].Value.ToString();
            string platnikTel = r.Cells["telefon"].Value.ToString();
            // Kept as text and converted to decimal only when the template query is built; a value
            // that is not a number in the current culture makes Convert.ToDecimal throw there.
            string maxDni = r.Cells["MAX dni"].Value.ToString();
            string dozaplaty = r.Cells["Pozostało do zapłaty"].FormattedValue.ToString();
            string dozaplatypierwotna = r.Cells["Wartość z dokumentu"].FormattedValue.ToString();
            string klient = r.Cells["symbol"].Value.ToString();
            // Stored in wia_typ: "S" for SMS, "E" for anything else.
            string type = "E";
            if (rodzaj == "sms")
                type = "S";

            // Selecting the row first makes the header grid point at this payer before the
            // document table is rebuilt; the click handler is called by hand only when
            // tabelaDokumentowRecznie is false.
            dgvNaglowki.CurrentCell = dgvNaglowki.Rows[r.Index].Cells[1];
            if (!tabelaDokumentowRecznie)
            {
                dgvNaglowki_CellClick(dgvNaglowki, new System.Windows.Forms.DataGridViewCellEventArgs(0, r.Index));
            } 
            dgvPozycje.Refresh();
            // The totals, tabelaDokumentow, dotPayLink and commission fields read further down are
            // read only after this call.
            tabelaDok();

            // Replaces the cell value read above, so the stored amount follows
            // tabelaDokumentowSumaAktualna rather than the grid cell.
            dozaplaty = tabelaDokumentowSumaAktualna.ToString("n2");
            // With more than one currency row the amount becomes a list: rows 100.00/PLN and
            // 20.00/EUR give " 100.00PLN; 20.00EUR;", and the Trim below drops only the trailing
            // ';', leaving the leading space.
            if (dgvWieleWalut.Rows.Count > 1)
            {
                dozaplaty = "";
                foreach (DataGridViewRow rr in dgvWieleWalut.Rows)
                {
                    dozaplaty += " " + rr.Cells["kwota"].FormattedValue.ToString() + rr.Cells["waluta"].Value.ToString() + ";";
                }
                dozaplaty = dozaplaty.Trim(new char[] { Convert.ToChar(";") });
            }
            // Likewise overrides the original-value cell with tabelaDokumentowSumaPierwotna.
            dozaplatypierwotna = tabelaDokumentowSumaPierwotna.ToString("n2");


            string temat = "", tresc = "";

            // sprawdza czy jest szablon dla kontrachenta
            SqlDataAdapter sda = new SqlDataAdapter(" select * from nex_email_szablony where sz_typ='E' and sz_klient=@klient", CC);
            // Any template of the matching type for this client, active or not and of any day
            // range, makes dt1 non-empty and switches the lookup to client-only templates below.
            if (rodzaj == "sms")
                sda.SelectCommand.CommandText = " select * from nex_email_szablony where sz_typ='S' and sz_klient=@klient";
            sda.SelectCommand.Parameters.AddWithValue("@klient", klient);
            DataTable dt1 = new DataTable();
            sda.Fill(dt1);

            if (rodzaj == "email")
            {
                // Default query: the active general template (empty or null sz_klient) whose
                // sz_dni..sz_dnido range holds maxDni, highest sz_priorytet first; e.g. maxDni 45
                // with active general ranges 30-60 (priority 1) and 40-90 (priority 5) picks the
                // second. ISNULL makes the query return exactly one row, filled with the fallback
                // text when nothing matches.
                temat = " select isnull( (select top (1) sz_wiadomosc from nex_email_szablony where sz_typ='E' and @maxDni >=sz_dni and @maxDni <= sz_dnido and sz_status ='True' and (sz_klient='' or sz_klient is null) order by sz_priorytet desc   ),'Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana'),isnull( (select top (1) sz_temat from nex_email_szablony where sz_typ='E' and @maxDni >=sz_dni and @maxDni <= sz_dnido and sz_status ='True' and (sz_klient='' or sz_klient is null) order by sz_priorytet desc   ),'Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana')  ";

                // Once the client has its own templates, general ones are no longer considered, so
                // a client with no active template covering maxDni gets the fallback text even
                // when a general template would fit.
                if (dt1.Rows.Count > 0)
                {
                    temat = " select isnull( (select top (1) sz_wiadomosc from nex_email_szablony where sz_typ='E' and @maxDni >=sz_dni and @maxDni <= sz_dnido and sz_status ='True' and (sz_klient=@klient ) order by sz_priorytet desc   ),'Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana'),isnull( (select top (1) sz_temat from nex_email_szablony where sz_typ='E' and @maxDni >=sz_dni and @maxDni <= sz_dnido and sz_status ='True' and (sz_klient=@klient ) order by sz_priorytet desc   ),'Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana')  ";
                }

                // A combo value other than "0" overrides both range queries and picks that
                // template by sz_id, ignoring days, status and client.
                if (cbSzablony.SelectedValue.ToString() != "0")
                {
                    temat = " select isnull( (select top (1) sz_wiadomosc from nex_email_szablony where sz_typ='E' and sz_id=@szId   ),'Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana'),isnull( (select top (1) sz_temat from nex_email_szablony where sz_typ='E' and  sz_id=@szId   ),'Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana')  ";

                }

                SqlDataAdapter sda1 = new SqlDataAdapter(temat, CC);
                // All three parameters are always added, even when the chosen query does not use
                // @szId or @klient.
                sda1.SelectCommand.Parameters.AddWithValue("@maxDni", Convert.ToDecimal(maxDni));
                sda1.SelectCommand.Parameters.AddWithValue("@szId", cbSzablony.SelectedValue.ToString());
                sda1.SelectCommand.Parameters.AddWithValue("@klient", klient);
                DataTable szablonDt = new DataTable();
                sda1.Fill(szablonDt);
                // Column 0 is sz_wiadomosc and column 1 is sz_temat, so temat holds the body and
                // tresc the subject here; the insert below binds them crosswise, giving wia_temat
                // the subject and wia_wiadomosc the body.
                temat = szablonDt.Rows[0][0].ToString();
                // Only the subject gets {Platnik} filled in now, with the name's line breaks
                // removed and trimmed; the body keeps its placeholders until preview or sending.
                tresc = szablonDt.Rows[0][1].ToString().Replace("{Platnik}", platnikNazwa.Replace(Environment.NewLine, "").Replace("\r", "").Trim());
            }

            if (rodzaj == "sms")
            {

                // Same three-step choice as the e-mail branch, restricted to sz_typ 'S' and driven
                // by cbSzablonySMS.
                temat = " select isnull( (select top (1) sz_wiadomosc from nex_email_szablony where sz_typ='S' and @maxDni >=sz_dni and @maxDni <= sz_dnido and sz_status ='True' and (sz_klient='' or sz_klient is null) order by sz_priorytet desc   ),'Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana'),isnull( (select top (1) sz_temat from nex_email_szablony where sz_typ='S' and @maxDni >=sz_dni and @maxDni <= sz_dnido and sz_status ='True' and (sz_klient='' or sz_klient is null) order by sz_priorytet desc   ),'Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana')  ";

                if (dt1.Rows.Count > 0)
                {
                    temat = " select isnull( (select top (1) sz_wiadomosc from nex_email_szablony where sz_typ='S' and @maxDni >=sz_dni and @maxDni <= sz_dnido and sz_status ='True' and (sz_klient=@klient ) order by sz_priorytet desc   ),'Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana'),isnull( (select top (1) sz_temat from nex_email_szablony where sz_typ='S' and @maxDni >=sz_dni and @maxDni <= sz_dnido and sz_status ='True' and (sz_klient=@klient ) order by sz_priorytet desc   ),'Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana')  ";
                }

                if (cbSzablonySMS.SelectedValue.ToString() != "0")
                {
                    temat = " select isnull( (select top (1) sz_wiadomosc from nex_email_szablony where sz_typ='S' and sz_id=@szId   ),'Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana') ,isnull( (select top (1) sz_temat from nex_email_szablony where sz_typ='S' and  sz_id=@szId   ),'Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana') ";

                }
                SqlDataAdapter sda1 = new SqlDataAdapter(temat, CC);
                sda1.SelectCommand.Parameters.AddWithValue("@maxDni", Convert.ToDecimal(maxDni));
                sda1.SelectCommand.Parameters.AddWithValue("@szId", cbSzablonySMS.SelectedValue.ToString());
                sda1.SelectCommand.Parameters.AddWithValue("@klient", klient);
                DataTable szablonDt = new DataTable();
                sda1.Fill(szablonDt);
                temat = szablonDt.Rows[0][0].ToString();
                // SMS subjects get no {Platnik} substitution.
                tresc = szablonDt.Rows[0][1].ToString();
            }


            // The id is MAX(wia_id)+1, or 1 on an empty table, computed in the same batch; the row
            // starts with status 'N', no send date and zero attempts.
            SqlCommand cmd = new SqlCommand("declare @id numeric set @id = (select ISNULL( MAX(wia_id)+1,1) from [nex_email_wiadomosci])   INSERT INTO [nex_email_wiadomosci] ([wia_id],wia_typ,[wia_status],[wia_dataUtworzenia],[wia_dataWyslania],[wia_IloscProb],[wia_nazwa],wia_miasto,wia_ulica,[wia_email],wia_tel,[wia_temat],[wia_wiadomosc],[wia_dokumenty],[wia_dozaplaty],[wia_inne1],[wia_inne2],[wia_inne3],[wia_inne4],wia_idWiadomosci,wia_dotpay,wia_kwota,wia_procent,wia_dozaplatypierwotna)  VALUES (@id,@typ,'N',@dataUtworzenia,null,0,@nazwa,"
                + "@miasto,@ulica,@email,@tel,@tematWiad,@trescWiad,@dokumenty,@dozaplaty,'','','','',@idWiadomosci,@dotpay,@kwota,@procent,@dozaplatypierwotna) ", CC);
            cmd.Parameters.AddWithValue("@typ", type);
            cmd.Parameters.AddWithValue("@dataUtworzenia", dt);
            cmd.Parameters.AddWithValue("@nazwa", platnikNazwa);
            cmd.Parameters.AddWithValue("@miasto", platnikMiasto);
            cmd.Parameters.AddWithValue("@ulica", platnikUlica);
            cmd.Parameters.AddWithValue("@email", platnikEmail);
            cmd.Parameters.AddWithValue("@tel", platnikTel);
            cmd.Parameters.AddWithValue("@tematWiad", tresc);
            cmd.Parameters.AddWithValue("@trescWiad", temat);
            cmd.Parameters.AddWithValue("@dokumenty", tabelaDokumentow);
            cmd.Parameters.AddWithValue("@dozaplaty", dozaplaty);
            cmd.Parameters.AddWithValue("@idWiadomosci", Convert.ToString(program.Properties.Settings.Default.idWiadomosci));
            cmd.Parameters.AddWithValue("@dotpay", dotPayLink);
            // Rounded half away from zero, e.g. 12.345 becomes 12.35 and 12.344 becomes 12.34.
            cmd.Parameters.AddWithValue("@kwota", Math.Round(Convert.ToDecimal(tabelaDokumentowDotpayProwizjaKwota), 2, MidpointRounding.AwayFromZero));
            cmd.Parameters.AddWithValue("@procent", Math.Round(nrDotpayProwizja.Value, 2, MidpointRounding.AwayFromZero));
            cmd.Parameters.AddWithValue("@dozaplatypierwotna", dozaplatypierwotna);
            cmd.ExecuteNonQuery();
            CC.Close();
        }

        /// <summary>
        /// Creates an e-mail message for every header row whose Wybrane cell reads "True", then
        /// always switches the list to the "nowe" view, even when nothing was checked.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            int c = 0;
            foreach (DataGridViewRow r in dgvNaglowki.Rows)
            {

                // Reads the checkbox through ToString, so the comparison is against the text
                // "True".
                if (r.Cells["Wybrane"].Value.ToString() == "True")
                {
                    dodajWezwanie(r, "email");
                    c++;
                }
            }
            if (c==0)
            {
                MessageBox.Show("Zaznacz firmy którym wygenerować wezwania");
            }
            WiadomosciFiltr = "nowe";
            wiadomosci(WiadomosciFiltr);
        }

        /// <summary>
        /// After the modal template dialog closes, szablony() is called so changes made there are
        /// loaded back into the form.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            szablony oknoSz = new szablony();
            oknoSz.polacz = ZrobTestConnString();
            oknoSz.ShowDialog();
            szablony();
        }

        /// <summary>
        /// Deletes every checked message by wia_id, opening one connection per row, then reloads
        /// the list with the current filter.
        /// </summary>
        private void bt_usun_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in dgvWiadomosci.Rows)
            {

                if (r.Cells["Wybrane"].Value.ToString() == "True")
                {
                    SqlConnection CC = new SqlConnection(ZrobTestConnString());
                    CC.Open();
                    SqlCommand command = new SqlCommand("delete from [nex_email_wiadomosci] where wia_id=@wiaId  ", CC);
                    command.Parameters.AddWithValue("@wiaId", r.Cells["wia_id"].Value);
                    command.ExecuteNonQuery();
                    CC.Close();
                }
            }
            wiadomosci(WiadomosciFiltr);
        }

        /// <summary>
        /// Shows the current message as it would be sent, filling the same placeholders as
        /// wyslijWezwania except that the total keeps any U+00A0 characters.
        /// </summary>
        private void dgvWiadomosci_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Podgląd oknoP = new Podgląd();

            // {TabelaDokumentow} includes its closing brace, so it never matches inside
            // {TabelaDokumentowEn}; the En variant adds an English line under each header cell
            // whose text matches exactly between '>' and '<', e.g. ">Nr dokumentu<" becomes ">Nr
            // dokumentu<br>Document No.<".
            string wiadomoscZBazy = dgvWiadomosci.CurrentRow.Cells["wia_wiadomosc"].Value.ToString()
                .Replace("{TabelaDokumentow}", dgvWiadomosci.CurrentRow.Cells["wia_dokumenty"].Value.ToString())
               .Replace("{TabelaDokumentowEn}", dgvWiadomosci.CurrentRow.Cells["wia_dokumenty"].Value.ToString()
                .Replace(">Data wystawienia<", ">Data wystawienia<br>Issue date<")
                .Replace(">Nr dokumentu<", ">Nr dokumentu<br>Document No.<")
                .Replace(">Dni spóźnienia<", ">Dni spóźnienia<br>Days of delay<")
                .Replace(">Termin płatności<", ">Termin płatności<br>Deadline term<")
                .Replace(">Wartość z dokumentu<", ">Wartość z dokumentu<br>Amount on the invoice<")
                .Replace(">Pozostało do zapłaty<", ">Pozostało do zapłaty<br>Amount left to pay<")
                )
                .Replace("{WartoscRazem}", dgvWiadomosci.CurrentRow.Cells["Do zapłaty"].Value.ToString())
                .Replace("{WartoscPierwotnaRazem}", dgvWiadomosci.CurrentRow.Cells["wia_dozaplatypierwotna"].Value.ToString())
                .Replace("{Nr}", dgvWiadomosci.CurrentRow.Cells["wia_id"].Value.ToString())
                .Replace("{DataWystawienia}", dgvWiadomosci.CurrentRow.Cells["dodano"].FormattedValue.ToString())
                .Replace("{Platnik}", dgvWiadomosci.CurrentRow.Cells["Nazwa"].Value.ToString())
                .Replace("{Miasto}", dgvWiadomosci.CurrentRow.Cells["miasto"].Value.ToString())
                .Replace("{Ulica}", dgvWiadomosci.CurrentRow.Cells["ulica"].Value.ToString())
                .Replace("{LinkDotpay}", dgvWiadomosci.CurrentRow.Cells["wia_dotpay"].Value.ToString())
                .Replace("{KwotaDotpay}", dgvWiadomosci.CurrentRow.Cells["wia_kwota"].FormattedValue.ToString())
                .Replace("{ProcentDotpay}", dgvWiadomosci.CurrentRow.Cells["wia_procent"].FormattedValue.ToString());

            oknoP.dokument = wiadomoscZBazy;
            // The window title carries the recipient list and subject, since the body alone does
            // not show them.
            oknoP.Text = "E-mail: " + dgvWiadomosci.CurrentRow.Cells["e-mail"].Value.ToString() + " / Temat: " + dgvWiadomosci.CurrentRow.Cells["temat"].Value.ToString();

            oknoP.ShowDialog();
        }

        /// <summary>
        /// Creates an e-mail message for the current header row only, ignoring the checkboxes.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            
            dodajWezwanie(dgvNaglowki.CurrentRow, "email");
            WiadomosciFiltr = "nowe";
            wiadomosci(WiadomosciFiltr);
        }

        private void liZaznacz_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            zaznacz(dgvNaglowki);
        }
        private void liOdznacz_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            odznacz(dgvNaglowki);
        }
        /// <summary>
        /// Sets the wybrane cell on every row; zaznacz checks and odznacz unchecks, and both are
        /// shared by the header grid and the message grid.
        /// </summary>
        private void zaznacz(DataGridView dgv)
        {
            foreach (DataGridViewRow r in dgv.Rows)
            {
                r.Cells["wybrane"].Value = true;
            }
        }
        private void odznacz(DataGridView dgv)
        {
            foreach (DataGridViewRow r in dgv.Rows)
            {
                r.Cells["wybrane"].Value = false;
            }
        }

        /// <summary>
        /// Sends the stored message in row r; wyslano is passed by value, so the caller keeps its
        /// own counter and the incremented value is only used for display here.
        /// </summary>
        private void wyslijWezwania(DataGridViewRow r, int wyslano)
        {
            // Local to each call, so the tooltip title counts failures of this one message only.
            int ile_bledow = 0;

            // Shared with compEvent: both fields must be reset before SendMail so an earlier
            // message's error is not carried over.
            wynikBledu = "";
            wykrytoBlad = false;
            
            ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
            try
            {
                string email = txtemail.Text;
                string nadawcanazwa = txtNazwa.Text.Trim();

                string serwer = txtserwer.Text;
                string login = txtlogin.Text;
                string haslo = txthaslo.Text;
                int port = Convert.ToInt32(txtport.Text);
                bool logowanie = checkedwymaga.Checked;

                // The built-in demo account is used only in demo mode with server, login and
                // password all blank; it forces login on and chooses port 465 with the SSL box or
                // 587 without.
                if (demo == "tak" && txtserwer.Text == "" && txtlogin.Text == "" && txthaslo.Text == "")
                {
                    nadawcanazwa = "WezwaniaDemo";
                    email = "konto.testowe@tu.pl";

                    serwer = "tu.pl";
                    login = "konto.testowe@tu.pl";
                    haslo = "<DEMO_PASSWORD>";
                    if (checkssl.Checked)
                        port = 465;
                    else
                        port = 587;
                    logowanie = true;

                }
                MimeMailMessage eMail = new MimeMailMessage();
                MimeMailer mailer = new MimeMailer(serwer, port);

                eMail.From = new MimeMailAddress(email, nadawcanazwa);

                if (!checktest.Checked)
                {
                    foreach (string a in r.Cells["E-mail"].Value.ToString().Split(Convert.ToChar(";")))
                    {
                        if (a.Replace(" ", "").Length > 1)
                        {
                            eMail.To.Add(a.Replace(" ", ""));
                        }
                    }
                    foreach (string a in r.Cells["UDW"].Value.ToString().Split(Convert.ToChar(";")))
                    {
                        if (a.Replace(" ", "").Length > 1)
                        {
                            eMail.Bcc.Add(a.Replace(" ", ""));
                        }
                    }

                }
                else
                {
                    // In test mode everything goes to the sender's own address; if that box is
                    // empty a dialog asks for one, and cancelling returns before sending, so the
                    // row's status and attempt count stay untouched.
                    if (txtemail.Text == "")
                    {
                        emailDemo okno = new emailDemo();
                        okno.ShowDialog();
                        if (okno.ok)
                        {
                            txtemail.Text = okno.textBox1.Text.Trim();
                            eMail.To.Add(txtemail.Text.Replace(" ", ""));
                        }
                        else
                            return;
                    }
                    eMail.To.Add(txtemail.Text.Replace(" ", ""));
                }

                if (chKopiaWiadomosci.Checked)
                {
                    eMail.Bcc.Add(txtemail.Text);
                }
                // With the test checkbox disabled, a fixed control address is always added as Bcc.
                if (!checktest.Enabled)
                {
                    eMail.Bcc.Add("kontrola@poczta.example");
                }

               
                textBlad.Text = r.Cells["temat"].Value.ToString();
                eMail.Subject = r.Cells["temat"].Value.ToString();
                eMail.IsBodyHtml = true;


                string tresc = r.Cells["wia_wiadomosc"].Value.ToString()
                .Replace("{TabelaDokumentow}", r.Cells["wia_dokumenty"].Value.ToString())
               .Replace("{TabelaDokumentowEn}", r.Cells["wia_dokumenty"].Value.ToString()
                .Replace(">Data wystawienia<", ">Data wystawienia<br>Issue date<")
                .Replace(">Nr dokumentu<", ">Nr dokumentu<br>Document No.<")
                .Replace(">Dni spóźnienia<", ">Dni spóźnienia<br>Days of delay<")
                .Replace(">Termin płatności<", ">Termin płatności<br>Deadline term<")
                .Replace(">Wartość z dokumentu<", ">Wartość z dokumentu<br>Amount on the invoice<")
                .Replace(">Pozostało do zapłaty<", ">Pozostało do zapłaty<br>Amount left to pay<")
                )
                .Replace("{WartoscRazem}", r.Cells["Do zapłaty"].Value.ToString().Replace("\u00A0", ""))
                .Replace("{WartoscPierwotnaRazem}", r.Cells["wia_dozaplatypierwotna"].Value.ToString())
                .Replace("{Nr}", r.Cells["wia_id"].Value.ToString())
                .Replace("{DataWystawienia}", r.Cells["dodano"].FormattedValue.ToString())
                .Replace("{Platnik}", r.Cells["Nazwa"].Value.ToString())
                .Replace("{Miasto}", r.Cells["miasto"].Value.ToString())
                .Replace("{Ulica}", r.Cells["ulica"].Value.ToString())
                .Replace("{LinkDotpay}", r.Cells["wia_dotpay"].Value.ToString())
                .Replace("{KwotaDotpay}", r.Cells["wia_kwota"].FormattedValue.ToString())
                .Replace("{ProcentDotpay}", r.Cells["wia_procent"].FormattedValue.ToString());
                eMail.Body = tresc;

                // SslType is set only when logging in; without login the mailer keeps its default
                // SSL mode.
                if (logowanie)
                {
                    mailer.User = login;
                    mailer.Password = haslo;
                    if (checkssl.Checked)
                        mailer.SslType = SslMode.Ssl;
                    else if (checkTLS.Checked)
                        mailer.SslType = SslMode.Tls;
                    else
                        mailer.SslType = SslMode.None;

                    mailer.AuthenticationMode = AuthenticationType.Base64;
                }
                else
                    mailer.AuthenticationMode = AuthenticationType.None;

                mailer.Timeout = 30000;
                // A new mailer is created per message, so this handler is attached once per send.
                mailer.SendCompleted += new SendCompletedEventHandler(compEvent);
                
                mailer.SendMail(eMail);


                // wykrytoBlad is set only by compEvent; turning it into an exception sends the
                // flow to the catch block, which counts the attempt without marking the message
                // sent.
                if (wykrytoBlad)
                    throw new Exception();

                // Progress is shown as wyslano of the grid's row count, e.g. the caller's c of 2
                // gives "Wysłano: 3 z N".
                wyslano++;
                postep okno1 = new postep();
                okno1.Text = "Wysłano: " + wyslano.ToString() + " z " + dgvWiadomosci.Rows.Count.ToString();
                btWyslij.Text = wyslano.ToString() + "/" + dgvWiadomosci.Rows.Count.ToString();
                this.Refresh();


                okno1.lb1.Text = wyslano.ToString();
                okno1.lb2.Text = dgvWiadomosci.Rows.Count.ToString();
                // The progress window is modal and waits for the user unless trybAuto is
                // non-empty.
                if (trybAuto=="")
                {
                    okno1.ShowDialog();
                }


                SqlConnection CC = new SqlConnection(ZrobTestConnString());
                CC.Open();
                DateTime dataWystawienia = DateTime.Now;
                string dt = dataWystawienia.ToString("yyyyMMdd");
                string wysl = "W";

                // Marks the message sent ('W'), records today's date as yyyyMMdd text and adds one
                // attempt; status and date are literals built in code, only the id is a parameter.
                SqlCommand cmd = new SqlCommand("  update  [nex_email_wiadomosci] set   [wia_status] ='" + wysl + "',[wia_dataWyslania]='" + dt + "',[wia_IloscProb] = [wia_IloscProb]+1 where wia_id=@wiaId", CC);
                cmd.Parameters.AddWithValue("@wiaId", r.Cells["wia_id"].Value);
                cmd.ExecuteNonQuery();
                CC.Close();



            }
            catch (Exception ex)
            {
                // On failure only the attempt counter grows; status stays as it was, so the
                // message remains in the unsent list.
                SqlConnection CC = new SqlConnection(ZrobTestConnString());
                CC.Open();
                SqlCommand cmd = new SqlCommand("  update  [nex_email_wiadomosci] set  [wia_IloscProb] = [wia_IloscProb]+1 where wia_id=@wiaId", CC);
                cmd.Parameters.AddWithValue("@wiaId", r.Cells["wia_id"].Value);
                cmd.ExecuteNonQuery();
                CC.Close();

                ile_bledow++;
                toolTip1.ToolTipTitle = "Błąd wysyłki ilość: " + ile_bledow.ToString();
                toolTip1.ToolTipIcon = ToolTipIcon.Warning;


                // The same text goes to a five-second tooltip over label31 and is appended to
                // rBlad, combining the exception message with anything compEvent collected.
                toolTip1.Show("\r\nNajczęstrzym błędem jest nr portu, zmień lub ustaw pole port na 587 lub 465 dla SSL w zakładce ustawienia\r\n" +
                    "Masz problemy z naszym programem dzwoń: 500 000 000 \r\n\r\n bląd 1: " + ex.Message + " \r\n\r\n bląd 2: " + wynikBledu, this.label31, 0, 0, 5000);
                rBlad.Text += "\r\n\r\nNajczęstrzym błędem jest nr portu, zmień lub ustaw pole port na 587 lub 465 dla SSL w zakładce ustawienia\r\n" +
                    "Masz problemy z naszym programem dzwoń: 500 000 000 \r\n\r\n bląd 1: " + ex.Message + " \r\n\r\n bląd 2: " + wynikBledu;
            }
        }

        /// <summary>
        /// Completion handler for MimeMailer sends: appends UserState and any error text to
        /// wynikBledu, and raises wykrytoBlad when an error is reported.
        /// </summary>
        void compEvent(object sender, AsyncCompletedEventArgs e)
        {
            if (e.UserState != null)
            {
                wynikBledu += e.UserState.ToString() + "\n";
            }

            if (e.Error != null)
            {
                wykrytoBlad = true;
                wynikBledu += "Błąd: " + e.Error.Message + "\n";
            }
        }

        /// <summary>
        /// Reloads the "nowe" list first so the grid holds only unsent messages, then sends every
        /// row that has a real template and a non-empty address.
        /// </summary>
        private void btWyslij_Click(object sender, EventArgs e)
        {
            int c = 0;
            wiadomosci("nowe");
            foreach (DataGridViewRow r in dgvWiadomosci.Rows)
            {
                
                // Rows whose subject is the template fallback text, or whose e-mail is "Brak
                // e-maila" or empty, are skipped and not counted.
                if (r.Cells["temat"].Value.ToString() != "Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana" && r.Cells["E-mail"].Value.ToString() != "Brak e-maila" && r.Cells["E-mail"].Value.ToString() != "")
                {
                    wyslijWezwania(r, c);
                    c++;
                }
            }
            WiadomosciFiltr = "nowe";
            wiadomosci(WiadomosciFiltr);
        }

        /// <summary>
        /// Refuses to run unless the "nowe" view is shown, so checked rows from other views are
        /// never resent.
        /// </summary>
        private void btWyslijWybrane_Click(object sender, EventArgs e)
        {
            if (WiadomosciFiltr != "nowe")
            {
                MessageBox.Show("Przejdź do folderu \"Do wysłania\" i tam zaznacz wiadomości");
                return;
            }
            int c = 0;
            foreach (DataGridViewRow r in dgvWiadomosci.Rows)
            {
                if (r.Cells["Wybrane"].Value.ToString() == "True" && r.Cells["temat"].Value.ToString() != "Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana" && r.Cells["E-mail"].Value.ToString() != "Brak e-maila" && r.Cells["E-mail"].Value.ToString() != "")
                {
                    wyslijWezwania(r, c);
                    c++;
                }
            }
            WiadomosciFiltr= "nowe";
            wiadomosci(WiadomosciFiltr);
        }

        private void liZaznaczWiad_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            zaznacz(dgvWiadomosci);
        }
        private void liOdznaczWiad_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            odznacz(dgvWiadomosci);
        }
        /// <summary>
        /// Sends one HTML message with an optional single attachment and reports the result in a
        /// message box: either the collected compEvent errors, "Wysłano wiadomość", or the
        /// exception text followed by those errors.
        /// </summary>
        private void WyslijEmail( string serwer, string port, bool logowanie, string login, string haslo, 
            bool ssl, string nadawca, string nadawca_nazwa, string odbiorca, string bcc,  string temat, 
            string tresc, string zalacznik_adres, bool tls)
        {
            wynikBledu = "";
            wykrytoBlad = false;
            string wynik = "";
            try
            {
                MimeMailMessage eMail = new MimeMailMessage();
                // A port that is not an integer throws here, inside the try, and is reported
                // through the message box.
                MimeMailer mailer = new MimeMailer(serwer, Convert.ToInt32(port));

                if (logowanie)
                {
                    mailer.User = login;
                    mailer.Password = haslo;
                    if (ssl)
                        mailer.SslType = SslMode.Ssl;
                    else if (tls)
                        mailer.SslType = SslMode.Tls;
                    else
                        mailer.SslType = SslMode.None;

                    mailer.AuthenticationMode = AuthenticationType.Base64;
                }
                else
                    mailer.AuthenticationMode = AuthenticationType.None;

                // The From address is the login when logging in, otherwise the nadawca parameter.
                // Only the display name varies.
                if (logowanie && nadawca_nazwa != "")
                    eMail.From = new MimeMailAddress(login, nadawca_nazwa);
                else if (logowanie && nadawca_nazwa == "")
                    eMail.From = new MimeMailAddress(login);
                else if (!logowanie && nadawca_nazwa != "")
                    eMail.From = new MimeMailAddress(nadawca, nadawca_nazwa);
                else
                    eMail.From = new MimeMailAddress(nadawca);

                eMail.To.Add(odbiorca);
                if (bcc != "")
                    eMail.Bcc.Add(bcc);
                eMail.Subject = temat;
                eMail.IsBodyHtml = true;
                eMail.Body = tresc;
                // An attachment is added only when the path is not blank after trimming.
                if (zalacznik_adres.Trim() != "")
                    eMail.Attachments.Add(new MimeAttachment(zalacznik_adres));

                mailer.Timeout = 30000;
                mailer.SendCompleted += new SendCompletedEventHandler(compEvent);
                mailer.SendMail(eMail);
                if (wykrytoBlad)
                {
                    wynik = wynikBledu;
                }
                else
                {
                    wynik = "Wysłano wiadomość";
                }

            }
            catch (Exception ex)
            {
                wynik = ex.Message.ToString();
                if (wynikBledu != "")
                    wynik += "\n" + wynikBledu;
            }

            MessageBox.Show(wynik);
        }
        /// <summary>
        /// Sends a test message from the configured address to that same address; with login
        /// enabled WyslijEmail uses the login as sender instead.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            string email = txtemail.Text;
            string nadawcanazwa = txtNazwa.Text.Trim();
            string serwer =  txtserwer.Text;
            string login =  txtlogin.Text;
            string haslo =  txthaslo.Text;
            // Parsed outside any try block, so a non-numeric port throws from the click handler
            // instead of showing a message.
            int port = Convert.ToInt32( txtport.Text);
            bool logowanie = checkedwymaga.Checked;
            bool ssl = checkssl.Checked;
            bool tls = checkTLS.Checked;

            string ktotestuje = "";
            if (!checktest.Enabled)
            {
                ktotestuje = "kontrola@poczta.example";
            }

            WyslijEmail(serwer, port.ToString(), logowanie, login, haslo, ssl, email, nadawcanazwa, email,  ktotestuje, "Wiadomość testowa wezwań do zapłaty", "Wiadomość testowa wezwań do zapłaty", "", tls);


        }
        /// <summary>
        /// Alternative test send through System.Net.Mail's SmtpClient: SSL is enabled only with
        /// login and the SSL box both checked, and the TLS box is not read.
        /// </summary>
        private void button4_ClickAltBezSSL(object sender, EventArgs e)
        {
            try
            {
                
                string email = txtemail.Text;
                string nadawcanazwa = txtNazwa.Text.Trim();
                
                string serwer =  txtserwer.Text;
                string login =  txtlogin.Text;
                string haslo =  txthaslo.Text;
                int port = Convert.ToInt32( txtport.Text);
                bool logowanie = checkedwymaga.Checked;

                
                MailAddress m = new MailAddress(email, nadawcanazwa);
                MailMessage eMail = new MailMessage();

                eMail.From = m;

                eMail.To.Add(txtemail.Text);
                if (!checktest.Enabled)
                {
                    eMail.Bcc.Add("kontrola@poczta.example");
                }

                eMail.Subject = "Wiadomość testowa wezwań do zapłaty";
                eMail.IsBodyHtml = true;
                eMail.Body = "Wiadomość testowa wezwań do zapłaty";

                SmtpClient smtp = new SmtpClient(serwer, port);
                if (logowanie)
                {
                    NetworkCredential myCreds = new NetworkCredential(login, haslo);

                    smtp.UseDefaultCredentials = false;
                    smtp.Credentials = myCreds;
                    if (checkssl.Checked)
                    {
                        smtp.EnableSsl = true;

                    }

                }
                // 1,000,000 ms, about 16.7 minutes, far longer than the 30,000 ms used by the
                // MimeMailer senders.
                smtp.Timeout = 1000000;

                smtp.Send(eMail);
                MessageBox.Show("Wysłano");

            }
            catch (Exception ex)
            {
                MessageBox.Show("Najczęstrzym błędem jest nr portu, zmień lub ustaw pole port na 25 lub 587 \r\nMasz problemy z naszym programem dzwoń: 500 000 000 \r\n\r\n bląd " + ex.Message);
            }
        }

        /// <summary>
        /// Switches the message list back to the unsent ("nowe") view.
        /// </summary>
        private void btNowe_Click(object sender, EventArgs e)
        {
            WiadomosciFiltr = "nowe";
            wiadomosci(WiadomosciFiltr);
        }
    }
}
