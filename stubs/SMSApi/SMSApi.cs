// Stand-in for the SMSAPI.pl C# client (SMSApi.Api: Client, SMSFactory, ActionSend()…Execute(), the four exceptions); the gateway is a plain stand-in that records each message (to, sender, text) in a file.
using System;
using System.Configuration;
using System.IO;
using SMSApi.Api.Action;
using SMSApi.Api.Response;

namespace SMSApi.Api
{
    public class Client
    {
        public Client(string username) { Username = username; }
        public string Username { get; }
        public string Password { get; private set; }

        public Client SetPasswordRAW(string password)
        {
            Password = password;
            return this;
        }
    }

    public class SMSFactory
    {
        private readonly Client client;
        public SMSFactory(Client client) { this.client = client; }
        public SMSSend ActionSend() => new SMSSend(client);
    }

    public class ActionException : Exception { public ActionException(string message) : base(message) { } }
    public class ClientException : Exception { public ClientException(string message) : base(message) { } }
    public class HostException : Exception { public HostException(string message) : base(message) { } }
    public class ProxyException : Exception { public ProxyException(string message) : base(message) { } }

    /// <summary>
    /// The gateway stand-in: one tab-separated line per message (time, login, to, sender, text) appended to the
    /// file named by the SMSAPI_STANDIN_FILE environment variable, else by the appSettings key SMSApiStandInFile of
    /// the program's config, else smsapi-standin.txt beside the program.
    /// </summary>
    internal static class Bramka
    {
        internal static string Plik()
        {
            var p = Environment.GetEnvironmentVariable("SMSAPI_STANDIN_FILE");
            if (string.IsNullOrEmpty(p)) p = ConfigurationManager.AppSettings["SMSApiStandInFile"];
            if (string.IsNullOrEmpty(p)) p = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "smsapi-standin.txt");
            return p;
        }

        internal static void Zapisz(Client client, string to, string sender, string text)
        {
            string pole(string s) => (s ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
            var plik = Plik();
            var kat = Path.GetDirectoryName(Path.GetFullPath(plik));
            Directory.CreateDirectory(kat);
            File.AppendAllText(plik, string.Join("\t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), pole(client.Username), pole(to), pole(sender), pole(text)) + "\n");
        }
    }
}

namespace SMSApi.Api.Response
{
    public class Status
    {
        public int Count { get; internal set; }
    }
}

namespace SMSApi.Api.Action
{
    public class SMSSend
    {
        private readonly Client client;
        private string text, to, sender;
        internal SMSSend(Client client) { this.client = client; }

        public SMSSend SetText(string text) { this.text = text; return this; }
        public SMSSend SetTo(string to) { this.to = to; return this; }
        public SMSSend SetSender(string sender) { this.sender = sender; return this; }

        public Status Execute()
        {
            if (string.IsNullOrEmpty(client.Username) || string.IsNullOrEmpty(client.Password))
                throw new ClientException("Authorization failed");
            if (string.IsNullOrEmpty(to))
                throw new ActionException("No recipient");
            if (string.IsNullOrEmpty(text))
                throw new ActionException("Message is empty");
            Bramka.Zapisz(client, to, sender, text);
            return new Status { Count = 1 };
        }
    }
}
