using System;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// The message before sending: recipients (To, Cc, Bcc, separated with ';'), subject and the HTML document shown
    /// in webBrowser1; the user's header and footer can be put into the document. OK sends, Cancel drops the message.
    /// </summary>
    public partial class wyslijEmailEdycja : Form
    {
        public string dokument = "";
        public string stopka = "";
        public string naglowek = "";

        public wyslijEmailEdycja()
        {
            InitializeComponent();
        }

        private void wyslijEmailEdycja_Load(object sender, EventArgs e)
        {
            webBrowser1.DocumentText = dokument;
        }

        private void btNaglowek_Click(object sender, EventArgs e)
        {
            dokument = wstawPoBody(webBrowser1.DocumentText, naglowek);
            webBrowser1.DocumentText = dokument;
        }

        private void btStopka_Click(object sender, EventArgs e)
        {
            string tresc = webBrowser1.DocumentText;
            int koniec = tresc.LastIndexOf("</BODY>", StringComparison.OrdinalIgnoreCase);
            dokument = koniec < 0 ? tresc + stopka : tresc.Insert(koniec, stopka);
            webBrowser1.DocumentText = dokument;
        }

        // The text goes straight after the opening BODY tag, or at the start when the document has none.
        private static string wstawPoBody(string tresc, string tekst)
        {
            int body = tresc.IndexOf("<BODY", StringComparison.OrdinalIgnoreCase);
            if (body < 0) return tekst + tresc;
            int koniecTagu = tresc.IndexOf('>', body);
            if (koniecTagu < 0) return tekst + tresc;
            return tresc.Insert(koniecTagu + 1, tekst);
        }

        private void btWyslij_Click(object sender, EventArgs e)
        {
            if (textDo.Text.Trim() == "" && textDoDW.Text.Trim() == "" && textDoUDW.Text.Trim() == "")
            {
                MessageBox.Show("Wpisz adres odbiorcy.");
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
