/*
 * A window for one document id. On load, and again after every helper run, it reads the document
 * number and its KSeF state from SQL Server into the label and the read-only text box. Each of the
 * four action buttons starts ksef\KSeF_ValraNex.exe with a command word and the id and blocks
 * until that program exits. The window then reloads the state, so whatever the helper wrote to the
 * database is shown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// KSeF window of one sales document: its KSeF number, status and log, and the KSeF helper
    /// (ksef\KSeF_ValraNex.exe) started for it: online send, offline QR codes, UPO, PDF with the QR codes.
    /// </summary>
    public class KSeF : Form
    {
        /// <summary>
        /// Used both as the SQL parameter and as a command-line argument; typ only prefixes the
        /// label and the title.
        /// </summary>
        private readonly string dokId;
        private readonly string typ;
        private Label laDokument;
        private TextBox txtStan;
        private FlowLayoutPanel panelPrzyciski;
        private Button btWyslij;
        private Button btOffline;
        private Button btUpo;
        private Button btPdf;
        private Button btZamknij;

        public KSeF(string dokId, string typ)
        {
            this.dokId = dokId;
            this.typ = typ;
            InitializeComponent();
        }

        /// <summary>
        /// txtStan is added first, so WinForms docks it last and it fills whatever space the Top
        /// label and the Bottom panel leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.laDokument = new System.Windows.Forms.Label();
            this.txtStan = new System.Windows.Forms.TextBox();
            this.panelPrzyciski = new System.Windows.Forms.FlowLayoutPanel();
            this.btWyslij = new System.Windows.Forms.Button();
            this.btOffline = new System.Windows.Forms.Button();
            this.btUpo = new System.Windows.Forms.Button();
            this.btPdf = new System.Windows.Forms.Button();
            this.btZamknij = new System.Windows.Forms.Button();
            this.panelPrzyciski.SuspendLayout();
            this.SuspendLayout();
            // 
            // laDokument
            // 
            this.laDokument.Dock = System.Windows.Forms.DockStyle.Top;
            this.laDokument.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.laDokument.Name = "laDokument";
            this.laDokument.Size = new System.Drawing.Size(600, 30);
            this.laDokument.TabIndex = 0;
            this.laDokument.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtStan
            // 
            this.txtStan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStan.Multiline = true;
            this.txtStan.Name = "txtStan";
            this.txtStan.ReadOnly = true;
            this.txtStan.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtStan.TabIndex = 1;
            // 
            // panelPrzyciski
            // 
            this.panelPrzyciski.Controls.Add(this.btWyslij);
            this.panelPrzyciski.Controls.Add(this.btOffline);
            this.panelPrzyciski.Controls.Add(this.btUpo);
            this.panelPrzyciski.Controls.Add(this.btPdf);
            this.panelPrzyciski.Controls.Add(this.btZamknij);
            this.panelPrzyciski.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPrzyciski.Name = "panelPrzyciski";
            this.panelPrzyciski.Size = new System.Drawing.Size(600, 36);
            this.panelPrzyciski.TabIndex = 2;
            // 
            // btWyslij
            // 
            this.btWyslij.Name = "btWyslij";
            this.btWyslij.Size = new System.Drawing.Size(110, 26);
            this.btWyslij.TabIndex = 0;
            this.btWyslij.Text = "Wyślij do KSeF";
            this.btWyslij.Click += new System.EventHandler(this.btWyslij_Click);
            // 
            // btOffline
            // 
            this.btOffline.Name = "btOffline";
            this.btOffline.Size = new System.Drawing.Size(110, 26);
            this.btOffline.TabIndex = 1;
            this.btOffline.Text = "Kody QR offline";
            this.btOffline.Click += new System.EventHandler(this.btOffline_Click);
            // 
            // btUpo
            // 
            this.btUpo.Name = "btUpo";
            this.btUpo.Size = new System.Drawing.Size(110, 26);
            this.btUpo.TabIndex = 2;
            this.btUpo.Text = "Pokaż UPO";
            this.btUpo.Click += new System.EventHandler(this.btUpo_Click);
            // 
            // btPdf
            // 
            this.btPdf.Name = "btPdf";
            this.btPdf.Size = new System.Drawing.Size(110, 26);
            this.btPdf.TabIndex = 3;
            this.btPdf.Text = "PDF z kodami QR";
            this.btPdf.Click += new System.EventHandler(this.btPdf_Click);
            // 
            // btZamknij
            // 
            this.btZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btZamknij.Name = "btZamknij";
            this.btZamknij.Size = new System.Drawing.Size(110, 26);
            this.btZamknij.TabIndex = 4;
            this.btZamknij.Text = "Zamknij";
            // 
            // KSeF
            // 
            this.CancelButton = this.btZamknij;
            this.ClientSize = new System.Drawing.Size(600, 360);
            this.Controls.Add(this.txtStan);
            this.Controls.Add(this.panelPrzyciski);
            this.Controls.Add(this.laDokument);
            this.Name = "KSeF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "KSeF";
            this.Load += new System.EventHandler(this.KSeF_Load);
            this.panelPrzyciski.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void KSeF_Load(object sender, EventArgs e)
        {
            wczytajStan();
        }

        private void wczytajStan()
        {
            try
            {
                SqlConnection polaczenie = new SqlConnection(Properties.Settings.Default.connectString);
                // The left join still returns the document when it has no KSeF row; the missing
                // dokks_ values are DBNull and print as empty text.
                SqlDataAdapter adapter = new SqlDataAdapter(
                    "select dok_nrpelny, dok_NumerKSeF, dok_OfflineKSeF, dokks_Status, dokks_NrReferencyjny, dokks_Log " +
                    "from nex_wyp_dokumenty left join nex_wyp_dokumentyKsef on dokks_IdDok = dok_id where dok_id = @dokId", polaczenie);
                adapter.SelectCommand.Parameters.AddWithValue("@dokId", dokId);
                DataTable dokument = new DataTable();
                // Fill opens and closes the connection itself.
                adapter.Fill(dokument);
                // No row means no document with this id; the text box keeps its earlier content.
                if (dokument.Rows.Count == 0)
                {
                    laDokument.Text = typ + " (brak dokumentu " + dokId + ")";
                    return;
                }
                // Only the first row is shown if the join yields several.
                DataRow r = dokument.Rows[0];
                laDokument.Text = typ + " " + r["dok_nrpelny"];
                Text = "KSeF - " + typ + " " + r["dok_nrpelny"];
                txtStan.Text = "Numer KSeF: " + r["dok_NumerKSeF"] + "\r\n"
                    + "Offline: " + r["dok_OfflineKSeF"] + "\r\n"
                    + "Status: " + r["dokks_Status"] + "\r\n"
                    + "Numer referencyjny: " + r["dokks_NrReferencyjny"] + "\r\n\r\n"
                    + r["dokks_Log"];
            }
            catch (Exception ex)
            {
                // Connection or query errors replace the state text instead of raising.
                txtStan.Text = ex.Message;
            }
        }

        /// <summary>
        /// Runs ksef\KSeF_ValraNex.exe with the arguments, in its own folder, waits for it and shows the new state.
        /// </summary>
        private void uruchomKSeF(string argumenty)
        {
            try
            {
                string basePathLocal = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory));
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = Path.Combine(basePathLocal, "ksef", "KSeF_ValraNex.exe"),
                    Arguments = argumenty,
                    WorkingDirectory = Path.Combine(basePathLocal, "ksef")
                };
                Process process = new Process
                {
                    StartInfo = startInfo
                };
                process.Start();
                // Waits with no timeout, so the window is unresponsive until the helper exits; the
                // exit code is ignored.
                process.WaitForExit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Outside the try, so the state reloads even when the start failed.
            wczytajStan();
        }

        private void btWyslij_Click(object sender, EventArgs e)
        {
            // Arguments are joined with spaces and not quoted, e.g. "wysylka 125 1".
            uruchomKSeF("wysylka " + dokId + " " + Properties.Settings.Default.programUzytkownikId);
        }

        private void btOffline_Click(object sender, EventArgs e)
        {
            uruchomKSeF("offline " + dokId + " " + Properties.Settings.Default.programUzytkownikId);
        }

        private void btUpo_Click(object sender, EventArgs e)
        {
            uruchomKSeF("uposql " + dokId);
        }

        private void btPdf_Click(object sender, EventArgs e)
        {
            uruchomKSeF("pdfSprzedaz " + dokId);
        }
    }
}
