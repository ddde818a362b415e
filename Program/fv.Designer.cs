namespace Program
{
    partial class fv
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
            this.lbDokument = new System.Windows.Forms.Label();
            this.lbZlecNrPelny = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textNrOryginalu = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtFvZakonczenia = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cbPlatnosc = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dtPlatnoscTermin = new System.Windows.Forms.DateTimePicker();
            this.chMpp = new System.Windows.Forms.CheckBox();
            this.chLiczOdNetto = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textKhId = new System.Windows.Forms.TextBox();
            this.lbSymbol = new System.Windows.Forms.Label();
            this.lbNazwa = new System.Windows.Forms.Label();
            this.lbNip = new System.Windows.Forms.Label();
            this.lbUlica = new System.Windows.Forms.Label();
            this.lbMiasto = new System.Windows.Forms.Label();
            this.textTelefon = new System.Windows.Forms.TextBox();
            this.textEmail = new System.Windows.Forms.TextBox();
            this.cbWczytajDane = new System.Windows.Forms.ComboBox();
            this.dgvTowary = new System.Windows.Forms.DataGridView();
            this.label6 = new System.Windows.Forms.Label();
            this.lbWartoscNetto = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lbWartoscVat = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lbWartoscBrutto = new System.Windows.Forms.Label();
            this.chOpisZWvat = new System.Windows.Forms.CheckBox();
            this.cbOpisZWvat = new System.Windows.Forms.ComboBox();
            this.textOpisZWvat = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textUwagi = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textUwagiZlecenie = new System.Windows.Forms.TextBox();
            this.dgvImport = new System.Windows.Forms.DataGridView();
            this.rImportDodajTw = new System.Windows.Forms.RichTextBox();
            this.lp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_dokId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tw_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Typ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tw_EAN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tw_Symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tw_Nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_ilosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_cenaNetto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_vat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vat_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_cenaBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_rabat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_cenaNettoPo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_cenaBruttoPo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_material = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_opisNasz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_mechanik = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_opisUkryty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_materialDlaZlpId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_idOjca = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_kosztNetto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vat_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_cenaUzycieBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_pkt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_wartoscNetto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dokp_wartoscBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTowary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvImport)).BeginInit();
            this.SuspendLayout();
            // 
            // lbDokument
            // 
            this.lbDokument.Location = new System.Drawing.Point(12, 9);
            this.lbDokument.Name = "lbDokument";
            this.lbDokument.Size = new System.Drawing.Size(110, 20);
            this.lbDokument.TabIndex = 0;
            this.lbDokument.Text = "Faktura zakupu";
            this.lbDokument.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // lbZlecNrPelny
            // 
            this.lbZlecNrPelny.Location = new System.Drawing.Point(122, 9);
            this.lbZlecNrPelny.Name = "lbZlecNrPelny";
            this.lbZlecNrPelny.Size = new System.Drawing.Size(200, 20);
            this.lbZlecNrPelny.TabIndex = 1;
            this.lbZlecNrPelny.Text = "(AUTO)";
            this.lbZlecNrPelny.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Nr oryginału:";
            // 
            // textNrOryginalu
            // 
            this.textNrOryginalu.Location = new System.Drawing.Point(105, 37);
            this.textNrOryginalu.Name = "textNrOryginalu";
            this.textNrOryginalu.Size = new System.Drawing.Size(200, 20);
            this.textNrOryginalu.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(320, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "Data wystawienia:";
            // 
            // dtFvZakonczenia
            // 
            this.dtFvZakonczenia.Location = new System.Drawing.Point(430, 37);
            this.dtFvZakonczenia.Name = "dtFvZakonczenia";
            this.dtFvZakonczenia.Size = new System.Drawing.Size(120, 20);
            this.dtFvZakonczenia.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 20);
            this.label3.TabIndex = 6;
            this.label3.Text = "Płatność:";
            // 
            // cbPlatnosc
            // 
            this.cbPlatnosc.Location = new System.Drawing.Point(105, 67);
            this.cbPlatnosc.Name = "cbPlatnosc";
            this.cbPlatnosc.Size = new System.Drawing.Size(130, 21);
            this.cbPlatnosc.TabIndex = 7;
            this.cbPlatnosc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPlatnosc.Items.AddRange(new object[] {
            "Gotówka",
            "Przelew",
            "Karta płatnicza"});
            this.cbPlatnosc.SelectedIndex = 0;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(320, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 20);
            this.label4.TabIndex = 8;
            this.label4.Text = "Termin płatności:";
            // 
            // dtPlatnoscTermin
            // 
            this.dtPlatnoscTermin.Location = new System.Drawing.Point(430, 67);
            this.dtPlatnoscTermin.Name = "dtPlatnoscTermin";
            this.dtPlatnoscTermin.Size = new System.Drawing.Size(120, 20);
            this.dtPlatnoscTermin.TabIndex = 9;
            // 
            // chMpp
            // 
            this.chMpp.Location = new System.Drawing.Point(570, 67);
            this.chMpp.Name = "chMpp";
            this.chMpp.Size = new System.Drawing.Size(220, 20);
            this.chMpp.TabIndex = 10;
            this.chMpp.Text = "Mechanizm podzielonej płatności";
            // 
            // chLiczOdNetto
            // 
            this.chLiczOdNetto.Location = new System.Drawing.Point(570, 37);
            this.chLiczOdNetto.Name = "chLiczOdNetto";
            this.chLiczOdNetto.Size = new System.Drawing.Size(150, 20);
            this.chLiczOdNetto.TabIndex = 11;
            this.chLiczOdNetto.Text = "Licz od netto";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 100);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 20);
            this.label5.TabIndex = 12;
            this.label5.Text = "Kontrahent:";
            // 
            // textKhId
            // 
            this.textKhId.Location = new System.Drawing.Point(105, 97);
            this.textKhId.Name = "textKhId";
            this.textKhId.Size = new System.Drawing.Size(60, 20);
            this.textKhId.TabIndex = 13;
            this.textKhId.ReadOnly = true;
            // 
            // lbSymbol
            // 
            this.lbSymbol.Location = new System.Drawing.Point(170, 100);
            this.lbSymbol.Name = "lbSymbol";
            this.lbSymbol.Size = new System.Drawing.Size(130, 20);
            this.lbSymbol.TabIndex = 14;
            // 
            // lbNazwa
            // 
            this.lbNazwa.Location = new System.Drawing.Point(305, 100);
            this.lbNazwa.Name = "lbNazwa";
            this.lbNazwa.Size = new System.Drawing.Size(300, 20);
            this.lbNazwa.TabIndex = 15;
            // 
            // lbNip
            // 
            this.lbNip.Location = new System.Drawing.Point(610, 100);
            this.lbNip.Name = "lbNip";
            this.lbNip.Size = new System.Drawing.Size(120, 20);
            this.lbNip.TabIndex = 16;
            // 
            // lbUlica
            // 
            this.lbUlica.Location = new System.Drawing.Point(105, 122);
            this.lbUlica.Name = "lbUlica";
            this.lbUlica.Size = new System.Drawing.Size(200, 20);
            this.lbUlica.TabIndex = 17;
            // 
            // lbMiasto
            // 
            this.lbMiasto.Location = new System.Drawing.Point(305, 122);
            this.lbMiasto.Name = "lbMiasto";
            this.lbMiasto.Size = new System.Drawing.Size(200, 20);
            this.lbMiasto.TabIndex = 18;
            // 
            // textTelefon
            // 
            this.textTelefon.Location = new System.Drawing.Point(510, 119);
            this.textTelefon.Name = "textTelefon";
            this.textTelefon.Size = new System.Drawing.Size(110, 20);
            this.textTelefon.TabIndex = 19;
            // 
            // textEmail
            // 
            this.textEmail.Location = new System.Drawing.Point(625, 119);
            this.textEmail.Name = "textEmail";
            this.textEmail.Size = new System.Drawing.Size(160, 20);
            this.textEmail.TabIndex = 20;
            // 
            // cbWczytajDane
            // 
            this.cbWczytajDane.Location = new System.Drawing.Point(800, 9);
            this.cbWczytajDane.Name = "cbWczytajDane";
            this.cbWczytajDane.Size = new System.Drawing.Size(260, 21);
            this.cbWczytajDane.TabIndex = 21;
            this.cbWczytajDane.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWczytajDane.Items.AddRange(new object[] {
            "Wczytaj z pliku wymiany",
            "KSeF Plik XML",
            "S-Auto FV - plik xml",
            "Inter Cars v1 WZ - plik xml",
            "Inter Cars v1 Zam. - plik xml",
            "Inter Cars v1 FV - plik xml",
            "Inter Cars v2 FV - plik xml",
            "Elit Polska FV/WZ - plik csv",
            "Larsson FV/WZ  - plik csv",
            "Auto Partner FV/WZ  - plik xml",
            "Auto Partner FV/WZ v 1.0 - plik txt",
            "Auto Partner FV v 1.1 - plik txt",
            "Autostacja - plik xml",
            "Elite - plik xml",
            "InterTeam WZ - plik csv",
            "InterTeam FV - plik csv",
            "InterTeam FV - plik txt",
            "InterTeam FV - plik xml",
            "Celkar - plik csv",
            "ValraNex v1.01 - plik nex",
            "Interparts / Autoland - plik csv",
            "AD Polska - plik csv",
            "SubiektGT - plik epp",
            "Gordon FV - plik epp",
            "Gordon WZ - plik csv",
            "Autos FV - plik xml",
            "Inter Cars e-Catalog (CSV)",
            "Hart - plik txt"});
            this.cbWczytajDane.SelectedIndex = 0;
            this.cbWczytajDane.SelectedIndexChanged += new System.EventHandler(this.cbWczytajDane_SelectedIndexChanged);
            // 
            // dgvTowary
            // 
            this.dgvTowary.Location = new System.Drawing.Point(12, 150);
            this.dgvTowary.Name = "dgvTowary";
            this.dgvTowary.Size = new System.Drawing.Size(1048, 300);
            this.dgvTowary.TabIndex = 22;
            this.dgvTowary.AllowUserToAddRows = false;
            this.dgvTowary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTowary.ReadOnly = true;
            this.dgvTowary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.lp,
            this.dokp_id,
            this.dokp_dokId,
            this.tw_id,
            this.Typ,
            this.tw_EAN,
            this.tw_Symbol,
            this.tw_Nazwa,
            this.dokp_ilosc,
            this.dokp_cenaNetto,
            this.dokp_vat,
            this.vat_symbol,
            this.dokp_cenaBrutto,
            this.dokp_rabat,
            this.dokp_cenaNettoPo,
            this.dokp_cenaBruttoPo,
            this.dokp_material,
            this.dokp_opisNasz,
            this.dokp_mechanik,
            this.dokp_opisUkryty,
            this.dokp_materialDlaZlpId,
            this.dokp_idOjca,
            this.dokp_kosztNetto,
            this.vat_id,
            this.dokp_cenaUzycieBrutto,
            this.dokp_pkt,
            this.dokp_wartoscNetto,
            this.dokp_wartoscBrutto});
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(700, 458);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 20);
            this.label6.TabIndex = 23;
            this.label6.Text = "Netto:";
            // 
            // lbWartoscNetto
            // 
            this.lbWartoscNetto.Location = new System.Drawing.Point(750, 458);
            this.lbWartoscNetto.Name = "lbWartoscNetto";
            this.lbWartoscNetto.Size = new System.Drawing.Size(80, 20);
            this.lbWartoscNetto.TabIndex = 24;
            this.lbWartoscNetto.Text = "0,00";
            this.lbWartoscNetto.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(830, 458);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 20);
            this.label7.TabIndex = 25;
            this.label7.Text = "VAT:";
            // 
            // lbWartoscVat
            // 
            this.lbWartoscVat.Location = new System.Drawing.Point(870, 458);
            this.lbWartoscVat.Name = "lbWartoscVat";
            this.lbWartoscVat.Size = new System.Drawing.Size(70, 20);
            this.lbWartoscVat.TabIndex = 26;
            this.lbWartoscVat.Text = "0,00";
            this.lbWartoscVat.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(940, 458);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 20);
            this.label8.TabIndex = 27;
            this.label8.Text = "Brutto:";
            // 
            // lbWartoscBrutto
            // 
            this.lbWartoscBrutto.Location = new System.Drawing.Point(990, 458);
            this.lbWartoscBrutto.Name = "lbWartoscBrutto";
            this.lbWartoscBrutto.Size = new System.Drawing.Size(70, 20);
            this.lbWartoscBrutto.TabIndex = 28;
            this.lbWartoscBrutto.Text = "0,00";
            this.lbWartoscBrutto.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chOpisZWvat
            // 
            this.chOpisZWvat.Location = new System.Drawing.Point(12, 458);
            this.chOpisZWvat.Name = "chOpisZWvat";
            this.chOpisZWvat.Size = new System.Drawing.Size(180, 20);
            this.chOpisZWvat.TabIndex = 29;
            this.chOpisZWvat.Text = "Podstawa zwolnienia z VAT";
            this.chOpisZWvat.CheckedChanged += new System.EventHandler(this.chOpisZWvat_CheckedChanged);
            // 
            // cbOpisZWvat
            // 
            this.cbOpisZWvat.Location = new System.Drawing.Point(195, 457);
            this.cbOpisZWvat.Name = "cbOpisZWvat";
            this.cbOpisZWvat.Size = new System.Drawing.Size(150, 21);
            this.cbOpisZWvat.TabIndex = 30;
            this.cbOpisZWvat.Enabled = false;
            this.cbOpisZWvat.Items.AddRange(new object[] {
            "Wybierz",
            "art. 43 ust. 1 ustawy o VAT",
            "art. 113 ust. 1 ustawy o VAT"});
            // 
            // textOpisZWvat
            // 
            this.textOpisZWvat.Location = new System.Drawing.Point(350, 457);
            this.textOpisZWvat.Name = "textOpisZWvat";
            this.textOpisZWvat.Size = new System.Drawing.Size(330, 20);
            this.textOpisZWvat.TabIndex = 31;
            this.textOpisZWvat.Enabled = false;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(12, 488);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(90, 20);
            this.label9.TabIndex = 32;
            this.label9.Text = "Uwagi:";
            // 
            // textUwagi
            // 
            this.textUwagi.Location = new System.Drawing.Point(12, 508);
            this.textUwagi.Name = "textUwagi";
            this.textUwagi.Size = new System.Drawing.Size(520, 80);
            this.textUwagi.TabIndex = 33;
            this.textUwagi.Multiline = true;
            this.textUwagi.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textUwagi.MaxLength = 1000;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(540, 488);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(120, 20);
            this.label10.TabIndex = 34;
            this.label10.Text = "Uwagi wewnętrzne:";
            // 
            // textUwagiZlecenie
            // 
            this.textUwagiZlecenie.Location = new System.Drawing.Point(540, 508);
            this.textUwagiZlecenie.Name = "textUwagiZlecenie";
            this.textUwagiZlecenie.Size = new System.Drawing.Size(520, 80);
            this.textUwagiZlecenie.TabIndex = 35;
            this.textUwagiZlecenie.Multiline = true;
            this.textUwagiZlecenie.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // dgvImport
            // 
            this.dgvImport.Location = new System.Drawing.Point(12, 596);
            this.dgvImport.Name = "dgvImport";
            this.dgvImport.Size = new System.Drawing.Size(1048, 60);
            this.dgvImport.TabIndex = 36;
            this.dgvImport.AllowUserToAddRows = false;
            this.dgvImport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvImport.ReadOnly = true;
            // 
            // rImportDodajTw
            // 
            this.rImportDodajTw.Location = new System.Drawing.Point(800, 36);
            this.rImportDodajTw.Name = "rImportDodajTw";
            this.rImportDodajTw.Size = new System.Drawing.Size(260, 20);
            this.rImportDodajTw.TabIndex = 37;
            this.rImportDodajTw.Text = "insert into nex_wyp__towary (tw_id, tw_rodzaj, tw_symbol, tw_nazwa, tw_opis, tw_grupa, tw_vatid, tw_jm, tw_pkwiu, tw_cenaNetto, tw_cenaBrutto, tw_cenaNettoEwidencyjna, tw_aktywny, tw_del, tw_pktKlient, tw_pktMechanik, tw_pktHandlowiec, tw_kodKreskowy1, tw_GTU) values (<tw_id>, <tw_rodzaj>, '<tw_symbol>', '<tw_nazwa>', '<tw_opis>', '<tw_grupa>', <tw_vatid>, '<tw_jm>', '<tw_pkwiu>', <tw_cenaNetto>, <tw_cenaBrutto>, <tw_cenaNettoEwidencyjna>, <tw_aktywny>, <tw_del>, <tw_pktKlient>, <tw_pktMechanik>, <tw_pktHandlowiec>, '<tw_kodKreskowy1>', <tw_GTU>)";
            this.rImportDodajTw.Visible = false;
            // 
            // lp
            // 
            this.lp.HeaderText = "Lp";
            this.lp.Name = "lp";
            this.lp.Width = 35;
            // 
            // dokp_id
            // 
            this.dokp_id.HeaderText = "dokp_id";
            this.dokp_id.Name = "dokp_id";
            this.dokp_id.Visible = false;
            // 
            // dokp_dokId
            // 
            this.dokp_dokId.HeaderText = "dokp_dokId";
            this.dokp_dokId.Name = "dokp_dokId";
            this.dokp_dokId.Visible = false;
            // 
            // tw_id
            // 
            this.tw_id.HeaderText = "tw_id";
            this.tw_id.Name = "tw_id";
            this.tw_id.Visible = false;
            // 
            // Typ
            // 
            this.Typ.HeaderText = "Typ";
            this.Typ.Name = "Typ";
            this.Typ.Width = 35;
            // 
            // tw_EAN
            // 
            this.tw_EAN.HeaderText = "EAN";
            this.tw_EAN.Name = "tw_EAN";
            this.tw_EAN.Visible = false;
            // 
            // tw_Symbol
            // 
            this.tw_Symbol.HeaderText = "Symbol";
            this.tw_Symbol.Name = "tw_Symbol";
            this.tw_Symbol.Width = 120;
            // 
            // tw_Nazwa
            // 
            this.tw_Nazwa.HeaderText = "Nazwa";
            this.tw_Nazwa.Name = "tw_Nazwa";
            this.tw_Nazwa.Width = 220;
            // 
            // dokp_ilosc
            // 
            this.dokp_ilosc.HeaderText = "Ilość";
            this.dokp_ilosc.Name = "dokp_ilosc";
            this.dokp_ilosc.Width = 70;
            // 
            // dokp_cenaNetto
            // 
            this.dokp_cenaNetto.HeaderText = "Cena netto";
            this.dokp_cenaNetto.Name = "dokp_cenaNetto";
            this.dokp_cenaNetto.Width = 80;
            // 
            // dokp_vat
            // 
            this.dokp_vat.HeaderText = "Przelicznik VAT";
            this.dokp_vat.Name = "dokp_vat";
            this.dokp_vat.Visible = false;
            // 
            // vat_symbol
            // 
            this.vat_symbol.HeaderText = "VAT";
            this.vat_symbol.Name = "vat_symbol";
            this.vat_symbol.Width = 50;
            // 
            // dokp_cenaBrutto
            // 
            this.dokp_cenaBrutto.HeaderText = "Cena brutto";
            this.dokp_cenaBrutto.Name = "dokp_cenaBrutto";
            this.dokp_cenaBrutto.Width = 80;
            // 
            // dokp_rabat
            // 
            this.dokp_rabat.HeaderText = "Rabat";
            this.dokp_rabat.Name = "dokp_rabat";
            this.dokp_rabat.Width = 50;
            // 
            // dokp_cenaNettoPo
            // 
            this.dokp_cenaNettoPo.HeaderText = "Cena netto po rabacie";
            this.dokp_cenaNettoPo.Name = "dokp_cenaNettoPo";
            this.dokp_cenaNettoPo.Width = 80;
            // 
            // dokp_cenaBruttoPo
            // 
            this.dokp_cenaBruttoPo.HeaderText = "Cena brutto po rabacie";
            this.dokp_cenaBruttoPo.Name = "dokp_cenaBruttoPo";
            this.dokp_cenaBruttoPo.Width = 80;
            // 
            // dokp_material
            // 
            this.dokp_material.HeaderText = "dokp_material";
            this.dokp_material.Name = "dokp_material";
            this.dokp_material.Visible = false;
            // 
            // dokp_opisNasz
            // 
            this.dokp_opisNasz.HeaderText = "Nr WZ";
            this.dokp_opisNasz.Name = "dokp_opisNasz";
            this.dokp_opisNasz.Width = 80;
            // 
            // dokp_mechanik
            // 
            this.dokp_mechanik.HeaderText = "dokp_mechanik";
            this.dokp_mechanik.Name = "dokp_mechanik";
            this.dokp_mechanik.Visible = false;
            // 
            // dokp_opisUkryty
            // 
            this.dokp_opisUkryty.HeaderText = "Opis";
            this.dokp_opisUkryty.Name = "dokp_opisUkryty";
            this.dokp_opisUkryty.Width = 120;
            // 
            // dokp_materialDlaZlpId
            // 
            this.dokp_materialDlaZlpId.HeaderText = "dokp_materialDlaZlpId";
            this.dokp_materialDlaZlpId.Name = "dokp_materialDlaZlpId";
            this.dokp_materialDlaZlpId.Visible = false;
            // 
            // dokp_idOjca
            // 
            this.dokp_idOjca.HeaderText = "dokp_idOjca";
            this.dokp_idOjca.Name = "dokp_idOjca";
            this.dokp_idOjca.Visible = false;
            // 
            // dokp_kosztNetto
            // 
            this.dokp_kosztNetto.HeaderText = "Cena zakupu netto";
            this.dokp_kosztNetto.Name = "dokp_kosztNetto";
            this.dokp_kosztNetto.Width = 80;
            // 
            // vat_id
            // 
            this.vat_id.HeaderText = "vat_id";
            this.vat_id.Name = "vat_id";
            this.vat_id.Visible = false;
            // 
            // dokp_cenaUzycieBrutto
            // 
            this.dokp_cenaUzycieBrutto.HeaderText = "dokp_cenaUzycieBrutto";
            this.dokp_cenaUzycieBrutto.Name = "dokp_cenaUzycieBrutto";
            this.dokp_cenaUzycieBrutto.Visible = false;
            // 
            // dokp_pkt
            // 
            this.dokp_pkt.HeaderText = "dokp_pkt";
            this.dokp_pkt.Name = "dokp_pkt";
            this.dokp_pkt.Visible = false;
            // 
            // dokp_wartoscNetto
            // 
            this.dokp_wartoscNetto.HeaderText = "Wartość netto";
            this.dokp_wartoscNetto.Name = "dokp_wartoscNetto";
            this.dokp_wartoscNetto.Width = 90;
            // 
            // dokp_wartoscBrutto
            // 
            this.dokp_wartoscBrutto.HeaderText = "Wartość brutto";
            this.dokp_wartoscBrutto.Name = "dokp_wartoscBrutto";
            this.dokp_wartoscBrutto.Width = 90;
            // 
            // fv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1072, 664);
            this.Controls.Add(this.lbDokument);
            this.Controls.Add(this.lbZlecNrPelny);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textNrOryginalu);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtFvZakonczenia);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbPlatnosc);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtPlatnoscTermin);
            this.Controls.Add(this.chMpp);
            this.Controls.Add(this.chLiczOdNetto);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textKhId);
            this.Controls.Add(this.lbSymbol);
            this.Controls.Add(this.lbNazwa);
            this.Controls.Add(this.lbNip);
            this.Controls.Add(this.lbUlica);
            this.Controls.Add(this.lbMiasto);
            this.Controls.Add(this.textTelefon);
            this.Controls.Add(this.textEmail);
            this.Controls.Add(this.cbWczytajDane);
            this.Controls.Add(this.dgvTowary);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lbWartoscNetto);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lbWartoscVat);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lbWartoscBrutto);
            this.Controls.Add(this.chOpisZWvat);
            this.Controls.Add(this.cbOpisZWvat);
            this.Controls.Add(this.textOpisZWvat);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.textUwagi);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.textUwagiZlecenie);
            this.Controls.Add(this.dgvImport);
            this.Controls.Add(this.rImportDodajTw);
            this.Name = "fv";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dokument";
            ((System.ComponentModel.ISupportInitialize)(this.dgvTowary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvImport)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbDokument;
        private System.Windows.Forms.Label lbZlecNrPelny;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textNrOryginalu;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtFvZakonczenia;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbPlatnosc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtPlatnoscTermin;
        private System.Windows.Forms.CheckBox chMpp;
        private System.Windows.Forms.CheckBox chLiczOdNetto;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textKhId;
        private System.Windows.Forms.Label lbSymbol;
        private System.Windows.Forms.Label lbNazwa;
        private System.Windows.Forms.Label lbNip;
        private System.Windows.Forms.Label lbUlica;
        private System.Windows.Forms.Label lbMiasto;
        private System.Windows.Forms.TextBox textTelefon;
        private System.Windows.Forms.TextBox textEmail;
        private System.Windows.Forms.ComboBox cbWczytajDane;
        private System.Windows.Forms.DataGridView dgvTowary;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbWartoscNetto;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbWartoscVat;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lbWartoscBrutto;
        private System.Windows.Forms.CheckBox chOpisZWvat;
        private System.Windows.Forms.ComboBox cbOpisZWvat;
        private System.Windows.Forms.TextBox textOpisZWvat;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textUwagi;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textUwagiZlecenie;
        private System.Windows.Forms.DataGridView dgvImport;
        private System.Windows.Forms.RichTextBox rImportDodajTw;
        private System.Windows.Forms.DataGridViewTextBoxColumn lp;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_dokId;
        private System.Windows.Forms.DataGridViewTextBoxColumn tw_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Typ;
        private System.Windows.Forms.DataGridViewTextBoxColumn tw_EAN;
        private System.Windows.Forms.DataGridViewTextBoxColumn tw_Symbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn tw_Nazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_ilosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_cenaNetto;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_vat;
        private System.Windows.Forms.DataGridViewTextBoxColumn vat_symbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_cenaBrutto;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_rabat;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_cenaNettoPo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_cenaBruttoPo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_material;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_opisNasz;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_mechanik;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_opisUkryty;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_materialDlaZlpId;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_idOjca;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_kosztNetto;
        private System.Windows.Forms.DataGridViewTextBoxColumn vat_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_cenaUzycieBrutto;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_pkt;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_wartoscNetto;
        private System.Windows.Forms.DataGridViewTextBoxColumn dokp_wartoscBrutto;
    }
}
