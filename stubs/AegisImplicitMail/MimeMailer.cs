// Stand-in for AegisImplicitMail (MimeMailMessage, MimeMailAddress, MimeAttachment, MimeMailer): the called members only; the message is handed to MailKit, which sends it over SMTP.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Mail;
using MailKit.Security;
using MimeKit;

namespace AegisImplicitMail
{
    public enum SslMode { None, Ssl, Tls, Auto }

    public enum AuthenticationType { None, Base64, PlainText }

    public class MimeMailAddress
    {
        public MimeMailAddress(string address) : this(address, "") { }
        public MimeMailAddress(string address, string displayName)
        {
            Address = address;
            DisplayName = displayName ?? "";
        }
        public string Address { get; }
        public string DisplayName { get; }
    }

    public class MimeAttachment
    {
        public MimeAttachment(string fileName) { FileName = fileName; }
        public string FileName { get; }
    }

    /// <summary>Recipient list: addresses are added as text.</summary>
    public class MimeAddressCollection : List<string> { }

    public class MimeMailMessage
    {
        public MimeMailAddress From { get; set; }
        public MimeAddressCollection To { get; } = new MimeAddressCollection();
        public MimeAddressCollection CC { get; } = new MimeAddressCollection();
        public MimeAddressCollection Bcc { get; } = new MimeAddressCollection();
        public string Subject { get; set; } = "";
        public string Body { get; set; } = "";
        public bool IsBodyHtml { get; set; }
        public List<MimeAttachment> Attachments { get; } = new List<MimeAttachment>();

        internal MimeMessage DoMimeKit()
        {
            var m = new MimeMessage();
            m.From.Add(new MailboxAddress(From.DisplayName, From.Address));
            foreach (var a in To) m.To.Add(MailboxAddress.Parse(a));
            foreach (var a in CC) m.Cc.Add(MailboxAddress.Parse(a));
            foreach (var a in Bcc) m.Bcc.Add(MailboxAddress.Parse(a));
            m.Subject = Subject;
            var b = new BodyBuilder();
            if (IsBodyHtml) b.HtmlBody = Body; else b.TextBody = Body;
            foreach (var z in Attachments) b.Attachments.Add(z.FileName);
            m.Body = b.ToMessageBody();
            return m;
        }
    }

    public class MimeMailer
    {
        public MimeMailer(string host, int port)
        {
            Host = host;
            Port = port;
        }
        public string Host { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public SslMode SslType { get; set; } = SslMode.None;
        public AuthenticationType AuthenticationMode { get; set; } = AuthenticationType.None;
        public int Timeout { get; set; } = 100000;

        /// <summary>Raised before SendMail returns; Error holds the failure, if any.</summary>
        public event SendCompletedEventHandler SendCompleted;

        public void SendMail(MimeMailMessage message)
        {
            Exception blad = null;
            try
            {
                using (var smtp = new MailKit.Net.Smtp.SmtpClient())
                {
                    smtp.Timeout = Timeout;
                    var opcje = SslType == SslMode.Ssl ? SecureSocketOptions.SslOnConnect
                        : SslType == SslMode.Tls ? SecureSocketOptions.StartTls
                        : SslType == SslMode.Auto ? SecureSocketOptions.Auto
                        : SecureSocketOptions.None;
                    smtp.Connect(Host, Port, opcje);
                    if (AuthenticationMode != AuthenticationType.None)
                        smtp.Authenticate(User, Password);
                    smtp.Send(message.DoMimeKit());
                    smtp.Disconnect(true);
                }
            }
            catch (Exception e)
            {
                blad = e;
            }
            SendCompleted?.Invoke(this, new AsyncCompletedEventArgs(blad, false, null));
        }
    }
}
