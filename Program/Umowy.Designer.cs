namespace Program
{
    partial class Umowy
    {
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelMenu = new System.Windows.Forms.Panel();
            this.tMenu = new System.Windows.Forms.ToolStrip();
            this.tBtPopraw = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtUsun = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtDrukuj = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tbtWypiszFV = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtWypiszPA = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtWypiszSI = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtWypiszWzv = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtWypiszZk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.cbRodzaj = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbFakturowanie = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.symbol = new System.Windows.Forms.TextBox();
            this.chAktywny = new System.Windows.Forms.CheckBox();
            this.chUmowy = new System.Windows.Forms.CheckBox();
            this.dtUmowyOd = new System.Windows.Forms.DateTimePicker();
            this.dtUmowyDo = new System.Windows.Forms.DateTimePicker();
            this.chFakturowanie = new System.Windows.Forms.CheckBox();
            this.dtFakturyOd = new System.Windows.Forms.DateTimePicker();
            this.dtFakturyDo = new System.Windows.Forms.DateTimePicker();
            this.button3 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelBok = new System.Windows.Forms.Panel();
            this.laLicznik = new System.Windows.Forms.Label();
            this.btTabelaCzysc = new System.Windows.Forms.Button();
            this.btTabelaZapisz = new System.Windows.Forms.Button();
            this.btTabelaCzcionka = new System.Windows.Forms.Button();
            this.dgvUmowy = new System.Windows.Forms.DataGridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.rUmowyGT = new System.Windows.Forms.RichTextBox();
            this.rUmowyNEXO = new System.Windows.Forms.RichTextBox();
            this.rUmowyValraNex = new System.Windows.Forms.RichTextBox();
            this.rUmowyWfMag = new System.Windows.Forms.RichTextBox();
            this.dgvNaglowekWyposazenie = new System.Windows.Forms.DataGridView();
            this.dgvFaktury = new System.Windows.Forms.DataGridView();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelMenu.SuspendLayout();
            this.tMenu.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelBok.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUmowy)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNaglowekWyposazenie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFaktury)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panelMenu, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1084, 661);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panelMenu
            // 
            this.panelMenu.Controls.Add(this.tMenu);
            this.panelMenu.Location = new System.Drawing.Point(3, 3);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(600, 26);
            this.panelMenu.TabIndex = 0;
            // 
            // tMenu
            // 
            this.tMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.tMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBtPopraw,
            this.toolStripSeparator4,
            this.tBtUsun,
            this.toolStripSeparator6,
            this.tBtDrukuj,
            this.toolStripSeparator7,
            this.toolStripLabel1,
            this.tbtWypiszFV,
            this.toolStripSeparator1,
            this.tbtWypiszPA,
            this.toolStripSeparator3,
            this.tbtWypiszSI,
            this.toolStripSeparator2,
            this.tbtWypiszWzv,
            this.toolStripSeparator5,
            this.tbtWypiszZk,
            this.toolStripSeparator8});
            this.tMenu.Location = new System.Drawing.Point(0, 0);
            this.tMenu.Name = "tMenu";
            this.tMenu.TabIndex = 0;
            // 
            // tBtPopraw
            // 
            this.tBtPopraw.Name = "tBtPopraw";
            this.tBtPopraw.Text = "Popraw";
            this.tBtPopraw.ToolTipText = "Popraw rezerwację umowy";
            this.tBtPopraw.Click += new System.EventHandler(this.tBtPopraw_Click);
            // 
            // tBtUsun
            // 
            this.tBtUsun.Name = "tBtUsun";
            this.tBtUsun.Text = "Usuń";
            this.tBtUsun.ToolTipText = "Usuń umowę";
            this.tBtUsun.Click += new System.EventHandler(this.tBtUsun_Click);
            // 
            // tBtDrukuj
            // 
            this.tBtDrukuj.Name = "tBtDrukuj";
            this.tBtDrukuj.Text = "Drukuj";
            this.tBtDrukuj.ToolTipText = "Drukuj umowę najmu";
            this.tBtDrukuj.Click += new System.EventHandler(this.tBtDrukuj_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "Wypisz:";
            // 
            // tbtWypiszFV
            // 
            this.tbtWypiszFV.Name = "tbtWypiszFV";
            this.tbtWypiszFV.Text = "FV";
            this.tbtWypiszFV.ToolTipText = "Wypisz fakturę VAT";
            // 
            // tbtWypiszPA
            // 
            this.tbtWypiszPA.Name = "tbtWypiszPA";
            this.tbtWypiszPA.Text = "PA";
            this.tbtWypiszPA.ToolTipText = "Wypisz paragon";
            // 
            // tbtWypiszSI
            // 
            this.tbtWypiszSI.Name = "tbtWypiszSI";
            this.tbtWypiszSI.Text = "SI";
            this.tbtWypiszSI.ToolTipText = "Wypisz sprzedaż inną";
            // 
            // tbtWypiszWzv
            // 
            this.tbtWypiszWzv.Name = "tbtWypiszWzv";
            this.tbtWypiszWzv.Text = "WZv";
            this.tbtWypiszWzv.ToolTipText = "Wypisz wydanie zewnętrzne";
            // 
            // tbtWypiszZk
            // 
            this.tbtWypiszZk.Name = "tbtWypiszZk";
            this.tbtWypiszZk.Text = "ZK";
            this.tbtWypiszZk.ToolTipText = "Wypisz zamówienie od klienta";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.cbRodzaj);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.cbFakturowanie);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.symbol);
            this.panel2.Controls.Add(this.chAktywny);
            this.panel2.Controls.Add(this.chUmowy);
            this.panel2.Controls.Add(this.dtUmowyOd);
            this.panel2.Controls.Add(this.dtUmowyDo);
            this.panel2.Controls.Add(this.chFakturowanie);
            this.panel2.Controls.Add(this.dtFakturyOd);
            this.panel2.Controls.Add(this.dtFakturyDo);
            this.panel2.Controls.Add(this.button3);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.panel2.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 8);
            this.label3.Name = "label3";
            this.label3.Text = "Rodzaj:";
            // 
            // cbRodzaj
            // 
            this.cbRodzaj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRodzaj.Location = new System.Drawing.Point(90, 5);
            this.cbRodzaj.Name = "cbRodzaj";
            this.cbRodzaj.Size = new System.Drawing.Size(200, 21);
            this.cbRodzaj.TabIndex = 0;
            this.cbRodzaj.SelectedIndexChanged += new System.EventHandler(this.cbRodzaj_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 38);
            this.label2.Name = "label2";
            this.label2.Text = "Fakturowanie:";
            // 
            // cbFakturowanie
            // 
            this.cbFakturowanie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFakturowanie.Location = new System.Drawing.Point(90, 35);
            this.cbFakturowanie.Name = "cbFakturowanie";
            this.cbFakturowanie.Size = new System.Drawing.Size(200, 21);
            this.cbFakturowanie.TabIndex = 1;
            this.cbFakturowanie.SelectedIndexChanged += new System.EventHandler(this.cbgrupa_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(300, 8);
            this.label4.Name = "label4";
            this.label4.Text = "Szukaj:";
            // 
            // symbol
            // 
            this.symbol.Location = new System.Drawing.Point(350, 5);
            this.symbol.Name = "symbol";
            this.symbol.Size = new System.Drawing.Size(200, 20);
            this.symbol.TabIndex = 2;
            this.symbol.TextChanged += new System.EventHandler(this.symbol_TextChanged);
            this.symbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.symbol_KeyPress);
            // 
            // chAktywny
            // 
            this.chAktywny.AutoSize = true;
            this.chAktywny.Location = new System.Drawing.Point(350, 37);
            this.chAktywny.Name = "chAktywny";
            this.chAktywny.TabIndex = 3;
            this.chAktywny.Text = "Niezafakturowane";
            this.chAktywny.CheckedChanged += new System.EventHandler(this.chAktywny_CheckedChanged);
            // 
            // chUmowy
            // 
            this.chUmowy.AutoSize = true;
            this.chUmowy.Location = new System.Drawing.Point(570, 7);
            this.chUmowy.Name = "chUmowy";
            this.chUmowy.TabIndex = 4;
            this.chUmowy.Text = "Data umowy";
            // 
            // dtUmowyOd
            // 
            this.dtUmowyOd.CustomFormat = "yyyy-MM-dd";
            this.dtUmowyOd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtUmowyOd.Location = new System.Drawing.Point(670, 5);
            this.dtUmowyOd.Name = "dtUmowyOd";
            this.dtUmowyOd.Size = new System.Drawing.Size(100, 20);
            this.dtUmowyOd.TabIndex = 5;
            // 
            // dtUmowyDo
            // 
            this.dtUmowyDo.CustomFormat = "yyyy-MM-dd";
            this.dtUmowyDo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtUmowyDo.Location = new System.Drawing.Point(775, 5);
            this.dtUmowyDo.Name = "dtUmowyDo";
            this.dtUmowyDo.Size = new System.Drawing.Size(100, 20);
            this.dtUmowyDo.TabIndex = 6;
            // 
            // chFakturowanie
            // 
            this.chFakturowanie.AutoSize = true;
            this.chFakturowanie.Location = new System.Drawing.Point(570, 37);
            this.chFakturowanie.Name = "chFakturowanie";
            this.chFakturowanie.TabIndex = 7;
            this.chFakturowanie.Text = "Data faktury";
            // 
            // dtFakturyOd
            // 
            this.dtFakturyOd.CustomFormat = "yyyy-MM-dd";
            this.dtFakturyOd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFakturyOd.Location = new System.Drawing.Point(670, 35);
            this.dtFakturyOd.Name = "dtFakturyOd";
            this.dtFakturyOd.Size = new System.Drawing.Size(100, 20);
            this.dtFakturyOd.TabIndex = 8;
            // 
            // dtFakturyDo
            // 
            this.dtFakturyDo.CustomFormat = "yyyy-MM-dd";
            this.dtFakturyDo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFakturyDo.Location = new System.Drawing.Point(775, 35);
            this.dtFakturyDo.Name = "dtFakturyDo";
            this.dtFakturyDo.Size = new System.Drawing.Size(100, 20);
            this.dtFakturyDo.TabIndex = 9;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(890, 4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(90, 23);
            this.button3.TabIndex = 10;
            this.button3.Text = "Szukaj";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(890, 34);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 23);
            this.button1.TabIndex = 11;
            this.button1.Text = "Wyczyść";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelBok);
            this.panel1.Controls.Add(this.dgvUmowy);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 2;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // panelBok
            // 
            this.panelBok.Controls.Add(this.laLicznik);
            this.panelBok.Controls.Add(this.btTabelaCzysc);
            this.panelBok.Controls.Add(this.btTabelaZapisz);
            this.panelBok.Controls.Add(this.btTabelaCzcionka);
            this.panelBok.Name = "panelBok";
            this.panelBok.Size = new System.Drawing.Size(190, 24);
            this.panelBok.TabIndex = 1;
            // 
            // laLicznik
            // 
            this.laLicznik.AutoSize = true;
            this.laLicznik.Location = new System.Drawing.Point(3, 5);
            this.laLicznik.Name = "laLicznik";
            this.laLicznik.Text = "Ilość: 0";
            // 
            // btTabelaCzysc
            // 
            this.btTabelaCzysc.Location = new System.Drawing.Point(100, 0);
            this.btTabelaCzysc.Name = "btTabelaCzysc";
            this.btTabelaCzysc.Size = new System.Drawing.Size(28, 23);
            this.btTabelaCzysc.Text = "C";
            this.btTabelaCzysc.Visible = false;
            // 
            // btTabelaZapisz
            // 
            this.btTabelaZapisz.Location = new System.Drawing.Point(130, 0);
            this.btTabelaZapisz.Name = "btTabelaZapisz";
            this.btTabelaZapisz.Size = new System.Drawing.Size(28, 23);
            this.btTabelaZapisz.Text = "Z";
            this.btTabelaZapisz.Visible = false;
            // 
            // btTabelaCzcionka
            // 
            this.btTabelaCzcionka.Location = new System.Drawing.Point(160, 0);
            this.btTabelaCzcionka.Name = "btTabelaCzcionka";
            this.btTabelaCzcionka.Size = new System.Drawing.Size(28, 23);
            this.btTabelaCzcionka.Text = "F";
            this.btTabelaCzcionka.Visible = false;
            // 
            // dgvUmowy
            // 
            this.dgvUmowy.AllowUserToAddRows = false;
            this.dgvUmowy.AllowUserToDeleteRows = false;
            this.dgvUmowy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUmowy.MultiSelect = false;
            this.dgvUmowy.Name = "dgvUmowy";
            this.dgvUmowy.ReadOnly = true;
            this.dgvUmowy.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUmowy.TabIndex = 0;
            this.dgvUmowy.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUmowy_CellClick);
            this.dgvUmowy.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvKH_CellDoubleClick);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label11);
            this.panel3.Controls.Add(this.rUmowyGT);
            this.panel3.Controls.Add(this.rUmowyNEXO);
            this.panel3.Controls.Add(this.rUmowyValraNex);
            this.panel3.Controls.Add(this.rUmowyWfMag);
            this.panel3.Controls.Add(this.dgvNaglowekWyposazenie);
            this.panel3.Controls.Add(this.dgvFaktury);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 200);
            this.panel3.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Name = "label11";
            this.label11.Text = "Zapytania";
            // 
            // rUmowyGT
            // 
            this.rUmowyGT.Location = new System.Drawing.Point(0, 20);
            this.rUmowyGT.Name = "rUmowyGT";
            this.rUmowyGT.Size = new System.Drawing.Size(90, 40);
            this.rUmowyGT.Text = @"select umo_id,rez_id,umo_nr,rez_nr,umo_nrpelny [Nr umowy],umo_dataUmowy [Data umowy],rez_nrpelny [Nr rezerwacji]
,rezr_nazwa Rodzaj,rezr_fakturowanie Fakturowanie,adr_Nazwa Klient,poj_nrrej+' '+poj_marka+' '+poj_model Pojazd
,rez_wartoscNettoPo Netto,rez_wartoscBruttoPo Brutto,dok_NrPelny [nr fv],umof_FVdata [Data fv],umof_id,umof_idumo,umo_idKh
from nex_wyp_umowy
inner join nex_wyp__rezerwacje on rez_id=umo_idRez
left join nex_wyp__sl_rezrodzaj on rezr_id=rez_rodzaj
left join kh__Kontrahent on kh_Id=umo_idKh
left join adr__Ewid on adr_IdObiektu=kh_Id and adr_TypAdresu=1
left join nex_wyp_pojazdy on poj_id=rez_pojazd
left join nex_wyp_umowyFv on umof_idumo=umo_id
left join dok__Dokument on dok_Id=umof_idfv
where (1=1) <where>
order by umo_dataUmowy,umo_id";
            // 
            // rUmowyNEXO
            // 
            this.rUmowyNEXO.Location = new System.Drawing.Point(100, 20);
            this.rUmowyNEXO.Name = "rUmowyNEXO";
            this.rUmowyNEXO.Size = new System.Drawing.Size(90, 40);
            this.rUmowyNEXO.Text = @"select umo_id,rez_id,umo_nr,rez_nr,umo_nrpelny [Nr umowy],umo_dataUmowy [Data umowy],rez_nrpelny [Nr rezerwacji]
,rezr_nazwa Rodzaj,rezr_fakturowanie Fakturowanie,podm.NazwaSkrocona Klient,poj_nrrej+' '+poj_marka+' '+poj_model Pojazd
,rez_wartoscNettoPo Netto,rez_wartoscBruttoPo Brutto,fv.NumerWewnetrzny_PelnaSygnatura [nr fv],umof_FVdata [Data fv],umof_id,umof_idumo,umo_idKh
from nex_wyp_umowy
inner join nex_wyp__rezerwacje on rez_id=umo_idRez
left join nex_wyp__sl_rezrodzaj on rezr_id=rez_rodzaj
left join [ModelDanychContainer].[Podmioty] podm on podm.Id=umo_idKh
left join nex_wyp_pojazdy on poj_id=rez_pojazd
left join nex_wyp_umowyFv on umof_idumo=umo_id
left join [ModelDanychContainer].[Dokumenty] fv on fv.Id=umof_idfv
where (1=1) <where>
order by umo_dataUmowy,umo_id";
            // 
            // rUmowyValraNex
            // 
            this.rUmowyValraNex.Location = new System.Drawing.Point(0, 70);
            this.rUmowyValraNex.Name = "rUmowyValraNex";
            this.rUmowyValraNex.Size = new System.Drawing.Size(90, 40);
            this.rUmowyValraNex.Text = @"select umo_id,rez_id,umo_nr,rez_nr,umo_nrpelny [Nr umowy],umo_dataUmowy [Data umowy],rez_nrpelny [Nr rezerwacji]
,rezr_nazwa Rodzaj,rezr_fakturowanie Fakturowanie,kh_nazwapelna Klient,poj_nrrej+' '+poj_marka+' '+poj_model Pojazd
,rez_wartoscNettoPo Netto,rez_wartoscBruttoPo Brutto,dok_mnem+' '+dok_NrPelny [nr fv],umof_FVdata [Data fv],umof_id,umof_idumo,umo_idKh
from nex_wyp_umowy
inner join nex_wyp__rezerwacje on rez_id=umo_idRez
left join nex_wyp__sl_rezrodzaj on rezr_id=rez_rodzaj
left join nex_wyp__kontrahenci on kh_Id=umo_idKh
left join nex_wyp_pojazdy on poj_id=rez_pojazd
left join nex_wyp_umowyFv on umof_idumo=umo_id
left join nex_wyp_dokumenty on dok_id=umof_idfv
where (1=1) <where>
order by umo_dataUmowy,umo_id";
            // 
            // rUmowyWfMag
            // 
            this.rUmowyWfMag.Location = new System.Drawing.Point(100, 70);
            this.rUmowyWfMag.Name = "rUmowyWfMag";
            this.rUmowyWfMag.Size = new System.Drawing.Size(90, 40);
            this.rUmowyWfMag.Text = @"select umo_id,rez_id,umo_nr,rez_nr,umo_nrpelny [Nr umowy],umo_dataUmowy [Data umowy],rez_nrpelny [Nr rezerwacji]
,rezr_nazwa Rodzaj,rezr_fakturowanie Fakturowanie,kh_nazwapelna Klient,poj_nrrej+' '+poj_marka+' '+poj_model Pojazd
,rez_wartoscNettoPo Netto,rez_wartoscBruttoPo Brutto,ZAMOWIENIE.NUMER [nr fv],umo_idKh
from nex_wyp_umowy
inner join nex_wyp__rezerwacje on rez_id=umo_idRez
left join nex_wyp__sl_rezrodzaj on rezr_id=rez_rodzaj
left join nex_wyp__kontrahenci on kh_Id=umo_idKh
left join nex_wyp_pojazdy on poj_id=rez_pojazd
left join ZAMOWIENIE on 'Rezerwacja: '+cast(rez_id as varchar(25))=NR_ZAMOWIENIA_KLIENTA
where (1=1) <where>
order by umo_dataUmowy,umo_id";
            // 
            // dgvNaglowekWyposazenie
            // 
            this.dgvNaglowekWyposazenie.Location = new System.Drawing.Point(0, 120);
            this.dgvNaglowekWyposazenie.Name = "dgvNaglowekWyposazenie";
            this.dgvNaglowekWyposazenie.Size = new System.Drawing.Size(90, 40);
            // 
            // dgvFaktury
            // 
            this.dgvFaktury.Location = new System.Drawing.Point(100, 120);
            this.dgvFaktury.Name = "dgvFaktury";
            this.dgvFaktury.Size = new System.Drawing.Size(90, 40);
            // 
            // Umowy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1084, 661);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Umowy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Umowy";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.pojazdy_FormClosing);
            this.Load += new System.EventHandler(this.Umowy_Load);
            this.ResizeEnd += new System.EventHandler(this.Towary_ResizeEnd);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelMenu.ResumeLayout(false);
            this.panelMenu.PerformLayout();
            this.tMenu.ResumeLayout(false);
            this.tMenu.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelBok.ResumeLayout(false);
            this.panelBok.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUmowy)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNaglowekWyposazenie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFaktury)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
