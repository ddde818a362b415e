using System;
using System.Windows.Forms;
using System.IO;
#pragma warning disable CS0105
#pragma warning restore CS0105
using System.Runtime.InteropServices;

namespace Program
{
    public partial class Drukuj : System.Windows.Forms.Form
    {
        private static readonly string KatalogQR = Path.Combine(Path.GetTempPath(), "KsefQR");

        public static class EmlBuilder
        {
            public static string CreateEml(string subject, string body, string attachmentPath, string recipient)
            {
                // A random GUID keeps the boundary from appearing inside the body or the base64
                // data, which would split the message.
                string boundary = "====BOUNDARY_" + Guid.NewGuid().ToString("N");
                string fileName = Path.GetFileName(attachmentPath);
                string emlPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".eml");
                // InsertLineBreaks wraps the base64 at 76 characters per line, the maximum line
                // length MIME allows; one unbroken line would exceed it.
                string base64 = Convert.ToBase64String(File.ReadAllBytes(attachmentPath), Base64FormattingOptions.InsertLineBreaks);
                var sb = new System.Text.StringBuilder();
                // The empty From header lets the mail client fill in the sending account when the
                // draft is opened.
                sb.AppendLine("From:");
                sb.AppendLine("Date: " + DateTime.Now.ToString("ddd, dd MMM yyyy HH:mm:ss zzz", System.Globalization.CultureInfo.InvariantCulture));
                // X-Unsent: 1 makes mail clients such as Outlook open the file as an editable
                // draft rather than a received message.
                sb.AppendLine("X-Unsent: 1");
                if (!string.IsNullOrWhiteSpace(recipient))
                    sb.AppendLine("To: " + recipient);
                sb.AppendLine("Subject: " + subject);
                sb.AppendLine("MIME-Version: 1.0");
                sb.AppendLine("Content-Type: multipart/mixed; boundary=\"" + boundary + "\"");
                // The blank line ends the headers; without it the first boundary would be read as
                // a header.
                sb.AppendLine();
                sb.AppendLine("--" + boundary);
                sb.AppendLine("Content-Type: text/plain; charset=\"utf-8\"");
                sb.AppendLine("Content-Transfer-Encoding: 8bit");
                sb.AppendLine();
                sb.AppendLine(body);
                sb.AppendLine();
                sb.AppendLine("--" + boundary);
                sb.AppendLine("Content-Type: application/pdf; name=\"" + fileName + "\"");
                sb.AppendLine("Content-Disposition: attachment; filename=\"" + fileName + "\"");
                sb.AppendLine("Content-Transfer-Encoding: base64");
                sb.AppendLine();
                sb.AppendLine(base64);
                // The closing boundary needs the trailing "--" to mark the end of the multipart
                // body.
                sb.AppendLine("--" + boundary + "--");
                File.WriteAllText(emlPath, sb.ToString(), System.Text.Encoding.UTF8);
                return emlPath;
            }

            public static void OpenEml(string emlPath)
            {
                // Opens the file with whatever program is associated with .eml, so no particular
                // mail client is required.
                System.Diagnostics.Process.Start(emlPath);
            }
        }
        public static class myPrinters
        {
            [DllImport("Winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
            public static extern bool SetDefaultPrinter(string Name);
        }
        /// <summary>
        /// WebBrowser that also keeps the HTML given to DocumentText and gives it back, so the page is read as it was
        /// written also where the control has no page engine (Mono).
        /// </summary>
        public class PrzegladarkaHtml : WebBrowser
        {
            private string dokumentHtml = "";
            public new string DocumentText
            {
                get { return dokumentHtml; }
                set { dokumentHtml = value ?? ""; base.DocumentText = value; }
            }

            // Without a page engine, once any WebBrowser has been disposed (also by the finalizer) Mono's Navigate and
            // reload throw NullReferenceException. WinForms calls Refresh when the window is enabled again after a
            // dialog, and the throw there leaves the window disabled: the control is then only repainted, and the page
            // stays what DocumentText holds.
            public new void Navigate(string urlString)
            {
                try { base.Navigate(urlString); }
                catch (NullReferenceException) { }
            }

            public override void Refresh()
            {
                try { base.Refresh(); }
                catch (NullReferenceException) { Invalidate(); }
            }
        }
        /// <summary>
        /// ComboBox whose SelectedValue is set as on .NET also under Mono: the value is first converted to the type of
        /// the list's values (an empty text for numeric ids throws FormatException and the selection stays), then the
        /// first equal item is selected, or none.
        /// </summary>
        public class ListaWzorcow : ComboBox
        {
            public new object SelectedValue
            {
                get { return base.SelectedValue; }
                set
                {
                    for (int i = 0; i < Items.Count; i++)
                    {
                        object wartosc = FilterItemOnProperty(Items[i], ValueMember);
                        if (wartosc != null && wartosc.Equals(Convert.ChangeType(value, wartosc.GetType())))
                        {
                            SelectedIndex = i;
                            return;
                        }
                    }
                    SelectedIndex = -1;
                }
            }
        }
    }
}
