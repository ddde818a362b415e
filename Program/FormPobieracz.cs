/*
 * Runs one download inside a modal dialog: showing the form starts an asynchronous WebClient
 * transfer, whose progress events drive the bar and whose completion handler chooses the result,
 * and setting DialogResult closes the form. The klient field links the start to the cancel button.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Downloads the file at adres to sciezka, showing the progress; the dialog ends with OK once the file is
    /// complete, with Cancel when the download fails or the user stops it (the partial file is then removed).
    /// </summary>
    public class FormPobieracz : Form
    {
        private readonly string adres;
        private readonly string sciezka;
        private WebClient klient;
        private ProgressBar pbPostep;
        private Label laOpis;
        private Button btAnuluj;

        public FormPobieracz(string adres, string sciezka)
        {
            this.adres = adres;
            this.sciezka = sciezka;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pbPostep = new System.Windows.Forms.ProgressBar();
            this.laOpis = new System.Windows.Forms.Label();
            this.btAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laOpis
            // 
            this.laOpis.Location = new System.Drawing.Point(12, 9);
            this.laOpis.Name = "laOpis";
            this.laOpis.Size = new System.Drawing.Size(460, 36);
            this.laOpis.TabIndex = 0;
            // 
            // pbPostep
            // 
            this.pbPostep.Location = new System.Drawing.Point(12, 50);
            this.pbPostep.Name = "pbPostep";
            this.pbPostep.Size = new System.Drawing.Size(460, 23);
            this.pbPostep.TabIndex = 1;
            // 
            // btAnuluj
            // 
            this.btAnuluj.Location = new System.Drawing.Point(387, 84);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(85, 26);
            this.btAnuluj.TabIndex = 2;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // FormPobieracz
            // 
            this.ClientSize = new System.Drawing.Size(484, 120);
            this.Controls.Add(this.laOpis);
            this.Controls.Add(this.pbPostep);
            this.Controls.Add(this.btAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPobieracz";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pobieranie";
            this.Shown += new System.EventHandler(this.FormPobieracz_Shown);
            this.ResumeLayout(false);
        }

        private void FormPobieracz_Shown(object sender, EventArgs e)
        {
            laOpis.Text = "Pobieram " + Path.GetFileName(sciezka) + "\r\ndo " + Path.GetDirectoryName(sciezka);
            try
            {
                // The target folder is created first so the download can write into folders that
                // don't exist yet.
                Directory.CreateDirectory(Path.GetDirectoryName(sciezka));
                klient = new WebClient();
                klient.DownloadProgressChanged += (s, a) => pbPostep.Value = a.ProgressPercentage;
                klient.DownloadFileCompleted += pobrano;
                klient.DownloadFileAsync(new Uri(adres), sciezka);
            }
            catch (Exception ex)
            {
                // Errors before the transfer begins, such as a malformed address, end the dialog
                // here rather than in pobrano.
                MessageBox.Show(ex.Message, "Pobieranie");
                DialogResult = DialogResult.Cancel;
            }
        }

        private void pobrano(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
            {
                // A failed delete is ignored so the dialog still closes.
                try { File.Delete(sciezka); } catch { }
                // A user cancel closes silently, and only real errors are shown.
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, "Pobieranie");
                }
                DialogResult = DialogResult.Cancel;
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            if (klient != null && klient.IsBusy)
            {
                // CancelAsync only asks the download to stop, so the dialog closes later, when
                // pobrano sees Cancelled and removes the partial file.
                klient.CancelAsync();
                return;
            }
            DialogResult = DialogResult.Cancel;
        }
    }
}
