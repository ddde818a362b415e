// Stand-in for Microsoft.Office.Interop.Outlook and Outlook (a Windows program): a new mail item, and Display records
// the draft (recipient, subject, body, attachments) to the file named by OUTLOOK_PLIK (default: outlook_szkice.txt in
// the temp folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }

    public class Application
    {
        public object CreateItem(OlItemType rodzaj)
        {
            return new MailItem();
        }
    }

    public class Attachments
    {
        internal readonly List<string> pliki = new List<string>();

        /// <summary>
        /// Outlook's Add returns an Attachment object, while this stub returns the path as a string
        /// and ignores the type, position and display name arguments.
        /// </summary>
        public object Add(object zrodlo, object rodzaj, object pozycja, object nazwa)
        {
            string plik = zrodlo.ToString();
            if (!File.Exists(plik)) throw new FileNotFoundException("Nie można odnaleźć pliku załącznika.", plik);
            pliki.Add(plik);
            return plik;
        }
    }

    public class MailItem
    {
        public string To { get; set; } = "";
        public string Subject { get; set; } = "";
        public string Body { get; set; } = "";
        public Attachments Attachments { get; } = new Attachments();

        public void Display(object modalny)
        {
            string plik = Environment.GetEnvironmentVariable("OUTLOOK_PLIK");
            if (string.IsNullOrEmpty(plik)) plik = Path.Combine(Path.GetTempPath(), "outlook_szkice.txt");
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("To: " + To);
            sb.AppendLine("Subject: " + Subject);
            foreach (string z in Attachments.pliki) sb.AppendLine("Attachment: " + z);
            sb.AppendLine();
            sb.AppendLine(Body);
            sb.AppendLine("----");
            File.AppendAllText(plik, sb.ToString(), new UTF8Encoding(false));
        }
    }
}
