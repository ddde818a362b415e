namespace Program
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.zleceniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noweZlecenieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.poprawZlecenieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.powielZlecenieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.czasPracyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.umowyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filtrZlecenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kartaProduktowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.towaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nowyKlientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.poprawKlientaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wydrukiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drukujZlecenieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drukujRezerwacjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drukujDokumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ustawieniaStronyWydrukToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.raportDobowyFiskalnyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ksefToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inicjalizujSprawdzKSeFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dokumentZakupuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pomocToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pomocZdalnaStronaWwwToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabZlecenia = new System.Windows.Forms.TabControl();
            this.tabPageZlecenia = new System.Windows.Forms.TabPage();
            this.tabPageWypozyczalnia = new System.Windows.Forms.TabPage();
            this.tabPageSprzedaz = new System.Windows.Forms.TabPage();
            this.panelZleceniaGora = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.cbZlecZakresDat = new System.Windows.Forms.ComboBox();
            this.dtZlecOd = new System.Windows.Forms.DateTimePicker();
            this.dtZlecDo = new System.Windows.Forms.DateTimePicker();
            this.btZlecSzukaj = new System.Windows.Forms.Button();
            this.dgvSerwisGt = new System.Windows.Forms.DataGridView();
            this.dgvOptyk = new System.Windows.Forms.DataGridView();
            this.panelRezerwacjeGora = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbRezZakres = new System.Windows.Forms.ComboBox();
            this.dtRezOd = new System.Windows.Forms.DateTimePicker();
            this.dtRezDo = new System.Windows.Forms.DateTimePicker();
            this.btSzukaj = new System.Windows.Forms.Button();
            this.laZaznaczone = new System.Windows.Forms.Label();
            this.panelWypozyczalnia = new System.Windows.Forms.Panel();
            this.panelKalendarz = new System.Windows.Forms.Panel();
            this.calendarView1 = new DevComponents.DotNetBar.Schedule.CalendarView();
            this.vsbKalendarz = new System.Windows.Forms.VScrollBar();
            this.dgvZleceniaLista = new System.Windows.Forms.DataGridView();
            this.dgvRezerwacjaPozycje = new System.Windows.Forms.DataGridView();
            this.panelSprzedazGora = new System.Windows.Forms.Panel();
            this.label28 = new System.Windows.Forms.Label();
            this.dtSprzedazOd = new System.Windows.Forms.DateTimePicker();
            this.dtSprzedazDo = new System.Windows.Forms.DateTimePicker();
            this.btSprzedazSzukaj = new System.Windows.Forms.Button();
            this.KsefWyslijOnline = new System.Windows.Forms.Button();
            this.ksefOffline = new System.Windows.Forms.Button();
            this.ribbonButton179 = new System.Windows.Forms.Button();
            this.dgvSprzedazFV = new System.Windows.Forms.DataGridView();
            this.toolTip11 = new System.Windows.Forms.ToolTip(this.components);
            this.timerScrollBarCalendarz = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSerwisGt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptyk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZleceniaLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRezerwacjaPozycje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSprzedazFV)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.tabZlecenia.SuspendLayout();
            this.tabPageZlecenia.SuspendLayout();
            this.tabPageWypozyczalnia.SuspendLayout();
            this.tabPageSprzedaz.SuspendLayout();
            this.panelZleceniaGora.SuspendLayout();
            this.panelRezerwacjeGora.SuspendLayout();
            this.panelWypozyczalnia.SuspendLayout();
            this.panelKalendarz.SuspendLayout();
            this.panelSprzedazGora.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zleceniaToolStripMenuItem,
            this.wydrukiToolStripMenuItem,
            this.ksefToolStripMenuItem,
            this.pomocToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1184, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // zleceniaToolStripMenuItem
            // 
            this.zleceniaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noweZlecenieToolStripMenuItem,
            this.poprawZlecenieToolStripMenuItem,
            this.powielZlecenieToolStripMenuItem,
            this.czasPracyToolStripMenuItem,
            this.umowyToolStripMenuItem,
            this.filtrZlecenToolStripMenuItem,
            this.kartaProduktowToolStripMenuItem,
            this.towaryToolStripMenuItem,
            this.nowyKlientToolStripMenuItem,
            this.poprawKlientaToolStripMenuItem});
            this.zleceniaToolStripMenuItem.Name = "zleceniaToolStripMenuItem";
            this.zleceniaToolStripMenuItem.Text = "Zlecenia";
            // 
            // noweZlecenieToolStripMenuItem
            // 
            this.noweZlecenieToolStripMenuItem.Name = "noweZlecenieToolStripMenuItem";
            this.noweZlecenieToolStripMenuItem.Text = "Nowe zlecenie";
            this.noweZlecenieToolStripMenuItem.Click += new System.EventHandler(this.noweZlecenieToolStripMenuItem_Click);
            // 
            // poprawZlecenieToolStripMenuItem
            // 
            this.poprawZlecenieToolStripMenuItem.Name = "poprawZlecenieToolStripMenuItem";
            this.poprawZlecenieToolStripMenuItem.Text = "Popraw zlecenie";
            this.poprawZlecenieToolStripMenuItem.Click += new System.EventHandler(this.poprawZlecenieToolStripMenuItem_Click);
            // 
            // powielZlecenieToolStripMenuItem
            // 
            this.powielZlecenieToolStripMenuItem.Name = "powielZlecenieToolStripMenuItem";
            this.powielZlecenieToolStripMenuItem.Text = "Powiel zlecenie";
            this.powielZlecenieToolStripMenuItem.Click += new System.EventHandler(this.powielZlecenieToolStripMenuItem_Click);
            // 
            // czasPracyToolStripMenuItem
            // 
            this.czasPracyToolStripMenuItem.Name = "czasPracyToolStripMenuItem";
            this.czasPracyToolStripMenuItem.Text = "Czas pracy";
            this.czasPracyToolStripMenuItem.Click += new System.EventHandler(this.czasPracyToolStripMenuItem_Click);
            // 
            // umowyToolStripMenuItem
            // 
            this.umowyToolStripMenuItem.Name = "umowyToolStripMenuItem";
            this.umowyToolStripMenuItem.Text = "Umowy najmu";
            this.umowyToolStripMenuItem.Click += new System.EventHandler(this.umowyToolStripMenuItem_Click);
            // 
            // filtrZlecenToolStripMenuItem
            // 
            this.filtrZlecenToolStripMenuItem.Name = "filtrZlecenToolStripMenuItem";
            this.filtrZlecenToolStripMenuItem.Text = "Filtr zleceń";
            this.filtrZlecenToolStripMenuItem.Click += new System.EventHandler(this.filtrZlecenToolStripMenuItem_Click);
            // 
            // kartaProduktowToolStripMenuItem
            // 
            this.kartaProduktowToolStripMenuItem.Name = "kartaProduktowToolStripMenuItem";
            this.kartaProduktowToolStripMenuItem.Text = "Karta produktów";
            this.kartaProduktowToolStripMenuItem.Click += new System.EventHandler(this.kartaProduktowToolStripMenuItem_Click);
            // 
            // towaryToolStripMenuItem
            // 
            this.towaryToolStripMenuItem.Name = "towaryToolStripMenuItem";
            this.towaryToolStripMenuItem.Text = "Towary i usługi";
            this.towaryToolStripMenuItem.Click += new System.EventHandler(this.towaryToolStripMenuItem_Click);
            // 
            // nowyKlientToolStripMenuItem
            // 
            this.nowyKlientToolStripMenuItem.Name = "nowyKlientToolStripMenuItem";
            this.nowyKlientToolStripMenuItem.Text = "Nowy klient";
            this.nowyKlientToolStripMenuItem.Click += new System.EventHandler(this.nowyKlientToolStripMenuItem_Click);
            // 
            // poprawKlientaToolStripMenuItem
            // 
            this.poprawKlientaToolStripMenuItem.Name = "poprawKlientaToolStripMenuItem";
            this.poprawKlientaToolStripMenuItem.Text = "Popraw klienta zlecenia";
            this.poprawKlientaToolStripMenuItem.Click += new System.EventHandler(this.poprawKlientaToolStripMenuItem_Click);
            // 
            // wydrukiToolStripMenuItem
            // 
            this.wydrukiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drukujZlecenieToolStripMenuItem,
            this.drukujRezerwacjeToolStripMenuItem,
            this.drukujDokumentToolStripMenuItem,
            this.ustawieniaStronyWydrukToolStripMenuItem,
            this.raportDobowyFiskalnyToolStripMenuItem});
            this.wydrukiToolStripMenuItem.Name = "wydrukiToolStripMenuItem";
            this.wydrukiToolStripMenuItem.Text = "Wydruki";
            // 
            // drukujZlecenieToolStripMenuItem
            // 
            this.drukujZlecenieToolStripMenuItem.Name = "drukujZlecenieToolStripMenuItem";
            this.drukujZlecenieToolStripMenuItem.Text = "Drukuj zlecenie";
            this.drukujZlecenieToolStripMenuItem.Click += new System.EventHandler(this.drukujZlecenieToolStripMenuItem_Click);
            // 
            // drukujRezerwacjeToolStripMenuItem
            // 
            this.drukujRezerwacjeToolStripMenuItem.Name = "drukujRezerwacjeToolStripMenuItem";
            this.drukujRezerwacjeToolStripMenuItem.Text = "Drukuj rezerwację";
            this.drukujRezerwacjeToolStripMenuItem.Click += new System.EventHandler(this.drukujRezerwacjeToolStripMenuItem_Click);
            // 
            // drukujDokumentToolStripMenuItem
            // 
            this.drukujDokumentToolStripMenuItem.Name = "drukujDokumentToolStripMenuItem";
            this.drukujDokumentToolStripMenuItem.Text = "Drukuj dokument sprzedaży";
            this.drukujDokumentToolStripMenuItem.Click += new System.EventHandler(this.drukujDokumentToolStripMenuItem_Click);
            // 
            // ustawieniaStronyWydrukToolStripMenuItem
            // 
            this.ustawieniaStronyWydrukToolStripMenuItem.Name = "ustawieniaStronyWydrukToolStripMenuItem";
            this.ustawieniaStronyWydrukToolStripMenuItem.Text = "Ustawienia strony wydruku";
            this.ustawieniaStronyWydrukToolStripMenuItem.Click += new System.EventHandler(this.ustawieniaStronyWydrukToolStripMenuItem_Click);
            // 
            // raportDobowyFiskalnyToolStripMenuItem
            // 
            this.raportDobowyFiskalnyToolStripMenuItem.Name = "raportDobowyFiskalnyToolStripMenuItem";
            this.raportDobowyFiskalnyToolStripMenuItem.Text = "Raport dobowy fiskalny";
            this.raportDobowyFiskalnyToolStripMenuItem.Click += new System.EventHandler(this.raportDobowyFiskalnyToolStripMenuItem_Click);
            // 
            // ksefToolStripMenuItem
            // 
            this.ksefToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inicjalizujSprawdzKSeFToolStripMenuItem,
            this.dokumentZakupuToolStripMenuItem});
            this.ksefToolStripMenuItem.Name = "ksefToolStripMenuItem";
            this.ksefToolStripMenuItem.Text = "KSeF";
            // 
            // inicjalizujSprawdzKSeFToolStripMenuItem
            // 
            this.inicjalizujSprawdzKSeFToolStripMenuItem.Name = "inicjalizujSprawdzKSeFToolStripMenuItem";
            this.inicjalizujSprawdzKSeFToolStripMenuItem.Text = "Inicjalizuj / sprawdź KSeF";
            this.inicjalizujSprawdzKSeFToolStripMenuItem.Click += new System.EventHandler(this.inicjalizujSprawdzKSeFToolStripMenuItem_Click);
            // 
            // dokumentZakupuToolStripMenuItem
            // 
            this.dokumentZakupuToolStripMenuItem.Name = "dokumentZakupuToolStripMenuItem";
            this.dokumentZakupuToolStripMenuItem.Text = "Nowy dokument zakupu (import z pliku / KSeF)";
            this.dokumentZakupuToolStripMenuItem.Click += new System.EventHandler(this.dokumentZakupuToolStripMenuItem_Click);
            // 
            // pomocToolStripMenuItem
            // 
            this.pomocToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pomocZdalnaStronaWwwToolStripMenuItem});
            this.pomocToolStripMenuItem.Name = "pomocToolStripMenuItem";
            this.pomocToolStripMenuItem.Text = "Pomoc";
            // 
            // pomocZdalnaStronaWwwToolStripMenuItem
            // 
            this.pomocZdalnaStronaWwwToolStripMenuItem.Name = "pomocZdalnaStronaWwwToolStripMenuItem";
            this.pomocZdalnaStronaWwwToolStripMenuItem.Text = "Pomoc zdalna - strona www";
            this.pomocZdalnaStronaWwwToolStripMenuItem.Click += new System.EventHandler(this.pomocZdalnaStronaWwwToolStripMenuItem_Click);
            // 
            // tabZlecenia
            // 
            this.tabZlecenia.Controls.Add(this.tabPageZlecenia);
            this.tabZlecenia.Controls.Add(this.tabPageWypozyczalnia);
            this.tabZlecenia.Controls.Add(this.tabPageSprzedaz);
            this.tabZlecenia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabZlecenia.Name = "tabZlecenia";
            this.tabZlecenia.SelectedIndex = 0;
            this.tabZlecenia.TabIndex = 1;
            this.tabZlecenia.SelectedIndexChanged += new System.EventHandler(this.tabZlecenia_SelectedIndexChanged);
            // 
            // tabPageZlecenia
            // 
            this.tabPageZlecenia.Controls.Add(this.dgvSerwisGt);
            this.tabPageZlecenia.Controls.Add(this.dgvOptyk);
            this.tabPageZlecenia.Controls.Add(this.panelZleceniaGora);
            this.tabPageZlecenia.Name = "tabPageZlecenia";
            this.tabPageZlecenia.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageZlecenia.TabIndex = 0;
            this.tabPageZlecenia.Text = "Zlecenia serwisowe";
            this.tabPageZlecenia.UseVisualStyleBackColor = true;
            // 
            // panelZleceniaGora
            // 
            this.panelZleceniaGora.Controls.Add(this.label11);
            this.panelZleceniaGora.Controls.Add(this.cbZlecZakresDat);
            this.panelZleceniaGora.Controls.Add(this.dtZlecOd);
            this.panelZleceniaGora.Controls.Add(this.dtZlecDo);
            this.panelZleceniaGora.Controls.Add(this.btZlecSzukaj);
            this.panelZleceniaGora.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelZleceniaGora.Name = "panelZleceniaGora";
            this.panelZleceniaGora.Size = new System.Drawing.Size(1176, 36);
            this.panelZleceniaGora.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(6, 11);
            this.label11.Name = "label11";
            this.label11.TabIndex = 0;
            this.label11.AutoSize = true;
            this.label11.Text = "Zakres dat:";
            // 
            // cbZlecZakresDat
            // 
            this.cbZlecZakresDat.Location = new System.Drawing.Point(80, 8);
            this.cbZlecZakresDat.Name = "cbZlecZakresDat";
            this.cbZlecZakresDat.Size = new System.Drawing.Size(150, 21);
            this.cbZlecZakresDat.TabIndex = 1;
            this.cbZlecZakresDat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZlecZakresDat.MaxDropDownItems = 20;
            this.cbZlecZakresDat.Items.AddRange(new object[] {
            "Dowolny",
            "Bieżący miesiąc",
            "Bieżący rok",
            "Styczeń br.",
            "Luty br.",
            "Marzec br.",
            "Kwiecień br.",
            "Maj br.",
            "Czerwiec br.",
            "Lipiec br.",
            "Sierpień br.",
            "Wrzesień br.",
            "Październik br.",
            "Listopad br.",
            "Grudzień br."});
            this.cbZlecZakresDat.SelectedIndexChanged += new System.EventHandler(this.cbZlecZakresDat_SelectedIndexChanged);
            // 
            // dtZlecOd
            // 
            this.dtZlecOd.Location = new System.Drawing.Point(240, 8);
            this.dtZlecOd.Name = "dtZlecOd";
            this.dtZlecOd.Size = new System.Drawing.Size(100, 20);
            this.dtZlecOd.TabIndex = 2;
            this.dtZlecOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // dtZlecDo
            // 
            this.dtZlecDo.Location = new System.Drawing.Point(350, 8);
            this.dtZlecDo.Name = "dtZlecDo";
            this.dtZlecDo.Size = new System.Drawing.Size(100, 20);
            this.dtZlecDo.TabIndex = 3;
            this.dtZlecDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // btZlecSzukaj
            // 
            this.btZlecSzukaj.Location = new System.Drawing.Point(460, 6);
            this.btZlecSzukaj.Name = "btZlecSzukaj";
            this.btZlecSzukaj.Size = new System.Drawing.Size(90, 24);
            this.btZlecSzukaj.TabIndex = 4;
            this.btZlecSzukaj.Text = "Szukaj";
            this.btZlecSzukaj.UseVisualStyleBackColor = true;
            this.btZlecSzukaj.Click += new System.EventHandler(this.btZlecSzukaj_Click);
            // 
            // dgvSerwisGt
            // 
            this.dgvSerwisGt.Name = "dgvSerwisGt";
            this.dgvSerwisGt.TabIndex = 1;
            this.dgvSerwisGt.AllowUserToAddRows = false;
            this.dgvSerwisGt.AllowUserToDeleteRows = false;
            this.dgvSerwisGt.ReadOnly = true;
            this.dgvSerwisGt.RowHeadersWidth = 24;
            this.dgvSerwisGt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSerwisGt.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSerwisGt.MultiSelect = false;
            this.dgvSerwisGt.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.tabela_DataBindingComplete);
            this.dgvSerwisGt.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // dgvOptyk
            // 
            this.dgvOptyk.Name = "dgvOptyk";
            this.dgvOptyk.TabIndex = 2;
            this.dgvOptyk.AllowUserToAddRows = false;
            this.dgvOptyk.AllowUserToDeleteRows = false;
            this.dgvOptyk.ReadOnly = true;
            this.dgvOptyk.RowHeadersWidth = 24;
            this.dgvOptyk.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOptyk.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOptyk.MultiSelect = false;
            this.dgvOptyk.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.tabela_DataBindingComplete);
            this.dgvOptyk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOptyk.Visible = false;
            // 
            // tabPageWypozyczalnia
            // 
            this.tabPageWypozyczalnia.Controls.Add(this.panelWypozyczalnia);
            this.tabPageWypozyczalnia.Controls.Add(this.panelRezerwacjeGora);
            this.tabPageWypozyczalnia.Name = "tabPageWypozyczalnia";
            this.tabPageWypozyczalnia.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWypozyczalnia.TabIndex = 1;
            this.tabPageWypozyczalnia.Text = "Wypożyczalnia";
            this.tabPageWypozyczalnia.UseVisualStyleBackColor = true;
            // 
            // panelRezerwacjeGora
            // 
            this.panelRezerwacjeGora.Controls.Add(this.label1);
            this.panelRezerwacjeGora.Controls.Add(this.cbRezZakres);
            this.panelRezerwacjeGora.Controls.Add(this.dtRezOd);
            this.panelRezerwacjeGora.Controls.Add(this.dtRezDo);
            this.panelRezerwacjeGora.Controls.Add(this.btSzukaj);
            this.panelRezerwacjeGora.Controls.Add(this.laZaznaczone);
            this.panelRezerwacjeGora.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRezerwacjeGora.Name = "panelRezerwacjeGora";
            this.panelRezerwacjeGora.Size = new System.Drawing.Size(1176, 36);
            this.panelRezerwacjeGora.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 11);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.AutoSize = true;
            this.label1.Text = "Zakres dat:";
            // 
            // cbRezZakres
            // 
            this.cbRezZakres.Location = new System.Drawing.Point(80, 8);
            this.cbRezZakres.Name = "cbRezZakres";
            this.cbRezZakres.Size = new System.Drawing.Size(150, 21);
            this.cbRezZakres.TabIndex = 1;
            this.cbRezZakres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRezZakres.MaxDropDownItems = 20;
            this.cbRezZakres.Items.AddRange(new object[] {
            "Dowolny",
            "Bieżący miesiąc",
            "Bieżący rok",
            "Styczeń br.",
            "Luty br.",
            "Marzec br.",
            "Kwiecień br.",
            "Maj br.",
            "Czerwiec br.",
            "Lipiec br.",
            "Sierpień br.",
            "Wrzesień br.",
            "Październik br.",
            "Listopad br.",
            "Grudzień br.",
            "-  miesiąc",
            "+ miesiąc",
            "-  rok",
            "+ rok"});
            this.cbRezZakres.SelectedIndexChanged += new System.EventHandler(this.cbRezZakres_SelectedIndexChanged);
            // 
            // dtRezOd
            // 
            this.dtRezOd.Location = new System.Drawing.Point(240, 8);
            this.dtRezOd.Name = "dtRezOd";
            this.dtRezOd.Size = new System.Drawing.Size(100, 20);
            this.dtRezOd.TabIndex = 2;
            this.dtRezOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // dtRezDo
            // 
            this.dtRezDo.Location = new System.Drawing.Point(350, 8);
            this.dtRezDo.Name = "dtRezDo";
            this.dtRezDo.Size = new System.Drawing.Size(100, 20);
            this.dtRezDo.TabIndex = 3;
            this.dtRezDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // btSzukaj
            // 
            this.btSzukaj.Location = new System.Drawing.Point(460, 6);
            this.btSzukaj.Name = "btSzukaj";
            this.btSzukaj.Size = new System.Drawing.Size(90, 24);
            this.btSzukaj.TabIndex = 4;
            this.btSzukaj.Text = "Szukaj";
            this.btSzukaj.UseVisualStyleBackColor = true;
            this.btSzukaj.Click += new System.EventHandler(this.btSzukaj_Click);
            // 
            // laZaznaczone
            // 
            this.laZaznaczone.Location = new System.Drawing.Point(570, 11);
            this.laZaznaczone.Name = "laZaznaczone";
            this.laZaznaczone.TabIndex = 5;
            this.laZaznaczone.AutoSize = true;
            this.laZaznaczone.Text = "";
            // 
            // panelWypozyczalnia
            // 
            this.panelWypozyczalnia.Controls.Add(this.dgvZleceniaLista);
            this.panelWypozyczalnia.Controls.Add(this.dgvRezerwacjaPozycje);
            this.panelWypozyczalnia.Controls.Add(this.panelKalendarz);
            this.panelWypozyczalnia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWypozyczalnia.Name = "panelWypozyczalnia";
            this.panelWypozyczalnia.TabIndex = 1;
            this.panelWypozyczalnia.MouseHover += new System.EventHandler(this.panelWypozyczalnia_MouseHover);
            // 
            // panelKalendarz
            // 
            this.panelKalendarz.Controls.Add(this.calendarView1);
            this.panelKalendarz.Controls.Add(this.vsbKalendarz);
            this.panelKalendarz.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelKalendarz.Name = "panelKalendarz";
            this.panelKalendarz.Size = new System.Drawing.Size(1176, 240);
            this.panelKalendarz.TabIndex = 0;
            // 
            // calendarView1
            // 
            this.calendarView1.Name = "calendarView1";
            this.calendarView1.TabIndex = 0;
            this.calendarView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendarView1.SelectedOwnerChanged += new System.EventHandler<DevComponents.DotNetBar.Schedule.SelectedOwnerChangedEventArgs>(this.calendarView1_SelectedOwnerChanged);
            this.calendarView1.ToolTipShowing += new System.EventHandler(this.calendarView1_ToolTipShowing);
            this.calendarView1.TimeLineViewScrollDateChanged += new System.EventHandler<DevComponents.DotNetBar.Schedule.DateChangeEventArgs>(this.calendarView1_TimeLineViewScrollDateChanged);
            // 
            // vsbKalendarz
            // 
            this.vsbKalendarz.Name = "vsbKalendarz";
            this.vsbKalendarz.TabIndex = 1;
            this.vsbKalendarz.Dock = System.Windows.Forms.DockStyle.Right;
            this.vsbKalendarz.Maximum = 0;
            this.vsbKalendarz.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbKalendarz_Scroll);
            // 
            // dgvZleceniaLista
            // 
            this.dgvZleceniaLista.Name = "dgvZleceniaLista";
            this.dgvZleceniaLista.TabIndex = 2;
            this.dgvZleceniaLista.AllowUserToAddRows = false;
            this.dgvZleceniaLista.AllowUserToDeleteRows = false;
            this.dgvZleceniaLista.ReadOnly = true;
            this.dgvZleceniaLista.RowHeadersWidth = 24;
            this.dgvZleceniaLista.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvZleceniaLista.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.RowHeaderSelect;
            this.dgvZleceniaLista.MultiSelect = true;
            this.dgvZleceniaLista.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.tabela_DataBindingComplete);
            this.dgvZleceniaLista.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvZleceniaLista.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvZleceniaLista_MouseUp);
            // 
            // dgvRezerwacjaPozycje
            // 
            this.dgvRezerwacjaPozycje.Name = "dgvRezerwacjaPozycje";
            this.dgvRezerwacjaPozycje.TabIndex = 1;
            this.dgvRezerwacjaPozycje.AllowUserToAddRows = false;
            this.dgvRezerwacjaPozycje.AllowUserToDeleteRows = false;
            this.dgvRezerwacjaPozycje.ReadOnly = true;
            this.dgvRezerwacjaPozycje.RowHeadersWidth = 24;
            this.dgvRezerwacjaPozycje.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRezerwacjaPozycje.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRezerwacjaPozycje.MultiSelect = false;
            this.dgvRezerwacjaPozycje.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.tabela_DataBindingComplete);
            this.dgvRezerwacjaPozycje.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvRezerwacjaPozycje.Height = 130;
            // 
            // tabPageSprzedaz
            // 
            this.tabPageSprzedaz.Controls.Add(this.dgvSprzedazFV);
            this.tabPageSprzedaz.Controls.Add(this.panelSprzedazGora);
            this.tabPageSprzedaz.Name = "tabPageSprzedaz";
            this.tabPageSprzedaz.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSprzedaz.TabIndex = 2;
            this.tabPageSprzedaz.Text = "Sprzedaż";
            this.tabPageSprzedaz.UseVisualStyleBackColor = true;
            // 
            // panelSprzedazGora
            // 
            this.panelSprzedazGora.Controls.Add(this.label28);
            this.panelSprzedazGora.Controls.Add(this.dtSprzedazOd);
            this.panelSprzedazGora.Controls.Add(this.dtSprzedazDo);
            this.panelSprzedazGora.Controls.Add(this.btSprzedazSzukaj);
            this.panelSprzedazGora.Controls.Add(this.KsefWyslijOnline);
            this.panelSprzedazGora.Controls.Add(this.ksefOffline);
            this.panelSprzedazGora.Controls.Add(this.ribbonButton179);
            this.panelSprzedazGora.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSprzedazGora.Name = "panelSprzedazGora";
            this.panelSprzedazGora.Size = new System.Drawing.Size(1176, 36);
            this.panelSprzedazGora.TabIndex = 0;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(6, 11);
            this.label28.Name = "label28";
            this.label28.TabIndex = 0;
            this.label28.AutoSize = true;
            this.label28.Text = "Data wystawienia:";
            // 
            // dtSprzedazOd
            // 
            this.dtSprzedazOd.Location = new System.Drawing.Point(125, 8);
            this.dtSprzedazOd.Name = "dtSprzedazOd";
            this.dtSprzedazOd.Size = new System.Drawing.Size(100, 20);
            this.dtSprzedazOd.TabIndex = 1;
            this.dtSprzedazOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // dtSprzedazDo
            // 
            this.dtSprzedazDo.Location = new System.Drawing.Point(235, 8);
            this.dtSprzedazDo.Name = "dtSprzedazDo";
            this.dtSprzedazDo.Size = new System.Drawing.Size(100, 20);
            this.dtSprzedazDo.TabIndex = 2;
            this.dtSprzedazDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // btSprzedazSzukaj
            // 
            this.btSprzedazSzukaj.Location = new System.Drawing.Point(345, 6);
            this.btSprzedazSzukaj.Name = "btSprzedazSzukaj";
            this.btSprzedazSzukaj.Size = new System.Drawing.Size(90, 24);
            this.btSprzedazSzukaj.TabIndex = 3;
            this.btSprzedazSzukaj.Text = "Szukaj";
            this.btSprzedazSzukaj.UseVisualStyleBackColor = true;
            this.btSprzedazSzukaj.Click += new System.EventHandler(this.btSprzedazSzukaj_Click);
            // 
            // KsefWyslijOnline
            // 
            this.KsefWyslijOnline.Location = new System.Drawing.Point(455, 6);
            this.KsefWyslijOnline.Name = "KsefWyslijOnline";
            this.KsefWyslijOnline.Size = new System.Drawing.Size(120, 24);
            this.KsefWyslijOnline.TabIndex = 4;
            this.KsefWyslijOnline.Text = "Wyślij do KSeF";
            this.KsefWyslijOnline.UseVisualStyleBackColor = true;
            this.KsefWyslijOnline.Click += new System.EventHandler(this.KsefWyslijOnline_Click);
            // 
            // ksefOffline
            // 
            this.ksefOffline.Location = new System.Drawing.Point(581, 6);
            this.ksefOffline.Name = "ksefOffline";
            this.ksefOffline.Size = new System.Drawing.Size(120, 24);
            this.ksefOffline.TabIndex = 5;
            this.ksefOffline.Text = "Kody QR offline";
            this.ksefOffline.UseVisualStyleBackColor = true;
            this.ksefOffline.Click += new System.EventHandler(this.ksefOffline_Click);
            // 
            // ribbonButton179
            // 
            this.ribbonButton179.Location = new System.Drawing.Point(707, 6);
            this.ribbonButton179.Name = "ribbonButton179";
            this.ribbonButton179.Size = new System.Drawing.Size(120, 24);
            this.ribbonButton179.TabIndex = 6;
            this.ribbonButton179.Text = "KSeF dokumentu";
            this.ribbonButton179.UseVisualStyleBackColor = true;
            this.ribbonButton179.Click += new System.EventHandler(this.ribbonButton179_Click);
            // 
            // dgvSprzedazFV
            // 
            this.dgvSprzedazFV.Name = "dgvSprzedazFV";
            this.dgvSprzedazFV.TabIndex = 1;
            this.dgvSprzedazFV.AllowUserToAddRows = false;
            this.dgvSprzedazFV.AllowUserToDeleteRows = false;
            this.dgvSprzedazFV.ReadOnly = true;
            this.dgvSprzedazFV.RowHeadersWidth = 24;
            this.dgvSprzedazFV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSprzedazFV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSprzedazFV.MultiSelect = false;
            this.dgvSprzedazFV.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.tabela_DataBindingComplete);
            this.dgvSprzedazFV.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // timerScrollBarCalendarz
            // 
            this.timerScrollBarCalendarz.Enabled = true;
            this.timerScrollBarCalendarz.Interval = 1000;
            this.timerScrollBarCalendarz.Tick += new System.EventHandler(this.timerScrollBarCalendarz_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 761);
            this.Controls.Add(this.tabZlecenia);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "ValraNex";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSerwisGt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptyk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZleceniaLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRezerwacjaPozycje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSprzedazFV)).EndInit();
            this.panelSprzedazGora.ResumeLayout(false);
            this.panelSprzedazGora.PerformLayout();
            this.panelKalendarz.ResumeLayout(false);
            this.panelWypozyczalnia.ResumeLayout(false);
            this.panelRezerwacjeGora.ResumeLayout(false);
            this.panelRezerwacjeGora.PerformLayout();
            this.panelZleceniaGora.ResumeLayout(false);
            this.panelZleceniaGora.PerformLayout();
            this.tabPageSprzedaz.ResumeLayout(false);
            this.tabPageWypozyczalnia.ResumeLayout(false);
            this.tabPageZlecenia.ResumeLayout(false);
            this.tabZlecenia.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem zleceniaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noweZlecenieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem poprawZlecenieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem powielZlecenieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem czasPracyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem umowyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filtrZlecenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kartaProduktowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem towaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nowyKlientToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem poprawKlientaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wydrukiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem drukujZlecenieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem drukujRezerwacjeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem drukujDokumentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ustawieniaStronyWydrukToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem raportDobowyFiskalnyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ksefToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inicjalizujSprawdzKSeFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dokumentZakupuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pomocToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pomocZdalnaStronaWwwToolStripMenuItem;
        private System.Windows.Forms.TabControl tabZlecenia;
        private System.Windows.Forms.TabPage tabPageZlecenia;
        private System.Windows.Forms.TabPage tabPageWypozyczalnia;
        private System.Windows.Forms.TabPage tabPageSprzedaz;
        private System.Windows.Forms.Panel panelZleceniaGora;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cbZlecZakresDat;
        private System.Windows.Forms.DateTimePicker dtZlecOd;
        private System.Windows.Forms.DateTimePicker dtZlecDo;
        private System.Windows.Forms.Button btZlecSzukaj;
        private System.Windows.Forms.DataGridView dgvSerwisGt;
        private System.Windows.Forms.DataGridView dgvOptyk;
        private System.Windows.Forms.Panel panelRezerwacjeGora;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbRezZakres;
        private System.Windows.Forms.DateTimePicker dtRezOd;
        private System.Windows.Forms.DateTimePicker dtRezDo;
        private System.Windows.Forms.Button btSzukaj;
        private System.Windows.Forms.Label laZaznaczone;
        private System.Windows.Forms.Panel panelWypozyczalnia;
        private System.Windows.Forms.Panel panelKalendarz;
        private DevComponents.DotNetBar.Schedule.CalendarView calendarView1;
        private System.Windows.Forms.VScrollBar vsbKalendarz;
        private System.Windows.Forms.DataGridView dgvZleceniaLista;
        private System.Windows.Forms.DataGridView dgvRezerwacjaPozycje;
        private System.Windows.Forms.Panel panelSprzedazGora;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DateTimePicker dtSprzedazOd;
        private System.Windows.Forms.DateTimePicker dtSprzedazDo;
        private System.Windows.Forms.Button btSprzedazSzukaj;
        private System.Windows.Forms.Button KsefWyslijOnline;
        private System.Windows.Forms.Button ksefOffline;
        private System.Windows.Forms.Button ribbonButton179;
        private System.Windows.Forms.DataGridView dgvSprzedazFV;
        private System.Windows.Forms.ToolTip toolTip11;
        private System.Windows.Forms.Timer timerScrollBarCalendarz;
    }
}
