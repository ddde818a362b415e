/*
 * Sends HTML email, either directly over SMTP with MailKit or by queuing rows in the
 * nex_email_wiadomosci table for the separate program under SMSwysylka to deliver.
 * wyslijemailKrotki loads the current user's SMTP settings from nex_wyp__sl_handlowcyEmail and can
 * open an edit dialog. It then sends through wyslijemail when the BCC list has at most three
 * entries. With more, it splits BCC into batches, inserts each batch as a queue row, and starts
 * the external program through otworzNewsNEX. generujEmailNewsNex queues a single row. Every
 * insert is built from the mailInsert template by replacing placeholder tokens with text.
 */
using System;
using System.Windows.Forms;
using MailKit.Security;
using MailKit.Net.Smtp;
using MimeKit;
using System.Diagnostics;

namespace Program
{
    class wyslijEmail
    {

        private bool wykrytoBlad = false;
        private string wynikBledu = "";
        /// <summary>
        /// Read once when the object is created. Both methods that open a SqlConnection use it.
        /// </summary>
        private string polacz = Properties.Settings.Default.connectString;

        /// <summary>
        /// Template whose tokens trescStatus, trzescDataWyslania, trzescProb, SerwisGT, trescEmail,
        /// trescTemat, trescWiadomosci and odbiorcaUDW are replaced with string.Replace. The quoted
        /// tokens become string literals. trzescDataWyslania and trzescProb are unquoted, so
        /// callers substitute "null" and "0". wia_id is the table's max plus one, or 1 when the
        /// table is empty. Callers that skip a Replace, such as SerwisGT in wyslijemailKrotki,
        /// leave that token text in the column.
        /// </summary>
        private string mailInsert = @"INSERT INTO [nex_email_wiadomosci] ([wia_id] ,[wia_typ] ,[wia_status] ,[wia_dataUtworzenia] ,[wia_dataWyslania] ,[wia_IloscProb] ,[wia_nazwa] ,[wia_miasto] ,[wia_ulica] ,[wia_email] ,[wia_tel] ,[wia_temat] ,[wia_wiadomosc] ,[wia_dokumenty] ,[wia_doZaplaty] ,[wia_inne1] ,[wia_inne2] ,[wia_inne3] ,[wia_inne4] ,[wia_idWiadomosci] ,[wia_udw])     
VALUES ((select isnull(max(wia_id)+1,1) from nex_email_wiadomosci)
 ,'email'
 ,'trescStatus'
 ,GETDATE()
 ,trzescDataWyslania
 ,trzescProb
 ,'SerwisGT'
 ,''
 ,''
 ,'trescEmail'
 ,''
 ,'trescTemat'
 ,'trescWiadomosci'
 ,''
 ,''
 ,''
 ,''
 ,''
 ,''
 ,''
 ,'odbiorcaUDW')";

        /// <summary>
        /// Queues one row with status N, no send date, zero attempts and an empty BCC. Single
        /// quotes are doubled so text stays inside the SQL literals; for example O'Neil becomes
        /// 'O''Neil'. Open is outside the try, so a connection failure goes to the caller. An
        /// insert failure shows a message and starts the external program instead.
        /// </summary>
        public void generujEmailNewsNex(string klient, string odbiorca, string temat, string wiadomosc)
        {
            System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(polacz);
            System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(mailInsert.Replace("trescEmail", odbiorca.Replace("'", "''")).Replace("SerwisGT", klient.Replace("'", "''")).Replace("trescTemat", temat.Replace("'", "''")).Replace("trescWiadomosci", wiadomosc.Replace("'", "''")).Replace("trescStatus", "N").Replace("trzescDataWyslania", "null").Replace("trzescProb", "0").Replace("odbiorcaUDW", ""), sqlConn);
            // CommandTimeout is in seconds, so this allows 5000 seconds.
            com.CommandTimeout = 5000;
            sqlConn.Open();
            try
            {
                com.ExecuteNonQuery();
            }
            catch (Exception d)
            {
                
                MessageBox.Show("Błąd dodania do NewsNEX-a spróbuj jeszcze raz.");
                otworzNewsNEX();                
            }
            sqlConn.Close();
        }

    /// <summary>
    /// edycja opens the edit dialog first, and nagloweStopkakWiadomosci adds the user's header and
    /// footer to the HTML. The outer try covers loading the settings: with no row for the user,
    /// Rows[0] throws and the catch at the end opens the settings form. The inner try covers
    /// sending and queuing.
    /// </summary>
    public void wyslijemailKrotki(string odbiorca, string odbiorcaDW, string odbiorcaUDW, string temat, string wiadomosc, bool testowa, bool edycja, bool nagloweStopkakWiadomosci)
        {
            try
            {
                System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(polacz);
                sqlConn.Open();
                // Filters by the logged-in user's id, passed as a parameter, so only that user's
                // mail account is read.
                System.Data.SqlClient.SqlDataAdapter da1 = new System.Data.SqlClient.SqlDataAdapter(@"SELECT * FROM [nex_wyp__sl_handlowcyEmail] where rezhe_idh=@idh", sqlConn);
                da1.SelectCommand.Parameters.AddWithValue("@idh", Properties.Settings.Default.programUzytkownikId);
                System.Data.DataTable dtb1 = new System.Data.DataTable();
                da1.Fill(dtb1);
                // The connection is closed here and reopened later only on the batching path.
                sqlConn.Close();
                string nazwadoWydruku = dtb1.Rows[0]["rezhe_nazwa"].ToString();
                string nadawca = dtb1.Rows[0]["rezhe_nadawca"].ToString();
                string serwer = dtb1.Rows[0]["rezhe_serwer"].ToString();
                string user = dtb1.Rows[0]["rezhe_user"].ToString();
                string haslo = dtb1.Rows[0]["rezhe_haslo"].ToString();
                int port = 0;
                try
                {
                    // Non-numeric text, or a value outside the Int16 range of -32768 to 32767,
                    // throws, and the port falls back to 0.
                    port = Convert.ToInt16(dtb1.Rows[0]["rezhe_port"].ToString());
                }
                catch
                {
                    port = 0;
                }
                bool hasloWychodzace = false;
                // A bit column converts to "True" or "False". DBNull converts to an empty string,
                // which gives false.
                if (dtb1.Rows[0]["rezhe_hasloWychodzace"].ToString() == "True") hasloWychodzace = true;
                else hasloWychodzace = false;
                bool ssl = false;
                if (dtb1.Rows[0]["rezhe_ssl"].ToString() == "True") ssl = true;
                else ssl = false;
                bool kopiaBcc = false;
                if (dtb1.Rows[0]["rezhe_kopiaBcc"].ToString() == "True") kopiaBcc = true;
                else kopiaBcc = false;
                // Without a sender address or password nothing is sent. The settings form opens
                // for the current user, and the method returns.
                if (nadawca == "" || haslo == "")
                {
                    MessageBox.Show("Nie ustawiono parametrów poczty e-mail\r\nWypełnij ustawienia.", "Parametry poczty e-mail", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    slownikiEmail f = new slownikiEmail(); f.idHandlowiec = Properties.Settings.Default.programUzytkownikId; f.Text += " - " + Properties.Settings.Default.programUzytkownikNazwiskoImie; f.ShowDialog();
                    return;
                }
                try
                {
                    if (edycja == true)
                    {
                        // The dialog is filled with the caller's recipients and subject. Its
                        // result replaces them only if the user confirms with OK.
                        wyslijEmailEdycja frm2 = new wyslijEmailEdycja();
                        frm2.textDo.Text = odbiorca;                        
                        frm2.textDoDW.Text = odbiorcaDW;
                        frm2.textDoUDW.Text = odbiorcaUDW;
                        frm2.textTemat.Text = temat;
                        // The header is inserted right after either of two exact BODY tag forms.
                        // The footer is inserted right before either of two exact DIV forms, with
                        // CRLF turned into <br>. The second DIV form is also rewritten to the
                        // first form's spelling. HTML without these exact tags stays unchanged.
                        if (nagloweStopkakWiadomosci==true) frm2.dokument = wiadomosc.Replace("<BODY>", "<BODY>" + dtb1.Rows[0]["rezhe_naglowek"].ToString().Replace("\r\n", "<br>")).Replace("<BODY LANG=\"pl-PL\" LINK=\"#000080\" VLINK=\"#800000\" DIR=\"LTR\">", "<BODY LANG=\"pl-PL\" LINK=\"#000080\" VLINK=\"#800000\" DIR=\"LTR\">" + dtb1.Rows[0]["rezhe_naglowek"].ToString().Replace("\r\n", "<br>")).Replace("<DIV style=\"position:static; bottom:0; \">", dtb1.Rows[0]["rezhe_stopka"].ToString().Replace("\r\n", "<br>") + "<DIV style=\"position:static; bottom:0; \">").Replace("<DIV style=\"POSITION: static; BOTTOM: 0px\">", dtb1.Rows[0]["rezhe_stopka"].ToString().Replace("\r\n", "<br>") + "<DIV style=\"position:static; bottom:0; \">");                        
                        else frm2.dokument = wiadomosc;
                        frm2.Text += " - nadawca: " + nadawca;
                        // Header and footer also go to the dialog separately, already converted to
                        // <br> line breaks.
                        frm2.stopka = dtb1.Rows[0]["rezhe_stopka"].ToString().Replace("\r\n", "<br>");
                        frm2.naglowek = dtb1.Rows[0]["rezhe_naglowek"].ToString().Replace("\r\n", "<br>");
                        frm2.ShowDialog();
                        if (frm2.DialogResult == DialogResult.OK)
                        {
                            // The edited HTML comes back from the dialog's browser control.
                            wiadomosc = frm2.webBrowser1.DocumentText;
                            odbiorca = frm2.textDo.Text.Replace(";;", ";").Replace("; ", ";").TrimEnd(';');
                            odbiorcaDW = frm2.textDoDW.Text.Replace(";;", ";").Replace("; ", ";").TrimEnd(';');
                            odbiorcaUDW = frm2.textDoUDW.Text.Replace(";;", ";").Replace("; ", ";").TrimEnd(';');
                            temat = frm2.textTemat.Text.Trim();
                            // The standard edition shows a refusal and sends nothing.
                            if (Properties.Settings.Default.programStandard == true)
                            {
                                MessageBox.Show("NIE wysłano maila\r\nOpcja dostępna tylko w wersji PRO.");
                            }
                            else
                            {
                                int iloscadresow = 0;
                                int el = 1;
                                // Counts BCC entries by splitting on ';'. An empty list still
                                // splits into one element, so it counts as 1. "a;b;c" counts 3 and
                                // is sent directly, while "a;b;c;d" counts 4 and is queued.
                                foreach (string wiadomosc1 in odbiorcaUDW.ToString().Trim().Split(';'))
                                {
                                    
                                    iloscadresow += 1;
                                    el += 1;
                                }
                                if (iloscadresow <= 3)
                                {
                                    wyslijemail(nadawca, nazwadoWydruku, odbiorca, odbiorcaDW, odbiorcaUDW, serwer, user, haslo, port, hasloWychodzace, ssl, testowa, temat, wiadomosc, kopiaBcc);
                                }
                                else
                                {
                                    MessageBox.Show("Wybrano ponad 3 adresy wiadomości będą do wysłania z NewsNEX-a");
                                    // iloscadresow is reused as the batch number, and el counts
                                    // entries starting from 1.
                                    iloscadresow = 1;
                                    el = 1;
                                    string[] listaUDW = odbiorcaUDW.ToString().Trim().Split(';');
                                    string odbiorcyUDW = "";
                                    foreach (string wiadomosc2 in listaUDW)
                                    {
                                        odbiorcyUDW += wiadomosc2 + ";";
                                        el += 1;
                                        // A batch is flushed when el reaches 45 times the batch
                                        // number. el is 45 after entry 44, so the first batch
                                        // holds 44 addresses. After that, a batch flushes at el =
                                        // 90, 135 and so on, so each later batch holds 45.
                                        if (el >= (45 * iloscadresow))
                                        {
                                            // Each batch becomes one row with the same To, subject
                                            // and body, and the batch as the BCC column.
                                            System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(mailInsert.Replace("trescEmail", odbiorca.Replace("'", "''")).Replace("trescTemat", temat.Replace("'", "''")).Replace("trescWiadomosci", wiadomosc.Replace("'", "''")).Replace("trescStatus", "N").Replace("trzescDataWyslania", "null").Replace("trzescProb", "0").Replace("odbiorcaUDW", odbiorcyUDW.Replace("'", "''")), sqlConn);
                                            com.CommandTimeout = 5000;
                                            // Open errors are swallowed. If the connection did not
                                            // open, ExecuteNonQuery throws and that is handled as
                                            // an insert error below.
                                            try
                                            { sqlConn.Open(); }
                                            catch
                                            { }
                                            try
                                            {
                                                com.ExecuteNonQuery();
                                            }
                                            catch (Exception k)
                                            {
                                                
                                                MessageBox.Show("Błąd dodania do NewsNEX-a spróbuj jeszcze raz.");
                                                otworzNewsNEX();
                                                // break ends batching, but odbiorcyUDW still holds
                                                // the batch that failed, so the tail insert below
                                                // runs with it.
                                                break;
                                            }
                                            sqlConn.Close();
                                            odbiorcyUDW = "";
                                            iloscadresow += 1;
                                        }
                                    }
                                    // Queues the remaining partial batch, but only if it holds at
                                    // least one '@'. When the last entry triggered a flush,
                                    // odbiorcyUDW is empty and nothing more is inserted.
                                    if (odbiorcyUDW.Replace(";;", ";").Contains("@"))
                                    {
                                        System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(mailInsert.Replace("trescEmail", odbiorca.Replace("'", "''")).Replace("trescTemat", temat.Replace("'", "''")).Replace("trescWiadomosci", wiadomosc.Replace("'", "''")).Replace("trescStatus", "N").Replace("trzescDataWyslania", "null").Replace("trzescProb", "0").Replace("odbiorcaUDW", odbiorcyUDW.Replace("'", "''")), sqlConn);
                                        com.CommandTimeout = 5000;
                                        try
                                        { sqlConn.Open(); }
                                        catch
                                        { }
                                        try
                                        {
                                            com.ExecuteNonQuery();
                                        }
                                        catch (Exception k)
                                        {
                                            
                                            MessageBox.Show("Błąd dodania do NewsNEX-a spróbuj jeszcze raz.");
                                            otworzNewsNEX();
                                            // return skips the otworzNewsNEX call below, because
                                            // the catch has already started the program.
                                            return;
                                        }
                                        sqlConn.Close();
                                    }
                                    odbiorcyUDW = "";
                                    // Starts the external program so it can deliver the queued
                                    // rows.
                                    otworzNewsNEX();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without the edit dialog, the message goes straight to wyslijemail with
                        // empty CC and BCC.
                        if (Properties.Settings.Default.programStandard == true)
                        {
                            MessageBox.Show("NIE wysłano maila\r\nOpcja dostępna tylko w wersji PRO.");
                        }
                        else
                        {
                            wyslijemail(nadawca, nazwadoWydruku, odbiorca, "", "", serwer, user, haslo, port, hasloWychodzace, ssl, testowa, temat, wiadomosc, kopiaBcc);
                        }
                    }
                }
                catch (Exception e1)
                {
                    // Catches failures from the dialog, the batching and the direct send that are
                    // not handled lower down.
                    MessageBox.Show("Błąd wyślij email001: " + e1.Message);
                }
            }
            catch
            {
                // Reached when loading the settings throws, for example when there is no row for
                // the user or a column is missing.
                MessageBox.Show("Nie ustawiono parametrów poczty e-mail\r\nWypełnij ustawienia.", "Parametry poczty e-mail", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                slownikiEmail f = new slownikiEmail(); f.idHandlowiec = Properties.Settings.Default.programUzytkownikId; f.Text += " - " + Properties.Settings.Default.programUzytkownikNazwiskoImie; f.ShowDialog();
            }
        }


        /// <summary>
        /// Builds a MimeMessage and sends it over SMTP. Each recipient list is split on ';' with
        /// empty entries dropped and each address trimmed. With kopiaBcc, the sender's own address
        /// is added to BCC. An address MailboxAddress.Parse cannot read throws, so nothing is sent
        /// and its error message is shown.
        /// </summary>
        public void wyslijemail(string nadawca, string nazwa, string odbiorca, string odbiorcaDW, string odbiorcaUDW, string serwer, string user, string haslo, int port, bool hasloWychodzace, bool ssl, bool testowa, string temat, string wiadomosc, bool kopiaBcc)
        {
            try
            {
                try
                {
                    // Tworzenie wiadomości e-mail
                    var message = new MimeMessage();
                    message.From.Add(new MailboxAddress(nazwa, nadawca));
                    // Obsługa wielu odbiorców (jeśli w odbiorca znajduje się więcej niż jeden adres e-mail, to zostanie podzielony na listę i każdy zostanie dodany)
                    if (!string.IsNullOrWhiteSpace(odbiorca))
                    {
                        foreach (var email in odbiorca.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            message.To.Add(MailboxAddress.Parse(email.Trim()));
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(odbiorcaDW))
                    {
                        foreach (var email in odbiorcaDW.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            message.Cc.Add(MailboxAddress.Parse(email.Trim()));
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(odbiorcaUDW))
                    {
                        foreach (var email in odbiorcaUDW.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            message.Bcc.Add(MailboxAddress.Parse(email.Trim()));
                        }
                    }
                    if (kopiaBcc == true)
                    {
                        message.Bcc.Add(MailboxAddress.Parse(nadawca.Trim()));
                    }
                    message.Subject = temat;
                    // Tworzenie treści e-maila (HTML)
                    var bodyBuilder = new BodyBuilder { HtmlBody = wiadomosc };
                    // The body is HTML only, with no plain-text alternative.
                    message.Body = bodyBuilder.ToMessageBody();

                    // Wysyłanie wiadomości e-mail
                    using (var client = new SmtpClient())
                    {
                        try
                        {
                            // SecureSocketOptions.Auto leaves the choice of TLS mode to MailKit.
                            // The ssl argument is not passed here.
                            client.Connect(serwer, port, SecureSocketOptions.Auto);
                            client.Authenticate(user, haslo);
                            client.Send(message);
                            client.Disconnect(true);
                            // Shown only after Send and Disconnect both succeed.
                            MessageBox.Show("Wysłano wiadomość\r\nDo: " + odbiorca + "\r\nDW: " + odbiorcaDW + "\r\nUDW: " + odbiorcaUDW, "Wiadomość e-mail", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        catch (Exception e1)
                        {
                            // Adds a prefix to the SMTP error and rethrows it, so the catch below
                            // shows it to the user.
                            throw new Exception("Błąd podczas wysyłania e-maila: " + e1.Message);
                        }
                    }
                }
                catch (Exception f)
                {
                    MessageBox.Show(f.Message);
                }
            }
            catch (Exception e2)
            {
                MessageBox.Show("Najczęstrzym błędem jest nr portu, zmień lub ustaw pole port na 25 lub 587 \r\nMasz problemy z naszym programem dzwoń: 555 010 010 \r\n\r\n bląd " + e2.Message);
            }
        }

        /// <summary>
        /// Builds a command line from the connection and user settings and starts
        /// SMSwysylka\program.exe from the application folder. It does not wait for the program to
        /// exit.
        /// </summary>
        public void otworzNewsNEX()
        {
            string sqlp = AppSettingManager.GetApplicationSettingActual("sqlPass");
            // When the database name contains "_nex_", the password is passed with a fixed prefix.
            if (AppSettingManager.GetApplicationSettingActual("sqlBaza").Contains("_nex_")) sqlp = "xen" + AppSettingManager.GetApplicationSettingActual("sqlPass");
            string arg = "";
            // Each value is wrapped in double quotes and preceded by a space. Arguments are
            // positional, so moving a line here changes which value lands in which position.
            arg += " \"" + Properties.Settings.Default.connectString + "\"";
            arg += " \"" + AppSettingManager.GetApplicationSettingActual("sqlSerwer") + "\"";
            arg += " \"" + AppSettingManager.GetApplicationSettingActual("sqlBaza") + "\"";
            arg += " \"" + AppSettingManager.GetApplicationSettingActual("sqlLogowanie") + "\"";
            arg += " \"" + AppSettingManager.GetApplicationSettingActual("sqlUser") + "\"";
            arg += " \"" + sqlp + "\"";
            arg += " \"" + Properties.Settings.Default.programUzytkownikId + "\"";
            arg += " \"" + Properties.Settings.Default.programUzytkownikHaslo + "\"";
            arg += " \"" + Properties.Settings.Default.programWybrany + "\"";
            arg += " \"" + Properties.Settings.Default.programWspolpraca + "\"";
            arg += " \"" + Properties.Settings.Default.SubiektNIP + "\"";
            arg += " \"" + Properties.Settings.Default.SMShaslo + "\"";
            arg += " \"" + Properties.Settings.Default.SMSwysylajacy + "\"";
            arg += " \"" + Properties.Settings.Default.programWybranyPrzeznaczenie + "\"";
            arg += " \"" + Properties.Settings.Default.Demo.ToString() + "\"";
            arg += " \"" + Properties.Settings.Default.SMScentrum + "\"";
            arg += " \"" + "pelnyekran" + "\"";
            string A_file = System.Windows.Forms.Application.StartupPath + "\\SMSwysylka\\program.exe";
            Process p = new Process();
            p.StartInfo.Arguments = arg;
            p.StartInfo.FileName = A_file;
            // Sets the working directory to the executable's folder, so relative paths in the
            // started program resolve there.
            p.StartInfo.WorkingDirectory = System.IO.Path.GetDirectoryName(A_file);
            // Start returns at once, and the exit code is never read.
            p.Start();
        }
    }
}
