namespace KSeF_ValraNex
{
    partial class Form_ListaTowarow
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; w przeciwnym wypadku fałsz.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ListaTowarow));
            this.tableLayoutPanelGlowny = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelSzukaj = new System.Windows.Forms.TableLayoutPanel();
            this.lblSzukaj = new System.Windows.Forms.Label();
            this.txtSzukaj = new System.Windows.Forms.TextBox();
            this.lblLicznik = new System.Windows.Forms.Label();
            this.lblNaglowek = new System.Windows.Forms.Label();
            this.dgvTowary = new System.Windows.Forms.DataGridView();
            this.colTwId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRodzaj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSymbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOpis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKodKreskowy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKodyInne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanelDol = new System.Windows.Forms.TableLayoutPanel();
            this.lblPodpowiedz = new System.Windows.Forms.Label();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.timerSzukaj = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanelGlowny.SuspendLayout();
            this.tableLayoutPanelSzukaj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTowary)).BeginInit();
            this.tableLayoutPanelDol.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelGlowny
            // 
            this.tableLayoutPanelGlowny.ColumnCount = 1;
            this.tableLayoutPanelGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelGlowny.Controls.Add(this.tableLayoutPanelSzukaj, 0, 0);
            this.tableLayoutPanelGlowny.Controls.Add(this.lblNaglowek, 0, 1);
            this.tableLayoutPanelGlowny.Controls.Add(this.dgvTowary, 0, 2);
            this.tableLayoutPanelGlowny.Controls.Add(this.tableLayoutPanelDol, 0, 3);
            this.tableLayoutPanelGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelGlowny.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelGlowny.Name = "tableLayoutPanelGlowny";
            this.tableLayoutPanelGlowny.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanelGlowny.RowCount = 4;
            this.tableLayoutPanelGlowny.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGlowny.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGlowny.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelGlowny.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGlowny.Size = new System.Drawing.Size(971, 450);
            this.tableLayoutPanelGlowny.TabIndex = 0;
            // 
            // tableLayoutPanelSzukaj
            // 
            this.tableLayoutPanelSzukaj.AutoSize = true;
            this.tableLayoutPanelSzukaj.ColumnCount = 3;
            this.tableLayoutPanelSzukaj.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSzukaj.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSzukaj.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSzukaj.Controls.Add(this.lblSzukaj, 0, 0);
            this.tableLayoutPanelSzukaj.Controls.Add(this.txtSzukaj, 1, 0);
            this.tableLayoutPanelSzukaj.Controls.Add(this.lblLicznik, 2, 0);
            this.tableLayoutPanelSzukaj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSzukaj.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelSzukaj.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSzukaj.Name = "tableLayoutPanelSzukaj";
            this.tableLayoutPanelSzukaj.RowCount = 1;
            this.tableLayoutPanelSzukaj.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSzukaj.Size = new System.Drawing.Size(965, 29);
            this.tableLayoutPanelSzukaj.TabIndex = 0;
            // 
            // lblSzukaj
            // 
            this.lblSzukaj.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSzukaj.AutoSize = true;
            this.lblSzukaj.Location = new System.Drawing.Point(3, 7);
            this.lblSzukaj.Name = "lblSzukaj";
            this.lblSzukaj.Size = new System.Drawing.Size(210, 15);
            this.lblSzukaj.TabIndex = 0;
            this.lblSzukaj.Text = "Szukaj (symbol, nazwa, kod kreskowy):";
            // 
            // txtSzukaj
            // 
            this.txtSzukaj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSzukaj.Location = new System.Drawing.Point(219, 3);
            this.txtSzukaj.Name = "txtSzukaj";
            this.txtSzukaj.Size = new System.Drawing.Size(681, 23);
            this.txtSzukaj.TabIndex = 1;
            this.txtSzukaj.TextChanged += new System.EventHandler(this.txtSzukaj_TextChanged);
            this.txtSzukaj.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSzukaj_KeyDown);
            // 
            // lblLicznik
            // 
            this.lblLicznik.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblLicznik.AutoSize = true;
            this.lblLicznik.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblLicznik.Location = new System.Drawing.Point(906, 7);
            this.lblLicznik.Name = "lblLicznik";
            this.lblLicznik.Size = new System.Drawing.Size(56, 15);
            this.lblLicznik.TabIndex = 2;
            this.lblLicznik.Text = "Pozycji: 0";
            // 
            // lblNaglowek
            // 
            this.lblNaglowek.AutoSize = true;
            this.lblNaglowek.Location = new System.Drawing.Point(6, 35);
            this.lblNaglowek.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblNaglowek.Name = "lblNaglowek";
            this.lblNaglowek.Size = new System.Drawing.Size(80, 15);
            this.lblNaglowek.TabIndex = 1;
            this.lblNaglowek.Text = "Lista towarów";
            // 
            // dgvTowary
            // 
            this.dgvTowary.AllowUserToAddRows = false;
            this.dgvTowary.AllowUserToDeleteRows = false;
            this.dgvTowary.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.dgvTowary.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTowary.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvTowary.ColumnHeadersHeight = 26;
            this.dgvTowary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTowary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTwId,
            this.colRodzaj,
            this.colSymbol,
            this.colNazwa,
            this.colOpis,
            this.colKodKreskowy,
            this.colKodyInne});
            this.dgvTowary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTowary.Location = new System.Drawing.Point(6, 53);
            this.dgvTowary.MultiSelect = false;
            this.dgvTowary.Name = "dgvTowary";
            this.dgvTowary.ReadOnly = true;
            this.dgvTowary.RowHeadersVisible = false;
            this.dgvTowary.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTowary.ShowEditingIcon = false;
            this.dgvTowary.Size = new System.Drawing.Size(959, 356);
            this.dgvTowary.StandardTab = true;
            this.dgvTowary.TabIndex = 2;
            this.dgvTowary.VirtualMode = true;
            this.dgvTowary.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTowary_CellDoubleClick);
            this.dgvTowary.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTowary_CellValueNeeded);
            this.dgvTowary.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTowary_ColumnHeaderMouseClick);
            this.dgvTowary.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTowary_KeyDown);
            // 
            // colTwId
            // 
            this.colTwId.HeaderText = "tw_id";
            this.colTwId.Name = "colTwId";
            this.colTwId.ReadOnly = true;
            this.colTwId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colTwId.Visible = false;
            // 
            // colRodzaj
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colRodzaj.DefaultCellStyle = dataGridViewCellStyle2;
            this.colRodzaj.HeaderText = "Rodzaj";
            this.colRodzaj.Name = "colRodzaj";
            this.colRodzaj.ReadOnly = true;
            this.colRodzaj.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colRodzaj.Width = 55;
            // 
            // colSymbol
            // 
            this.colSymbol.HeaderText = "Symbol";
            this.colSymbol.Name = "colSymbol";
            this.colSymbol.ReadOnly = true;
            this.colSymbol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colSymbol.Width = 140;
            // 
            // colNazwa
            // 
            this.colNazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colNazwa.FillWeight = 60F;
            this.colNazwa.HeaderText = "Nazwa";
            this.colNazwa.MinimumWidth = 150;
            this.colNazwa.Name = "colNazwa";
            this.colNazwa.ReadOnly = true;
            this.colNazwa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colOpis
            // 
            this.colOpis.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colOpis.FillWeight = 40F;
            this.colOpis.HeaderText = "Opis";
            this.colOpis.MinimumWidth = 100;
            this.colOpis.Name = "colOpis";
            this.colOpis.ReadOnly = true;
            this.colOpis.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colKodKreskowy
            // 
            this.colKodKreskowy.HeaderText = "Kod kreskowy";
            this.colKodKreskowy.Name = "colKodKreskowy";
            this.colKodKreskowy.ReadOnly = true;
            this.colKodKreskowy.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colKodKreskowy.Width = 120;
            // 
            // colKodyInne
            // 
            this.colKodyInne.HeaderText = "Kody powiązane";
            this.colKodyInne.Name = "colKodyInne";
            this.colKodyInne.ReadOnly = true;
            this.colKodyInne.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colKodyInne.Width = 160;
            // 
            // tableLayoutPanelDol
            // 
            this.tableLayoutPanelDol.AutoSize = true;
            this.tableLayoutPanelDol.ColumnCount = 2;
            this.tableLayoutPanelDol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDol.Controls.Add(this.lblPodpowiedz, 0, 0);
            this.tableLayoutPanelDol.Controls.Add(this.btnAnuluj, 1, 0);
            this.tableLayoutPanelDol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDol.Location = new System.Drawing.Point(3, 412);
            this.tableLayoutPanelDol.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelDol.Name = "tableLayoutPanelDol";
            this.tableLayoutPanelDol.RowCount = 1;
            this.tableLayoutPanelDol.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDol.Size = new System.Drawing.Size(965, 35);
            this.tableLayoutPanelDol.TabIndex = 3;
            // 
            // lblPodpowiedz
            // 
            this.lblPodpowiedz.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPodpowiedz.AutoSize = true;
            this.lblPodpowiedz.Location = new System.Drawing.Point(3, 10);
            this.lblPodpowiedz.Name = "lblPodpowiedz";
            this.lblPodpowiedz.Size = new System.Drawing.Size(348, 15);
            this.lblPodpowiedz.TabIndex = 0;
            this.lblPodpowiedz.Text = "Kliknij dwukrotnie na pozycję (lub naciśnij Enter), żeby ją wybrać.";
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.ForeColor = System.Drawing.Color.Red;
            this.btnAnuluj.Location = new System.Drawing.Point(877, 4);
            this.btnAnuluj.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(85, 27);
            this.btnAnuluj.TabIndex = 1;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // timerSzukaj
            // 
            this.timerSzukaj.Interval = 300;
            this.timerSzukaj.Tick += new System.EventHandler(this.timerSzukaj_Tick);
            // 
            // Form_ListaTowarow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(971, 450);
            this.Controls.Add(this.tableLayoutPanelGlowny);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 350);
            this.Name = "Form_ListaTowarow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lista towarów";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_ListaTowarow_FormClosing);
            this.Load += new System.EventHandler(this.Form_ListaTowarow_Load);
            this.tableLayoutPanelGlowny.ResumeLayout(false);
            this.tableLayoutPanelGlowny.PerformLayout();
            this.tableLayoutPanelSzukaj.ResumeLayout(false);
            this.tableLayoutPanelSzukaj.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTowary)).EndInit();
            this.tableLayoutPanelDol.ResumeLayout(false);
            this.tableLayoutPanelDol.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGlowny;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSzukaj;
        private System.Windows.Forms.Label lblSzukaj;
        private System.Windows.Forms.TextBox txtSzukaj;
        private System.Windows.Forms.Label lblLicznik;
        private System.Windows.Forms.Label lblNaglowek;
        private System.Windows.Forms.DataGridView dgvTowary;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTwId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRodzaj;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSymbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOpis;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKodKreskowy;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKodyInne;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDol;
        private System.Windows.Forms.Label lblPodpowiedz;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Timer timerSzukaj;
    }
}
