using System;
using System.Drawing;
using System.Windows.Forms;

namespace program
{
    /// <summary>
    /// Preview of one message: dokument holds its text (HTML for e-mail), shown as a page and as
    /// source.
    /// </summary>
    public class Podgląd : Form
    {
        public string dokument = "";
        private TabControl tabControl1;
        private TabPage tabStrona;
        private TabPage tabZrodlo;
        private WebBrowser webBrowser1;
        private TextBox textZrodlo;

        public Podgląd()
        {
            webBrowser1 = new WebBrowser { Dock = DockStyle.Fill };
            textZrodlo = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = true };
            tabStrona = new TabPage("Podgląd");
            tabZrodlo = new TabPage("Treść");
            tabStrona.Controls.Add(webBrowser1);
            tabZrodlo.Controls.Add(textZrodlo);
            tabControl1 = new TabControl { Dock = DockStyle.Fill };
            tabControl1.TabPages.Add(tabStrona);
            tabControl1.TabPages.Add(tabZrodlo);
            Controls.Add(tabControl1);
            ClientSize = new Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Podgląd";
            Load += Podgląd_Load;
        }

        private void Podgląd_Load(object sender, EventArgs e)
        {
            textZrodlo.Text = dokument;
            try
            {
                webBrowser1.DocumentText = dokument;
            }
            catch
            {
                tabControl1.SelectedTab = tabZrodlo;
            }
        }
    }
}
