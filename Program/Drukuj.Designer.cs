namespace Program
{
    partial class Drukuj
    {
        /// <summary>
        /// The controls of the print window. The grids and the template boxes (table templates, footer and SQL texts
        /// that the code fills and reads) sit on tabControl1, which the user does not see.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btPodglad = new System.Windows.Forms.Button();
            this.btDrukuj = new System.Windows.Forms.Button();
            this.webBrowser1 = new PrzegladarkaHtml();
            this.cbWzorceWydrukow = new ListaWzorcow();
            this.btEdytujWzorzec = new System.Windows.Forms.Button();
            this.dgvPozycje = new System.Windows.Forms.DataGridView();
            this.richTowaryPozycje = new System.Windows.Forms.RichTextBox();
            this.richTowaryNaglowek = new System.Windows.Forms.RichTextBox();
            this.rNaglowekSerZlecWczytajNEXO = new System.Windows.Forms.RichTextBox();
            this.rNaglowekRezerwacjaWczytajNEXO = new System.Windows.Forms.RichTextBox();
            this.btEmail = new System.Windows.Forms.Button();
            this.rHistoriaNaprawGTPlus = new System.Windows.Forms.RichTextBox();
            this.rHistoriaNaprawNEXO = new System.Windows.Forms.RichTextBox();
            this.rHistoriaNaprawGT = new System.Windows.Forms.RichTextBox();
            this.btUstawienia = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btDoPdf = new System.Windows.Forms.Button();
            this.rHistoriaNaprawValraNex = new System.Windows.Forms.RichTextBox();
            this.richTowaryVatPozycje = new System.Windows.Forms.RichTextBox();
            this.richTowaryVatNaglowek = new System.Windows.Forms.RichTextBox();
            this.dgvVat = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.richStopka = new System.Windows.Forms.RichTextBox();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.dgvNaglowek = new System.Windows.Forms.DataGridView();
            this.richTowaryNaglowekBezRabatu = new System.Windows.Forms.RichTextBox();
            this.richTowaryPozycjeBezRabatu = new System.Windows.Forms.RichTextBox();
            this.liFiskalizuj = new System.Windows.Forms.LinkLabel();
            this.chFiskalizuj = new System.Windows.Forms.CheckBox();
            this.label27 = new System.Windows.Forms.Label();
            this.nrWzorceKopii = new System.Windows.Forms.NumericUpDown();
            this.chDrukarkaDomyslna = new System.Windows.Forms.CheckBox();
            this.rNaglowekRozliczenie = new System.Windows.Forms.RichTextBox();
            this.richTabelaNaglowekOponyStandard = new System.Windows.Forms.RichTextBox();
            this.richTabelaPozycjeOponyStandard = new System.Windows.Forms.RichTextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.operacjeDodatkoweToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ustawWybranyWzorzecJakoDomyslnyDlaUzytkownikaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ustawZworzecDomyślnyDlaWydrukuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.richTowaryPozycjeBezSymbolu = new System.Windows.Forms.RichTextBox();
            this.richTowaryNaglowekBezSymbolu = new System.Windows.Forms.RichTextBox();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.dgvDodatkowa1 = new System.Windows.Forms.DataGridView();
            this.dgvMaterialy = new System.Windows.Forms.DataGridView();
            this.chNrSeryjny = new System.Windows.Forms.CheckBox();
            this.btZamknij = new System.Windows.Forms.Button();
            this.btPotwierdz = new System.Windows.Forms.Button();
            this.btPublikacja = new System.Windows.Forms.Button();
            this.dgvDodatkowa2 = new System.Windows.Forms.DataGridView();
            this.dgvDodatkowa3 = new System.Windows.Forms.DataGridView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btCsv = new System.Windows.Forms.Button();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.btDoPlikow = new System.Windows.Forms.Button();
            this.laFiskalna = new System.Windows.Forms.ToolStripStatusLabel();
            this.chZapisujWzorzec = new System.Windows.Forms.CheckBox();
            this.btScreen = new System.Windows.Forms.Button();
            this.ustawieniaEmailPDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trybDomyślnyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trybUproszczonyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.microsoftOfficeOutlookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPozycje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNaglowek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDodatkowa1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaterialy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDodatkowa2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDodatkowa3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrWzorceKopii)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.operacjeDodatkoweToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // operacjeDodatkoweToolStripMenuItem
            // 
            this.operacjeDodatkoweToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ustawWybranyWzorzecJakoDomyslnyDlaUzytkownikaToolStripMenuItem,
            this.ustawZworzecDomyślnyDlaWydrukuToolStripMenuItem,
            this.ustawieniaEmailPDFToolStripMenuItem});
            this.operacjeDodatkoweToolStripMenuItem.Name = "operacjeDodatkoweToolStripMenuItem";
            this.operacjeDodatkoweToolStripMenuItem.Text = "Operacje dodatkowe";
            // 
            // ustawWybranyWzorzecJakoDomyslnyDlaUzytkownikaToolStripMenuItem
            // 
            this.ustawWybranyWzorzecJakoDomyslnyDlaUzytkownikaToolStripMenuItem.Name = "ustawWybranyWzorzecJakoDomyslnyDlaUzytkownikaToolStripMenuItem";
            this.ustawWybranyWzorzecJakoDomyslnyDlaUzytkownikaToolStripMenuItem.Text = "Ustaw wybrany wzorzec jako domyślny dla użytkownika";
            this.ustawWybranyWzorzecJakoDomyslnyDlaUzytkownikaToolStripMenuItem.Click += new System.EventHandler(this.ustawWybranyWzorzecJakoDomyslnyDlaUzytkownikaToolStripMenuItem_Click);
            // 
            // ustawZworzecDomyślnyDlaWydrukuToolStripMenuItem
            // 
            this.ustawZworzecDomyślnyDlaWydrukuToolStripMenuItem.Name = "ustawZworzecDomyślnyDlaWydrukuToolStripMenuItem";
            this.ustawZworzecDomyślnyDlaWydrukuToolStripMenuItem.Text = "Usuń wzorzec domyślny użytkownika dla wydruku";
            this.ustawZworzecDomyślnyDlaWydrukuToolStripMenuItem.Click += new System.EventHandler(this.ustawZworzecDomyślnyDlaWydrukuToolStripMenuItem_Click);
            // 
            // ustawieniaEmailPDFToolStripMenuItem
            // 
            this.ustawieniaEmailPDFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.trybDomyślnyToolStripMenuItem,
            this.trybUproszczonyToolStripMenuItem,
            this.microsoftOfficeOutlookToolStripMenuItem});
            this.ustawieniaEmailPDFToolStripMenuItem.Name = "ustawieniaEmailPDFToolStripMenuItem";
            this.ustawieniaEmailPDFToolStripMenuItem.Text = "Ustawienia e-mail PDF";
            // 
            // trybDomyślnyToolStripMenuItem
            // 
            this.trybDomyślnyToolStripMenuItem.Name = "trybDomyślnyToolStripMenuItem";
            this.trybDomyślnyToolStripMenuItem.Text = "Tryb domyślny (program pocztowy MAPI)";
            this.trybDomyślnyToolStripMenuItem.Click += new System.EventHandler(this.trybDomyślnyToolStripMenuItem_Click);
            // 
            // trybUproszczonyToolStripMenuItem
            // 
            this.trybUproszczonyToolStripMenuItem.Name = "trybUproszczonyToolStripMenuItem";
            this.trybUproszczonyToolStripMenuItem.Text = "Tryb uproszczony (plik EML)";
            this.trybUproszczonyToolStripMenuItem.Click += new System.EventHandler(this.trybUproszczonyToolStripMenuItem_Click);
            // 
            // microsoftOfficeOutlookToolStripMenuItem
            // 
            this.microsoftOfficeOutlookToolStripMenuItem.Name = "microsoftOfficeOutlookToolStripMenuItem";
            this.microsoftOfficeOutlookToolStripMenuItem.Text = "Microsoft Office Outlook";
            this.microsoftOfficeOutlookToolStripMenuItem.Click += new System.EventHandler(this.microsoftOfficeOutlookToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.laFiskalna});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
            this.statusStrip1.TabIndex = 2;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "";
            // 
            // laFiskalna
            // 
            this.laFiskalna.Name = "laFiskalna";
            this.laFiskalna.Text = "";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.webBrowser1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbWzorceWydrukow);
            this.panel1.Controls.Add(this.btEdytujWzorzec);
            this.panel1.Controls.Add(this.chZapisujWzorzec);
            this.panel1.Controls.Add(this.btPodglad);
            this.panel1.Controls.Add(this.btDrukuj);
            this.panel1.Controls.Add(this.label27);
            this.panel1.Controls.Add(this.chDrukarkaDomyslna);
            this.panel1.Controls.Add(this.chFiskalizuj);
            this.panel1.Controls.Add(this.liFiskalizuj);
            this.panel1.Controls.Add(this.btDoPdf);
            this.panel1.Controls.Add(this.btEmail);
            this.panel1.Controls.Add(this.btPotwierdz);
            this.panel1.Controls.Add(this.btDoPlikow);
            this.panel1.Controls.Add(this.btUstawienia);
            this.panel1.Controls.Add(this.btPublikacja);
            this.panel1.Controls.Add(this.btCsv);
            this.panel1.Controls.Add(this.btScreen);
            this.panel1.Controls.Add(this.chNrSeryjny);
            this.panel1.Controls.Add(this.btZamknij);
            this.panel1.Controls.Add(this.nrWzorceKopii);
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 0;
            // 
            // cbWzorceWydrukow
            // 
            this.cbWzorceWydrukow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWzorceWydrukow.FormattingEnabled = true;
            this.cbWzorceWydrukow.Location = new System.Drawing.Point(6, 6);
            this.cbWzorceWydrukow.Size = new System.Drawing.Size(176, 21);
            this.cbWzorceWydrukow.SelectedIndexChanged += new System.EventHandler(this.cbWzorceWydrukow_SelectedIndexChanged);
            this.cbWzorceWydrukow.Name = "cbWzorceWydrukow";
            this.cbWzorceWydrukow.TabIndex = 0;
            // 
            // btEdytujWzorzec
            // 
            this.btEdytujWzorzec.Location = new System.Drawing.Point(6, 32);
            this.btEdytujWzorzec.Size = new System.Drawing.Size(176, 28);
            this.btEdytujWzorzec.Text = "Edytuj wzorzec";
            this.btEdytujWzorzec.UseVisualStyleBackColor = true;
            this.btEdytujWzorzec.Click += new System.EventHandler(this.btEdytujWzorzec_Click);
            this.btEdytujWzorzec.Name = "btEdytujWzorzec";
            this.btEdytujWzorzec.TabIndex = 1;
            // 
            // chZapisujWzorzec
            // 
            this.chZapisujWzorzec.AutoSize = true;
            this.chZapisujWzorzec.Location = new System.Drawing.Point(6, 63);
            this.chZapisujWzorzec.Text = "Zapamiętaj wzorzec";
            this.chZapisujWzorzec.UseVisualStyleBackColor = true;
            this.chZapisujWzorzec.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chZapisujWzorzec_MouseClick);
            this.chZapisujWzorzec.Name = "chZapisujWzorzec";
            this.chZapisujWzorzec.TabIndex = 2;
            // 
            // btPodglad
            // 
            this.btPodglad.Location = new System.Drawing.Point(6, 85);
            this.btPodglad.Size = new System.Drawing.Size(176, 28);
            this.btPodglad.Text = "Podgląd wydruku";
            this.btPodglad.UseVisualStyleBackColor = true;
            this.btPodglad.Click += new System.EventHandler(this.btPodglad_Click);
            this.btPodglad.Name = "btPodglad";
            this.btPodglad.TabIndex = 3;
            // 
            // btDrukuj
            // 
            this.btDrukuj.Location = new System.Drawing.Point(6, 116);
            this.btDrukuj.Size = new System.Drawing.Size(176, 28);
            this.btDrukuj.Text = "Drukuj";
            this.btDrukuj.UseVisualStyleBackColor = true;
            this.btDrukuj.Click += new System.EventHandler(this.btDrukuj_Click);
            this.btDrukuj.Name = "btDrukuj";
            this.btDrukuj.TabIndex = 4;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 150);
            this.label27.Text = "Ilość kopii:";
            // 
            // nrWzorceKopii
            // 
            this.nrWzorceKopii.Location = new System.Drawing.Point(90, 147);
            this.nrWzorceKopii.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.nrWzorceKopii.Name = "nrWzorceKopii";
            this.nrWzorceKopii.Size = new System.Drawing.Size(50, 20);
            this.nrWzorceKopii.TabIndex = 5; 
            this.nrWzorceKopii.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label27.Name = "label27";
            this.label27.TabIndex = 5;
            // 
            // chDrukarkaDomyslna
            // 
            this.chDrukarkaDomyslna.AutoSize = true;
            this.chDrukarkaDomyslna.Location = new System.Drawing.Point(6, 173);
            this.chDrukarkaDomyslna.Text = "Domyślna";
            this.chDrukarkaDomyslna.UseVisualStyleBackColor = true;
            this.chDrukarkaDomyslna.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chDrukarkaDomyslna_MouseClick);
            this.chDrukarkaDomyslna.Name = "chDrukarkaDomyslna";
            this.chDrukarkaDomyslna.TabIndex = 6;
            // 
            // chFiskalizuj
            // 
            this.chFiskalizuj.AutoSize = true;
            this.chFiskalizuj.Location = new System.Drawing.Point(6, 195);
            this.chFiskalizuj.Text = "Fiskalizuj";
            this.chFiskalizuj.UseVisualStyleBackColor = true;
            this.chFiskalizuj.Enabled = false;
            this.chFiskalizuj.Name = "chFiskalizuj";
            this.chFiskalizuj.TabIndex = 7;
            // 
            // liFiskalizuj
            // 
            this.liFiskalizuj.AutoSize = true;
            this.liFiskalizuj.Location = new System.Drawing.Point(110, 197);
            this.liFiskalizuj.TabStop = true;
            this.liFiskalizuj.Text = "test";
            this.liFiskalizuj.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.liFiskalizuj_LinkClicked);
            this.liFiskalizuj.Name = "liFiskalizuj";
            this.liFiskalizuj.TabIndex = 8;
            this.toolTip1.SetToolTip(this.liFiskalizuj, "Paragon testowy");
            // 
            // btDoPdf
            // 
            this.btDoPdf.Location = new System.Drawing.Point(6, 219);
            this.btDoPdf.Size = new System.Drawing.Size(176, 28);
            this.btDoPdf.Text = "Zapisz jako PDF";
            this.btDoPdf.UseVisualStyleBackColor = true;
            this.btDoPdf.Click += new System.EventHandler(this.btDoPdf_Click);
            this.btDoPdf.Name = "btDoPdf";
            this.btDoPdf.TabIndex = 9;
            this.toolTip1.SetToolTip(this.btDoPdf, "Zapisz wydruk do pliku PDF");
            // 
            // btEmail
            // 
            this.btEmail.Location = new System.Drawing.Point(6, 250);
            this.btEmail.Size = new System.Drawing.Size(176, 28);
            this.btEmail.Text = "E-mail z PDF";
            this.btEmail.UseVisualStyleBackColor = true;
            this.btEmail.Click += new System.EventHandler(this.btEmail_Click);
            this.btEmail.Name = "btEmail";
            this.btEmail.TabIndex = 10;
            this.toolTip1.SetToolTip(this.btEmail, "Wyślij PDF programem pocztowym");
            // 
            // btPotwierdz
            // 
            this.btPotwierdz.Location = new System.Drawing.Point(6, 281);
            this.btPotwierdz.Size = new System.Drawing.Size(176, 28);
            this.btPotwierdz.Text = "Wyślij e-mail";
            this.btPotwierdz.UseVisualStyleBackColor = true;
            this.btPotwierdz.Click += new System.EventHandler(this.btPotwierdz_Click);
            this.btPotwierdz.Name = "btPotwierdz";
            this.btPotwierdz.TabIndex = 11;
            this.toolTip1.SetToolTip(this.btPotwierdz, "Wyślij wydruk e-mailem z konta użytkownika");
            // 
            // btDoPlikow
            // 
            this.btDoPlikow.Location = new System.Drawing.Point(6, 312);
            this.btDoPlikow.Size = new System.Drawing.Size(176, 28);
            this.btDoPlikow.Text = "Dodaj do plików";
            this.btDoPlikow.UseVisualStyleBackColor = true;
            this.btDoPlikow.Click += new System.EventHandler(this.btDoPlikow_Click);
            this.btDoPlikow.Name = "btDoPlikow";
            this.btDoPlikow.TabIndex = 12;
            this.toolTip1.SetToolTip(this.btDoPlikow, "Dodaj PDF do plików dokumentu");
            // 
            // btUstawienia
            // 
            this.btUstawienia.Location = new System.Drawing.Point(6, 343);
            this.btUstawienia.Size = new System.Drawing.Size(176, 28);
            this.btUstawienia.Text = "Ustawienia strony";
            this.btUstawienia.UseVisualStyleBackColor = true;
            this.btUstawienia.Click += new System.EventHandler(this.btUstawienia_Click);
            this.btUstawienia.Name = "btUstawienia";
            this.btUstawienia.TabIndex = 13;
            // 
            // btPublikacja
            // 
            this.btPublikacja.Location = new System.Drawing.Point(6, 374);
            this.btPublikacja.Size = new System.Drawing.Size(176, 28);
            this.btPublikacja.Text = "Publikuj na www";
            this.btPublikacja.UseVisualStyleBackColor = true;
            this.btPublikacja.Click += new System.EventHandler(this.btPublikacja_Click);
            this.btPublikacja.Name = "btPublikacja";
            this.btPublikacja.TabIndex = 14;
            // 
            // btCsv
            // 
            this.btCsv.Location = new System.Drawing.Point(6, 405);
            this.btCsv.Size = new System.Drawing.Size(176, 28);
            this.btCsv.Text = "Eksport CSV";
            this.btCsv.UseVisualStyleBackColor = true;
            this.btCsv.Visible = false;
            this.btCsv.Click += new System.EventHandler(this.btCsv_Click);
            this.btCsv.Name = "btCsv";
            this.btCsv.TabIndex = 15;
            // 
            // btScreen
            // 
            this.btScreen.Location = new System.Drawing.Point(6, 436);
            this.btScreen.Size = new System.Drawing.Size(176, 28);
            this.btScreen.Text = "Zrzut ekranu";
            this.btScreen.UseVisualStyleBackColor = true;
            this.btScreen.Click += new System.EventHandler(this.btScreen_Click);
            this.btScreen.Name = "btScreen";
            this.btScreen.TabIndex = 16;
            this.toolTip1.SetToolTip(this.btScreen, "Zrzut okna do schowka");
            // 
            // chNrSeryjny
            // 
            this.chNrSeryjny.AutoSize = true;
            this.chNrSeryjny.Location = new System.Drawing.Point(6, 467);
            this.chNrSeryjny.Text = "scalaj po Nr VIN";
            this.chNrSeryjny.UseVisualStyleBackColor = true;
            this.chNrSeryjny.Visible = false;
            this.chNrSeryjny.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chNrSeryjny_MouseClick);
            this.chNrSeryjny.Name = "chNrSeryjny";
            this.chNrSeryjny.TabIndex = 17;
            // 
            // btZamknij
            // 
            this.btZamknij.Location = new System.Drawing.Point(6, 489);
            this.btZamknij.Size = new System.Drawing.Size(176, 28);
            this.btZamknij.Text = "Zamknij";
            this.btZamknij.UseVisualStyleBackColor = true;
            this.btZamknij.Click += new System.EventHandler(this.btZamknij_Click);
            this.btZamknij.Name = "btZamknij";
            this.btZamknij.TabIndex = 18;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Location = new System.Drawing.Point(6, 530);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(176, 120);
            this.tabControl1.TabIndex = 19;
            this.tabControl1.Visible = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgvNaglowek);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Nagłówek";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgvNaglowek
            // 
            this.dgvNaglowek.AllowUserToAddRows = false;
            this.dgvNaglowek.AllowUserToDeleteRows = false;
            this.dgvNaglowek.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNaglowek.ReadOnly = true;
            this.dgvNaglowek.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvNaglowek_DataError);
            this.dgvNaglowek.Location = new System.Drawing.Point(0, 0);
            this.dgvNaglowek.Name = "dgvNaglowek";
            this.dgvNaglowek.Size = new System.Drawing.Size(160, 60);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvPozycje);
            this.tabPage2.Controls.Add(this.dgvMaterialy);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "Pozycje";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvPozycje
            // 
            this.dgvPozycje.AllowUserToAddRows = false;
            this.dgvPozycje.AllowUserToDeleteRows = false;
            this.dgvPozycje.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPozycje.ReadOnly = true;
            this.dgvPozycje.Location = new System.Drawing.Point(0, 0);
            this.dgvPozycje.Name = "dgvPozycje";
            this.dgvPozycje.Size = new System.Drawing.Size(160, 60);
            // 
            // dgvMaterialy
            // 
            this.dgvMaterialy.AllowUserToAddRows = false;
            this.dgvMaterialy.AllowUserToDeleteRows = false;
            this.dgvMaterialy.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMaterialy.ReadOnly = true;
            this.dgvMaterialy.Location = new System.Drawing.Point(0, 62);
            this.dgvMaterialy.Name = "dgvMaterialy";
            this.dgvMaterialy.Size = new System.Drawing.Size(160, 60);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dgvVat);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "VAT";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // dgvVat
            // 
            this.dgvVat.AllowUserToAddRows = false;
            this.dgvVat.AllowUserToDeleteRows = false;
            this.dgvVat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVat.ReadOnly = true;
            this.dgvVat.Location = new System.Drawing.Point(0, 0);
            this.dgvVat.Name = "dgvVat";
            this.dgvVat.Size = new System.Drawing.Size(160, 60);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.dgvDodatkowa1);
            this.tabPage4.Controls.Add(this.dgvDodatkowa2);
            this.tabPage4.Controls.Add(this.dgvDodatkowa3);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "Dodatkowe";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // dgvDodatkowa1
            // 
            this.dgvDodatkowa1.AllowUserToAddRows = false;
            this.dgvDodatkowa1.AllowUserToDeleteRows = false;
            this.dgvDodatkowa1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDodatkowa1.ReadOnly = true;
            this.dgvDodatkowa1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDodatkowa1_DataError);
            this.dgvDodatkowa1.Location = new System.Drawing.Point(0, 0);
            this.dgvDodatkowa1.Name = "dgvDodatkowa1";
            this.dgvDodatkowa1.Size = new System.Drawing.Size(160, 60);
            // 
            // dgvDodatkowa2
            // 
            this.dgvDodatkowa2.AllowUserToAddRows = false;
            this.dgvDodatkowa2.AllowUserToDeleteRows = false;
            this.dgvDodatkowa2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDodatkowa2.ReadOnly = true;
            this.dgvDodatkowa2.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDodatkowa2_DataError);
            this.dgvDodatkowa2.Location = new System.Drawing.Point(0, 62);
            this.dgvDodatkowa2.Name = "dgvDodatkowa2";
            this.dgvDodatkowa2.Size = new System.Drawing.Size(160, 60);
            // 
            // dgvDodatkowa3
            // 
            this.dgvDodatkowa3.AllowUserToAddRows = false;
            this.dgvDodatkowa3.AllowUserToDeleteRows = false;
            this.dgvDodatkowa3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDodatkowa3.ReadOnly = true;
            this.dgvDodatkowa3.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDodatkowa3_DataError);
            this.dgvDodatkowa3.Location = new System.Drawing.Point(0, 124);
            this.dgvDodatkowa3.Name = "dgvDodatkowa3";
            this.dgvDodatkowa3.Size = new System.Drawing.Size(160, 60);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.richTowaryNaglowek);
            this.tabPage5.Controls.Add(this.richTowaryPozycje);
            this.tabPage5.Controls.Add(this.richTowaryNaglowekBezRabatu);
            this.tabPage5.Controls.Add(this.richTowaryPozycjeBezRabatu);
            this.tabPage5.Controls.Add(this.richTowaryNaglowekBezSymbolu);
            this.tabPage5.Controls.Add(this.richTowaryPozycjeBezSymbolu);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Text = "Tabele";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // richTowaryNaglowek
            // 
            this.richTowaryNaglowek.Text = @"<TABLE style=""border-collapse:collapse"" border=1 cellSpacing=0 cellPadding=2 width=""100%""><TBODY>
<TR bgColor=#e6e6e6><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Lp</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Symbol</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Mechanik_</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Nazwa</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Ilość</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Rabat %<br>VAT</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Cena<BR>Netto/<br>Brutto</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Wartość<BR>Netto/<br>Brutto</B></FONT></TD></TR>";
            this.richTowaryNaglowek.Location = new System.Drawing.Point(0, 0);
            this.richTowaryNaglowek.Name = "richTowaryNaglowek";
            this.richTowaryNaglowek.Size = new System.Drawing.Size(160, 60);
            // 
            // richTowaryPozycje
            // 
            this.richTowaryPozycje.Text = @"<TR><TD style=""border:1px solid black;"" align=center><FONT face=""Arial Narrow, sans-serif"" size=2>{l}</FONT></TD><TD style=""border:1px solid black;""><FONT face=""Arial Narrow, sans-serif"" size=2>{symbol}</FONT></TD><TD style=""border:1px solid black;""><FONT face=""Arial Narrow, sans-serif"" size=2>{mechanik}</FONT></TD><TD style=""border:1px solid black;""><FONT face=""Arial Narrow, sans-serif"" size=2>{nazwa}<br><I>{opisnasz}</I></FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{ilosc}</FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{rab}<br>{vat}</FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{cenan}<BR>{cenab}</FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{wartoscn}<BR>{wartoscb}</FONT></TD></TR>";
            this.richTowaryPozycje.Location = new System.Drawing.Point(0, 62);
            this.richTowaryPozycje.Name = "richTowaryPozycje";
            this.richTowaryPozycje.Size = new System.Drawing.Size(160, 60);
            // 
            // richTowaryNaglowekBezRabatu
            // 
            this.richTowaryNaglowekBezRabatu.Text = @"<TABLE style=""border-collapse:collapse"" border=1 cellSpacing=0 cellPadding=2 width=""100%""><TBODY>
<TR bgColor=#e6e6e6><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Lp</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Symbol</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Mechanik_</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Nazwa</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Ilość</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B><B>VAT</B></B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Cena<BR>Netto/<br>Brutto</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Wartość<BR>Netto/<br>Brutto</B></FONT></TD></TR>";
            this.richTowaryNaglowekBezRabatu.Location = new System.Drawing.Point(0, 124);
            this.richTowaryNaglowekBezRabatu.Name = "richTowaryNaglowekBezRabatu";
            this.richTowaryNaglowekBezRabatu.Size = new System.Drawing.Size(160, 60);
            // 
            // richTowaryPozycjeBezRabatu
            // 
            this.richTowaryPozycjeBezRabatu.Text = @"<TR><TD style=""border:1px solid black;"" align=center><FONT face=""Arial Narrow, sans-serif"" size=2>{l}</FONT></TD><TD style=""border:1px solid black;""><FONT face=""Arial Narrow, sans-serif"" size=2>{symbol}</FONT></TD><TD style=""border:1px solid black;""><FONT face=""Arial Narrow, sans-serif"" size=2>{mechanik}</FONT></TD><TD style=""border:1px solid black;""><FONT face=""Arial Narrow, sans-serif"" size=2>{nazwa}<br><I>{opisnasz}</I></FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{ilosc}</FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{vat}</FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{cenan}<BR>{cenab}</FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{wartoscn}<BR>{wartoscb}</FONT></TD></TR>";
            this.richTowaryPozycjeBezRabatu.Location = new System.Drawing.Point(0, 186);
            this.richTowaryPozycjeBezRabatu.Name = "richTowaryPozycjeBezRabatu";
            this.richTowaryPozycjeBezRabatu.Size = new System.Drawing.Size(160, 60);
            // 
            // richTowaryNaglowekBezSymbolu
            // 
            this.richTowaryNaglowekBezSymbolu.Text = @"<TABLE style=""border-collapse:collapse"" border=1 cellSpacing=0 cellPadding=2 width=""100%""><TBODY>
<TR bgColor=#e6e6e6><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Lp</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Nazwa</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Ilość</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Rabat %<br>VAT</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Cena przed rabatem<BR>Netto/<br>Brutto</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Cena<BR>Netto/<br>Brutto</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Wartość<BR>Netto/<br>Brutto</B></FONT></TD></TR>";
            this.richTowaryNaglowekBezSymbolu.Location = new System.Drawing.Point(0, 248);
            this.richTowaryNaglowekBezSymbolu.Name = "richTowaryNaglowekBezSymbolu";
            this.richTowaryNaglowekBezSymbolu.Size = new System.Drawing.Size(160, 60);
            // 
            // richTowaryPozycjeBezSymbolu
            // 
            this.richTowaryPozycjeBezSymbolu.Text = @"<TR><TD style=""border:1px solid black;"" align=center><FONT face=""Arial Narrow, sans-serif"" size=2>{l}</FONT></TD><TD style=""border:1px solid black;""><FONT face=""Arial Narrow, sans-serif"" size=2>{nazwa}<br><I>{opisnasz}</I></FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{ilosc}</FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{rab}<br>{vat}</FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{cenanP}<BR>{cenabP}</FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{cenan}<BR>{cenab}</FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{wartoscn}<BR>{wartoscb}</FONT></TD></TR>";
            this.richTowaryPozycjeBezSymbolu.Location = new System.Drawing.Point(0, 310);
            this.richTowaryPozycjeBezSymbolu.Name = "richTowaryPozycjeBezSymbolu";
            this.richTowaryPozycjeBezSymbolu.Size = new System.Drawing.Size(160, 60);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.rNaglowekSerZlecWczytajNEXO);
            this.tabPage6.Controls.Add(this.rNaglowekRezerwacjaWczytajNEXO);
            this.tabPage6.Controls.Add(this.rNaglowekRozliczenie);
            this.tabPage6.Controls.Add(this.rHistoriaNaprawGT);
            this.tabPage6.Controls.Add(this.rHistoriaNaprawGTPlus);
            this.tabPage6.Controls.Add(this.rHistoriaNaprawNEXO);
            this.tabPage6.Controls.Add(this.rHistoriaNaprawValraNex);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Text = "SQL";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // rNaglowekSerZlecWczytajNEXO
            // 
            this.rNaglowekSerZlecWczytajNEXO.Text = @"select zl_id,zlecs_symbol ST,zlecr_symbol T,zl_nrpelny Numer,zl_dataOtwarcia [Data otwarcia],zl_dataZamkniecia [Data zamknięcia],Klient,Pojazd,zl_wartoscUslugiN [Usługi Netto],zl_wartoscUslugiB [Usługi Brutto],zl_wartoscTowaryN [Towary Netto],zl_wartoscTowaryB [Towary Brutto],zl_wartoscNetto [Razem Netto],zl_wartoscBrutto [Razem Brutto],zl_wartoscKosztN Koszt
,(select rez_nrpelny+' na: '+poj_nrrej+' '+poj_marka+' '+poj_model+' '+poj_vin from nex_wyp__rezerwacje inner join nex_wyp_pojazdy on poj_id=rez_pojazd where rez_zlId=zl_id) as zastepcze
,* from (select isnull(podm.NazwaSkrocona,nazwisko+' '+Imie)+case when zl_doknrpelny='' then '' else CHAR(13)+CHAR(10)+zl_doknrpelny end Klient
,poj_nrrej+CHAR(13)+CHAR(10)+poj_marka+' '+poj_model Pojazd
,podm.Id kh_id
,isnull(podm.NazwaSkrocona,nazwisko+' '+Imie) adr_nazwa
,isnull(firmy.Nazwa,nazwisko+' '+Imie) adr_nazwapelna
,NIP adr_nip
,email.Wartosc kh_email
,isnull(KodPocztowy,'')+' '+isnull(Miejscowosc,'') Miejscowosc
,isnull(Ulica,'')+' '+isnull(NrDomu,'')+case when NrLokalu<>'' then '/'+NrLokalu else '' end Ulica
,isnull(firmy.Nazwa,nazwisko+' '+Imie)+CHAR(13)+CHAR(10)+isnull(KodPocztowy,'')+' '+isnull(Miejscowosc,'')+', '+isnull(Ulica,'')+' '+isnull(NrDomu,'')+case when NrLokalu<>'' then '/'+NrLokalu else '' end+CHAR(13)+CHAR(10)+isnull(Telefon,'') [Nazwa Pełna]
,nex_wyp_SerZlecenia.*,nex_wyp_pojazdy.*,s.*,r.*,stanowiska.*,pt.*,nex_wyp__kontrahenciPracownicy.*
from nex_wyp_SerZlecenia
left join [ModelDanychContainer].[Podmioty] podm on podm.Id=zl_khid
left join [ModelDanychContainer].[Firmy] firmy on firmy.Firma_Podmiot_Id=podm.Id
left join ModelDanychContainer.Osoby osoby on osoby.Podmiot_Id=podm.Id
left join [ModelDanychContainer].[Adresy_AdresPodmiotu] lacz on podm.Id=lacz.Podmiot_Id and PodmiotAdresuPodstawowego_Id is not null
left join [ModelDanychContainer].[Adresy] adr on adr.Id=lacz.Id
left join [ModelDanychContainer].[AdresySzczegoly] szczegoly on adr.Id=szczegoly.Adres_Id
left join [ModelDanychContainer].[TypyAdresow] typadresu on adr.TypAdresu_Id=typadresu.Id
left join [ModelDanychContainer].[Kontakty] email on email.Podstawowy=1 and email.Rodzaj_Id=3 and email.Podmiot_Id=podm.id
left join nex_wyp_pojazdy on zl_pojid=poj_id
inner join nex_wyp__sl_zlecStatus s on zl_status=s.zlecs_id
inner join nex_wyp__sl_zlecRodzaj r on zl_rodzaj=r.zlecr_id
left join nex_wyp_SerStanowiska stanowiska on zl_stanowiskoId=stanowiska.zls_id
left join nex_wyp__sl_zlecRodzajPod pt on zl_podtyp=pt.zlecrp_id
left join nex_wyp__kontrahenciPracownicy on zl_khid=khp_khId and zl_odebral=khp_nazwisko
where (typadresu.Nazwa='główny' or typadresu.Nazwa is null)) as zlecenia";
            this.rNaglowekSerZlecWczytajNEXO.Location = new System.Drawing.Point(0, 0);
            this.rNaglowekSerZlecWczytajNEXO.Name = "rNaglowekSerZlecWczytajNEXO";
            this.rNaglowekSerZlecWczytajNEXO.Size = new System.Drawing.Size(160, 60);
            // 
            // rNaglowekRezerwacjaWczytajNEXO
            // 
            this.rNaglowekRezerwacjaWczytajNEXO.Text = @"select *,case when rez_godziny=1 then 'godz.' when rez_godziny=2 then 'm-c' else 'dn.' end Czas,rez_limit*rez_dni rez_limitSuma
,podm.Id kh_id
,isnull(podm.NazwaSkrocona,nazwisko+' '+Imie) adr_nazwa
,isnull(firmy.Nazwa,nazwisko+' '+Imie) adr_nazwapelna
,NIP adr_nip
,email.Wartosc kh_email
,isnull(KodPocztowy,'')+' '+isnull(Miejscowosc,'') Miasto
,isnull(Ulica,'')+' '+isnull(NrDomu,'')+case when NrLokalu<>'' then '/'+NrLokalu else '' end Ulica
,isnull(firmy.Nazwa,nazwisko+' '+Imie)+CHAR(13)+CHAR(10)+isnull(KodPocztowy,'')+' '+isnull(Miejscowosc,'')+', '+isnull(Ulica,'')+' '+isnull(NrDomu,'')+case when NrLokalu<>'' then '/'+NrLokalu else '' end+CHAR(13)+CHAR(10)+isnull(Telefon,'') [Nazwa Pełna]
from nex_wyp__rezerwacje
left join nex_wyp_pojazdy on rez_pojazd=poj_id
left join [ModelDanychContainer].[Podmioty] podm on podm.Id=rez_platnikid
left join [ModelDanychContainer].[Firmy] firmy on firmy.Firma_Podmiot_Id=podm.Id
left join ModelDanychContainer.Osoby osoby on osoby.Podmiot_Id=podm.Id
left join [ModelDanychContainer].[Adresy_AdresPodmiotu] lacz on podm.Id=lacz.Podmiot_Id and PodmiotAdresuPodstawowego_Id is not null
left join [ModelDanychContainer].[Adresy] adr on adr.Id=lacz.Id
left join [ModelDanychContainer].[AdresySzczegoly] szczegoly on adr.Id=szczegoly.Adres_Id
left join [ModelDanychContainer].[TypyAdresow] typadresu on adr.TypAdresu_Id=typadresu.Id
left join [ModelDanychContainer].[Kontakty] email on email.Podstawowy=1 and email.Rodzaj_Id=3 and email.Podmiot_Id=podm.id
left join nex_wyp_umowy on umo_idRez=rez_id
where (typadresu.Nazwa='główny' or typadresu.Nazwa is null)";
            this.rNaglowekRezerwacjaWczytajNEXO.Location = new System.Drawing.Point(0, 62);
            this.rNaglowekRezerwacjaWczytajNEXO.Name = "rNaglowekRezerwacjaWczytajNEXO";
            this.rNaglowekRezerwacjaWczytajNEXO.Size = new System.Drawing.Size(160, 60);
            // 
            // rNaglowekRozliczenie
            // 
            this.rNaglowekRozliczenie.Text = @"select ro_typnazwa rodzaj,ro_nrpelny numer,CONVERT(VARCHAR(10),ro_data,120) data,ro_splata,ro_wystawil,ro_odebral,ro_uwagi,ro_tytulem
,kh_nazwa adr_nazwa,kh_nazwapelna adr_nazwapelna,kh_kod+' '+kh_miasto Miasto,kh_ulica+' '+kh_NrDomu+case when kh_NrLokalu<>'' then '/'+kh_NrLokalu else '' end ulica
,kh_email,kh_nip adr_nip,kh_nip,kh_bankNumer,dok_nrOryginalu
from nex_wyp_rozliczenia
left join nex_wyp_dokumenty on ro_dokid=dok_id
left join nex_wyp__kontrahenci on kh_Id=dok_khid";
            this.rNaglowekRozliczenie.Location = new System.Drawing.Point(0, 124);
            this.rNaglowekRozliczenie.Name = "rNaglowekRozliczenie";
            this.rNaglowekRozliczenie.Size = new System.Drawing.Size(160, 60);
            // 
            // rHistoriaNaprawGT
            // 
            this.rHistoriaNaprawGT.Text = @"select zl_dataOtwarcia Data,zl_nrpelny Numer,zl_przebieg Przebieg
,case when zlp_rodzaj='J' then 'Usługa jednorazowa' else tw_Symbol end Symbol
,case when zlp_rodzaj='J' then zlp_nazwa else tw_Nazwa end Nazwa
,zlp_ilosc Ilość,zlp_wartoscNetto Netto,zlp_wartoscBrutto Brutto,zlp_mechanik _Mechanik_,zl_opisserwisu Opis,zl_pojid poj_id
from nex_wyp_SerZlecenia
inner join nex_wyp_SerZleceniaPozycje on zlp_zlid=zl_id
left join tw__Towar on tw_Id=zlp_twid
where zl_pojid in (<zls_id>)
order by zl_dataOtwarcia desc,zl_nrpelny,zlp_lp";
            this.rHistoriaNaprawGT.Location = new System.Drawing.Point(0, 186);
            this.rHistoriaNaprawGT.Name = "rHistoriaNaprawGT";
            this.rHistoriaNaprawGT.Size = new System.Drawing.Size(160, 60);
            // 
            // rHistoriaNaprawGTPlus
            // 
            this.rHistoriaNaprawGTPlus.Text = @"select zl_dataOtwarcia Data,zl_nrpelny Numer,zl_przebieg Przebieg
,case when zlp_rodzaj='J' then 'Usługa jednorazowa' else tw_Symbol end Symbol
,case when zlp_rodzaj='J' then zlp_nazwa else tw_Nazwa end Nazwa
,zlp_ilosc Ilość,zlp_wartoscNetto Netto,zlp_wartoscBrutto Brutto,isnull(zlm_nazwa,zlp_mechanik) _Mechanik_,zl_opisserwisu Opis,zl_pojid poj_id
from nex_wyp_SerZlecenia
inner join nex_wyp_SerZleceniaPozycje on zlp_zlid=zl_id
left join tw__Towar on tw_Id=zlp_twid
left join nex_zl_mechanik on zlp_mechanik=zlm_id
where zl_pojid in (<zls_id>)
order by zl_dataOtwarcia desc,zl_nrpelny,zlp_lp";
            this.rHistoriaNaprawGTPlus.Location = new System.Drawing.Point(0, 248);
            this.rHistoriaNaprawGTPlus.Name = "rHistoriaNaprawGTPlus";
            this.rHistoriaNaprawGTPlus.Size = new System.Drawing.Size(160, 60);
            // 
            // rHistoriaNaprawNEXO
            // 
            this.rHistoriaNaprawNEXO.Text = @"select zl_dataOtwarcia Data,zl_nrpelny Numer,zl_przebieg Przebieg
,case when zlp_rodzaj='J' then 'Usługa jednorazowa' else Symbol end Symbol,case when zlp_rodzaj='J' then zlp_nazwa else tw.Nazwa end Nazwa
,zlp_ilosc Ilość,zlp_wartoscNetto Netto,zlp_wartoscBrutto Brutto,zlp_mechanik _Mechanik_,zl_opisserwisu Opis,zl_pojid poj_id
from nex_wyp_SerZlecenia
inner join nex_wyp_SerZleceniaPozycje on zlp_zlid=zl_id
left join ModelDanychContainer.Asortymenty tw on tw.Id=zlp_twid
where zl_pojid in (<zls_id>)
order by zl_dataOtwarcia desc,zl_nrpelny,zlp_lp";
            this.rHistoriaNaprawNEXO.Location = new System.Drawing.Point(0, 310);
            this.rHistoriaNaprawNEXO.Name = "rHistoriaNaprawNEXO";
            this.rHistoriaNaprawNEXO.Size = new System.Drawing.Size(160, 60);
            // 
            // rHistoriaNaprawValraNex
            // 
            this.rHistoriaNaprawValraNex.Text = @"select zl_dataOtwarcia Data,zl_nrpelny Numer,zl_przebieg Przebieg
,case when zlp_rodzaj='J' then 'Usługa jednorazowa' else tw_Symbol end Symbol
,case when zlp_rodzaj='J' then zlp_nazwa else tw_Nazwa end Nazwa
,zlp_ilosc Ilość,zlp_wartoscNetto Netto,zlp_wartoscBrutto Brutto,zlp_mechanik _Mechanik_,zl_opisserwisu Opis,zl_pojid poj_id
from nex_wyp_SerZlecenia
inner join nex_wyp_SerZleceniaPozycje on zlp_zlid=zl_id
left join nex_wyp__towary on tw_Id=zlp_twid
where zl_pojid in (<zls_id>)
order by zl_dataOtwarcia desc,zl_nrpelny,zlp_lp";
            this.rHistoriaNaprawValraNex.Location = new System.Drawing.Point(0, 372);
            this.rHistoriaNaprawValraNex.Name = "rHistoriaNaprawValraNex";
            this.rHistoriaNaprawValraNex.Size = new System.Drawing.Size(160, 60);
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.richStopka);
            this.tabPage7.Controls.Add(this.richTowaryVatNaglowek);
            this.tabPage7.Controls.Add(this.richTowaryVatPozycje);
            this.tabPage7.Controls.Add(this.richTabelaNaglowekOponyStandard);
            this.tabPage7.Controls.Add(this.richTabelaPozycjeOponyStandard);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Text = "Stopka, VAT, opony";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // richStopka
            // 
            this.richStopka.Text = @"<DIV style=""position:fixed; bottom:0; right:0; ""><FONT face=""Arial Narrow, sans-serif"" size=1 color=#808080>Wydruk z programu ValraNex{licencja}</FONT></DIV></BODY></HTML>";
            this.richStopka.Location = new System.Drawing.Point(0, 0);
            this.richStopka.Name = "richStopka";
            this.richStopka.Size = new System.Drawing.Size(160, 60);
            // 
            // richTowaryVatNaglowek
            // 
            this.richTowaryVatNaglowek.Text = @"<TABLE style=""border-collapse:collapse"" border=1 cellSpacing=0 cellPadding=2 width=""70%"" align=right><TBODY>
<TR bgColor=#e6e6e6><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Stawka VAT</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Netto</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>VAT</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Brutto</B></FONT></TD></TR>";
            this.richTowaryVatNaglowek.Location = new System.Drawing.Point(0, 62);
            this.richTowaryVatNaglowek.Name = "richTowaryVatNaglowek";
            this.richTowaryVatNaglowek.Size = new System.Drawing.Size(160, 60);
            // 
            // richTowaryVatPozycje
            // 
            this.richTowaryVatPozycje.Text = @"<TR><TD style=""border:1px solid black;""><FONT face=""Arial Narrow, sans-serif"" size=2>{nazwa}</FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{netto}</FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{vat}</FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{brutto}</FONT></TD></TR>";
            this.richTowaryVatPozycje.Location = new System.Drawing.Point(0, 124);
            this.richTowaryVatPozycje.Name = "richTowaryVatPozycje";
            this.richTowaryVatPozycje.Size = new System.Drawing.Size(160, 60);
            // 
            // richTabelaNaglowekOponyStandard
            // 
            this.richTabelaNaglowekOponyStandard.Text = @"<TABLE style=""border-collapse:collapse"" border=1 cellSpacing=0 cellPadding=2 width=""100%""><TBODY>
<TR bgColor=#e6e6e6><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Lp</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Status</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Przeznaczenie</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Felgi</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Opony</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Opis</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Ilość</B></FONT></TD><TD align=center><FONT face=""Arial Narrow, sans-serif"" size=2><B>Lokalizacja</B></FONT></TD></TR>";
            this.richTabelaNaglowekOponyStandard.Location = new System.Drawing.Point(0, 186);
            this.richTabelaNaglowekOponyStandard.Name = "richTabelaNaglowekOponyStandard";
            this.richTabelaNaglowekOponyStandard.Size = new System.Drawing.Size(160, 60);
            // 
            // richTabelaPozycjeOponyStandard
            // 
            this.richTabelaPozycjeOponyStandard.Text = @"<TR><TD style=""border:1px solid black;"" align=center><FONT face=""Arial Narrow, sans-serif"" size=2>{l}</FONT></TD><TD style=""border:1px solid black;""><FONT face=""Arial Narrow, sans-serif"" size=2>{s}</FONT></TD><TD style=""border:1px solid black;""><FONT face=""Arial Narrow, sans-serif"" size=2>{przeznaczenie}</FONT></TD><TD style=""border:1px solid black;""><FONT face=""Arial Narrow, sans-serif"" size=2>{felgi}</FONT></TD><TD style=""border:1px solid black;""><FONT face=""Arial Narrow, sans-serif"" size=2>{opony}</FONT></TD><TD style=""border:1px solid black;""><FONT face=""Arial Narrow, sans-serif"" size=2>{opis}</FONT></TD><TD style=""border:1px solid black;"" align=right><FONT face=""Arial Narrow, sans-serif"" size=2>{ilosc}</FONT></TD><TD style=""border:1px solid black;""><FONT face=""Arial Narrow, sans-serif"" size=2>{lokalizacja}</FONT></TD></TR>";
            this.richTabelaPozycjeOponyStandard.Location = new System.Drawing.Point(0, 248);
            this.richTabelaPozycjeOponyStandard.Name = "richTabelaPozycjeOponyStandard";
            this.richTabelaPozycjeOponyStandard.Size = new System.Drawing.Size(160, 60);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.TabIndex = 1;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 750;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // Drukuj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 760);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Drukuj";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Drukuj";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Drukuj_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Drukuj_FormClosed);
            this.Load += new System.EventHandler(this.Drukuj_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Drukuj_KeyDown);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Drukuj_Click);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPozycje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNaglowek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDodatkowa1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaterialy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDodatkowa2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDodatkowa3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrWzorceKopii)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
