namespace Program
{
    partial class Towary
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Towary));
            this.tMenu = new System.Windows.Forms.ToolStrip();
            this.tBtOpcje = new System.Windows.Forms.ToolStripButton();
            this.tBtPliki = new System.Windows.Forms.ToolStripButton();
            this.tBtBazarSynch = new System.Windows.Forms.ToolStripButton();
            this.panelGora = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.textSzukaj = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cbgrupa = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbBazarGrupa = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbBranza = new System.Windows.Forms.ComboBox();
            this.btBazarUstawienia = new System.Windows.Forms.Button();
            this.btSynchronizuj = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tabTowary = new System.Windows.Forms.TabControl();
            this.tabAktywne = new System.Windows.Forms.TabPage();
            this.tabNieaktywne = new System.Windows.Forms.TabPage();
            this.dgvKH = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.bazarNEXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grupaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wszyscyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zmieńKomunikatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zmieńPodatekRyczałtowyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zmieńPodatekRyczałtowyDlaUsługJednorazowychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ustawJakoNieaktywnyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.tMenu.SuspendLayout();
            this.panelGora.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabTowary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvKH)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMenu
            // 
            this.tMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBtOpcje,
            this.tBtPliki,
            this.tBtBazarSynch});
            this.tMenu.Location = new System.Drawing.Point(0, 0);
            this.tMenu.Name = "tMenu";
            this.tMenu.Size = new System.Drawing.Size(1000, 25);
            this.tMenu.TabIndex = 0;
            // 
            // tBtOpcje
            // 
            this.tBtOpcje.Name = "tBtOpcje";
            this.tBtOpcje.Text = "Opcje dodatkowe";
            this.tBtOpcje.Click += new System.EventHandler(this.tBtOpcje_Click);
            // 
            // tBtPliki
            // 
            this.tBtPliki.Name = "tBtPliki";
            this.tBtPliki.Text = "Pliki";
            this.tBtPliki.Click += new System.EventHandler(this.tBtPliki_Click);
            // 
            // tBtBazarSynch
            // 
            this.tBtBazarSynch.Name = "tBtBazarSynch";
            this.tBtBazarSynch.Text = "BazarNEX";
            this.tBtBazarSynch.Click += new System.EventHandler(this.tBtBazarSynch_Click);
            // 
            // panelGora
            // 
            this.panelGora.Controls.Add(this.label1);
            this.panelGora.Controls.Add(this.textSzukaj);
            this.panelGora.Controls.Add(this.button3);
            this.panelGora.Controls.Add(this.label3);
            this.panelGora.Controls.Add(this.cbgrupa);
            this.panelGora.Controls.Add(this.pictureBox1);
            this.panelGora.Controls.Add(this.label4);
            this.panelGora.Controls.Add(this.cbBazarGrupa);
            this.panelGora.Controls.Add(this.label5);
            this.panelGora.Controls.Add(this.cbBranza);
            this.panelGora.Controls.Add(this.btBazarUstawienia);
            this.panelGora.Controls.Add(this.btSynchronizuj);
            this.panelGora.Controls.Add(this.label2);
            this.panelGora.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGora.Location = new System.Drawing.Point(0, 25);
            this.panelGora.Name = "panelGora";
            this.panelGora.Size = new System.Drawing.Size(1000, 64);
            this.panelGora.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Name = "label1";
            this.label1.Text = "Szukaj:";
            // 
            // textSzukaj
            // 
            this.textSzukaj.Location = new System.Drawing.Point(60, 7);
            this.textSzukaj.Name = "textSzukaj";
            this.textSzukaj.Size = new System.Drawing.Size(220, 20);
            this.textSzukaj.TabIndex = 0;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(286, 5);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 24);
            this.button3.TabIndex = 1;
            this.button3.Text = "Szukaj";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(375, 10);
            this.label3.Name = "label3";
            this.label3.Text = "Grupa:";
            // 
            // cbgrupa
            // 
            this.cbgrupa.Location = new System.Drawing.Point(420, 7);
            this.cbgrupa.Name = "cbgrupa";
            this.cbgrupa.Size = new System.Drawing.Size(150, 21);
            this.cbgrupa.TabIndex = 2;
            this.cbgrupa.Text = " Dowolna";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(574, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 40);
            this.label4.Name = "label4";
            this.label4.Text = "BazarNEX:";
            // 
            // cbBazarGrupa
            // 
            this.cbBazarGrupa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBazarGrupa.Items.AddRange(new object[] {
            " Dowolna",
            "Nie",
            "Grupa",
            "Wszyscy"});
            this.cbBazarGrupa.Location = new System.Drawing.Point(70, 37);
            this.cbBazarGrupa.Name = "cbBazarGrupa";
            this.cbBazarGrupa.Size = new System.Drawing.Size(120, 21);
            this.cbBazarGrupa.TabIndex = 3;
            this.cbBazarGrupa.SelectedIndexChanged += new System.EventHandler(this.cbBazarGrupa_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(200, 40);
            this.label5.Name = "label5";
            this.label5.Text = "Branża:";
            // 
            // cbBranza
            // 
            this.cbBranza.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBranza.Location = new System.Drawing.Point(250, 37);
            this.cbBranza.Name = "cbBranza";
            this.cbBranza.Size = new System.Drawing.Size(150, 21);
            this.cbBranza.TabIndex = 4;
            this.cbBranza.SelectedIndexChanged += new System.EventHandler(this.cbBranza_SelectedIndexChanged);
            // 
            // btBazarUstawienia
            // 
            this.btBazarUstawienia.Location = new System.Drawing.Point(410, 35);
            this.btBazarUstawienia.Name = "btBazarUstawienia";
            this.btBazarUstawienia.Size = new System.Drawing.Size(160, 24);
            this.btBazarUstawienia.TabIndex = 5;
            this.btBazarUstawienia.Text = "Ustawienia BazarNEX";
            this.btBazarUstawienia.Click += new System.EventHandler(this.btBazarUstawienia_Click);
            // 
            // btSynchronizuj
            // 
            this.btSynchronizuj.Location = new System.Drawing.Point(600, 5);
            this.btSynchronizuj.Name = "btSynchronizuj";
            this.btSynchronizuj.Size = new System.Drawing.Size(110, 24);
            this.btSynchronizuj.TabIndex = 6;
            this.btSynchronizuj.Text = "Synchronizuj";
            this.btSynchronizuj.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(600, 40);
            this.label2.Name = "label2";
            this.label2.Text = "";
            // 
            // tabTowary
            // 
            this.tabTowary.Controls.Add(this.tabAktywne);
            this.tabTowary.Controls.Add(this.tabNieaktywne);
            this.tabTowary.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabTowary.Location = new System.Drawing.Point(0, 89);
            this.tabTowary.Name = "tabTowary";
            this.tabTowary.SelectedIndex = 0;
            this.tabTowary.Size = new System.Drawing.Size(1000, 22);
            this.tabTowary.TabIndex = 2;
            this.tabTowary.SelectedIndexChanged += new System.EventHandler(this.tabTowary_SelectedIndexChanged);
            // 
            // tabAktywne
            // 
            this.tabAktywne.Name = "tabAktywne";
            this.tabAktywne.Text = "Aktywne";
            // 
            // tabNieaktywne
            // 
            this.tabNieaktywne.Name = "tabNieaktywne";
            this.tabNieaktywne.Text = "Nieaktywne";
            // 
            // dgvKH
            // 
            this.dgvKH.AllowUserToAddRows = false;
            this.dgvKH.AllowUserToDeleteRows = false;
            this.dgvKH.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvKH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvKH.Location = new System.Drawing.Point(0, 111);
            this.dgvKH.Name = "dgvKH";
            this.dgvKH.ReadOnly = true;
            this.dgvKH.RowHeadersVisible = false;
            this.dgvKH.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvKH.Size = new System.Drawing.Size(1000, 489);
            this.dgvKH.TabIndex = 3;
            this.dgvKH.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvKH_CellDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bazarNEXToolStripMenuItem,
            this.zmieńKomunikatToolStripMenuItem,
            this.zmieńPodatekRyczałtowyToolStripMenuItem,
            this.zmieńPodatekRyczałtowyDlaUsługJednorazowychToolStripMenuItem,
            this.ustawJakoNieaktywnyToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // bazarNEXToolStripMenuItem
            // 
            this.bazarNEXToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nieToolStripMenuItem,
            this.grupaToolStripMenuItem,
            this.wszyscyToolStripMenuItem});
            this.bazarNEXToolStripMenuItem.Name = "bazarNEXToolStripMenuItem";
            this.bazarNEXToolStripMenuItem.Text = "BazarNEX";
            // 
            // nieToolStripMenuItem
            // 
            this.nieToolStripMenuItem.Name = "nieToolStripMenuItem";
            this.nieToolStripMenuItem.Text = "Nie";
            this.nieToolStripMenuItem.Click += new System.EventHandler(this.nieToolStripMenuItem_Click);
            // 
            // grupaToolStripMenuItem
            // 
            this.grupaToolStripMenuItem.Name = "grupaToolStripMenuItem";
            this.grupaToolStripMenuItem.Text = "Grupa";
            this.grupaToolStripMenuItem.Click += new System.EventHandler(this.grupaToolStripMenuItem_Click);
            // 
            // wszyscyToolStripMenuItem
            // 
            this.wszyscyToolStripMenuItem.Name = "wszyscyToolStripMenuItem";
            this.wszyscyToolStripMenuItem.Text = "Wszyscy";
            this.wszyscyToolStripMenuItem.Click += new System.EventHandler(this.wszyscyToolStripMenuItem_Click);
            // 
            // zmieńKomunikatToolStripMenuItem
            // 
            this.zmieńKomunikatToolStripMenuItem.Name = "zmieńKomunikatToolStripMenuItem";
            this.zmieńKomunikatToolStripMenuItem.Text = "Zmień komunikat";
            this.zmieńKomunikatToolStripMenuItem.Click += new System.EventHandler(this.zmieńKomunikatToolStripMenuItem_Click);
            // 
            // zmieńPodatekRyczałtowyToolStripMenuItem
            // 
            this.zmieńPodatekRyczałtowyToolStripMenuItem.Name = "zmieńPodatekRyczałtowyToolStripMenuItem";
            this.zmieńPodatekRyczałtowyToolStripMenuItem.Text = "Zmień podatek ryczałtowy";
            this.zmieńPodatekRyczałtowyToolStripMenuItem.Click += new System.EventHandler(this.zmieńPodatekRyczałtowyToolStripMenuItem_Click);
            // 
            // zmieńPodatekRyczałtowyDlaUsługJednorazowychToolStripMenuItem
            // 
            this.zmieńPodatekRyczałtowyDlaUsługJednorazowychToolStripMenuItem.Name = "zmieńPodatekRyczałtowyDlaUsługJednorazowychToolStripMenuItem";
            this.zmieńPodatekRyczałtowyDlaUsługJednorazowychToolStripMenuItem.Text = "Zmień podatek ryczałtowy dla usług jednorazowych";
            this.zmieńPodatekRyczałtowyDlaUsługJednorazowychToolStripMenuItem.Click += new System.EventHandler(this.zmieńPodatekRyczałtowyDlaUsługJednorazowychToolStripMenuItem_Click);
            // 
            // ustawJakoNieaktywnyToolStripMenuItem
            // 
            this.ustawJakoNieaktywnyToolStripMenuItem.Name = "ustawJakoNieaktywnyToolStripMenuItem";
            this.ustawJakoNieaktywnyToolStripMenuItem.Text = "Ustaw jako nieaktywny";
            this.ustawJakoNieaktywnyToolStripMenuItem.Click += new System.EventHandler(this.ustawJakoNieaktywnyToolStripMenuItem_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // Towary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(217, 231, 247);
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.dgvKH);
            this.Controls.Add(this.tabTowary);
            this.Controls.Add(this.panelGora);
            this.Controls.Add(this.tMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Towary";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Towary i usługi";
            this.Load += new System.EventHandler(this.Towary_Load);
            this.tMenu.ResumeLayout(false);
            this.tMenu.PerformLayout();
            this.panelGora.ResumeLayout(false);
            this.panelGora.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabTowary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvKH)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip tMenu;
        private System.Windows.Forms.ToolStripButton tBtOpcje;
        private System.Windows.Forms.ToolStripButton tBtPliki;
        private System.Windows.Forms.ToolStripButton tBtBazarSynch;
        private System.Windows.Forms.Panel panelGora;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textSzukaj;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbgrupa;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbBazarGrupa;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbBranza;
        private System.Windows.Forms.Button btBazarUstawienia;
        private System.Windows.Forms.Button btSynchronizuj;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl tabTowary;
        private System.Windows.Forms.TabPage tabAktywne;
        private System.Windows.Forms.TabPage tabNieaktywne;
        private System.Windows.Forms.DataGridView dgvKH;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem bazarNEXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grupaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wszyscyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zmieńKomunikatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zmieńPodatekRyczałtowyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zmieńPodatekRyczałtowyDlaUsługJednorazowychToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ustawJakoNieaktywnyToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
