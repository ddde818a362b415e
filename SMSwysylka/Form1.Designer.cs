namespace program
{
    partial class Form1
    {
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.liczbadni = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.liczbadniDo = new System.Windows.Forms.NumericUpDown();
            this.label27 = new System.Windows.Forms.Label();
            this.btLista = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textSzukajNAL = new System.Windows.Forms.TextBox();
            this.btSzukajNAL = new System.Windows.Forms.Button();
            this.chKFS = new System.Windows.Forms.CheckBox();
            this.chZam = new System.Windows.Forms.CheckBox();
            this.chSkype = new System.Windows.Forms.CheckBox();
            this.chEmailHandlowy = new System.Windows.Forms.CheckBox();
            this.liZaznacz = new System.Windows.Forms.LinkLabel();
            this.liOdznacz = new System.Windows.Forms.LinkLabel();
            this.chZlyEmail = new System.Windows.Forms.CheckBox();
            this.chZlyTel = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.dgvNaglowki = new System.Windows.Forms.DataGridView();
            this.label30 = new System.Windows.Forms.Label();
            this.liZaznaczPozycje = new System.Windows.Forms.LinkLabel();
            this.liOdznaczPozycje = new System.Windows.Forms.LinkLabel();
            this.liWypiszZaznaczonym = new System.Windows.Forms.LinkLabel();
            this.dgvPozycje = new System.Windows.Forms.DataGridView();
            this.label9 = new System.Windows.Forms.Label();
            this.dgvWieleWalut = new System.Windows.Forms.DataGridView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cbSzablony = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.label39 = new System.Windows.Forms.Label();
            this.cbSzablonySMS = new System.Windows.Forms.ComboBox();
            this.btUtworzSMSzaznaczone = new System.Windows.Forms.Button();
            this.btUtworzSMSjeden = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label37 = new System.Windows.Forms.Label();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.btNowe = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textSzukajEmail = new System.Windows.Forms.TextBox();
            this.btSzukajEmail = new System.Windows.Forms.Button();
            this.chMojeEmail = new System.Windows.Forms.CheckBox();
            this.label31 = new System.Windows.Forms.Label();
            this.lbIloscEmail = new System.Windows.Forms.Label();
            this.liZaznaczWiad = new System.Windows.Forms.LinkLabel();
            this.liOdznaczWiad = new System.Windows.Forms.LinkLabel();
            this.label36 = new System.Windows.Forms.Label();
            this.dgvWiadomosci = new System.Windows.Forms.DataGridView();
            this.btWyslij = new System.Windows.Forms.Button();
            this.btWyslijWybrane = new System.Windows.Forms.Button();
            this.bt_usun = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.textBlad = new System.Windows.Forms.TextBox();
            this.btNowaWiadomosc = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.textSzukajSMS = new System.Windows.Forms.TextBox();
            this.btSzukajSMS = new System.Windows.Forms.Button();
            this.chMojeSMS = new System.Windows.Forms.CheckBox();
            this.label40 = new System.Windows.Forms.Label();
            this.lbIloscSMS = new System.Windows.Forms.Label();
            this.liStanSMS = new System.Windows.Forms.LinkLabel();
            this.liKupSMS2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.label35 = new System.Windows.Forms.Label();
            this.dgvWiadomosciSMS = new System.Windows.Forms.DataGridView();
            this.btWyslijSMS = new System.Windows.Forms.Button();
            this.btWyslijSMSWybrane = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtserver1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtbaza = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtPolacz = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtserwer = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtport = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtlogin = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txthaslo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtemail = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtNazwa = new System.Windows.Forms.TextBox();
            this.checkedwymaga = new System.Windows.Forms.CheckBox();
            this.checkssl = new System.Windows.Forms.CheckBox();
            this.checkTLS = new System.Windows.Forms.CheckBox();
            this.chKopiaWiadomosci = new System.Windows.Forms.CheckBox();
            this.checktest = new System.Windows.Forms.CheckBox();
            this.button4 = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.cbCentrumSMS = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.textLoginSMS = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.textHasloSMS = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textECOsms = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.textTelSMS = new System.Windows.Forms.TextBox();
            this.chTestSMS = new System.Windows.Forms.CheckBox();
            this.btTestSMS = new System.Windows.Forms.Button();
            this.liKupSMS = new System.Windows.Forms.LinkLabel();
            this.label19 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cbWspolpraca = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbFirmaWfmag = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textIdWiadomosci = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.lbNipPodmiotu = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label45 = new System.Windows.Forms.Label();
            this.textIdDotpay = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.nrDotpayProwizja = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.licencja = new System.Windows.Forms.TextBox();
            this.btZapiszLic = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.buttonZapisz = new System.Windows.Forms.Button();
            this.richNaglowki = new System.Windows.Forms.RichTextBox();
            this.richPozycje = new System.Windows.Forms.RichTextBox();
            this.richNaglowkiWfmag = new System.Windows.Forms.RichTextBox();
            this.richPozycjeWfmag = new System.Windows.Forms.RichTextBox();
            this.richNaglowkiOptima = new System.Windows.Forms.RichTextBox();
            this.richPozycjeOptima = new System.Windows.Forms.RichTextBox();
            this.richNaglowkiValraNex = new System.Windows.Forms.RichTextBox();
            this.richPozycjeValraNex = new System.Windows.Forms.RichTextBox();
            this.rBlad = new System.Windows.Forms.RichTextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.liczbadni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liczbadniDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNaglowki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPozycje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWieleWalut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWiadomosci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWiadomosciSMS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrDotpayProwizja)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1184, 761);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1176, 735);
            this.tabPage1.Text = "Należności";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.btLista);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.chKFS);
            this.tabPage1.Controls.Add(this.chZam);
            this.tabPage1.Controls.Add(this.chSkype);
            this.tabPage1.Controls.Add(this.chEmailHandlowy);
            this.tabPage1.Controls.Add(this.liZaznacz);
            this.tabPage1.Controls.Add(this.liOdznacz);
            this.tabPage1.Controls.Add(this.chZlyEmail);
            this.tabPage1.Controls.Add(this.chZlyTel);
            this.tabPage1.Controls.Add(this.label28);
            this.tabPage1.Controls.Add(this.dgvNaglowki);
            this.tabPage1.Controls.Add(this.label30);
            this.tabPage1.Controls.Add(this.liZaznaczPozycje);
            this.tabPage1.Controls.Add(this.liOdznaczPozycje);
            this.tabPage1.Controls.Add(this.liWypiszZaznaczonym);
            this.tabPage1.Controls.Add(this.dgvPozycje);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.dgvWieleWalut);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Name = "tabPage1";
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1176, 735);
            this.tabPage2.Text = "Wiadomości";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Controls.Add(this.tabControl2);
            this.tabPage2.Name = "tabPage2";
            // 
            // tabPage3
            // 
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(1176, 735);
            this.tabPage3.Text = "Ustawienia";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Controls.Add(this.label17);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Controls.Add(this.txtserwer);
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Controls.Add(this.txtport);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.txtlogin);
            this.tabPage3.Controls.Add(this.label14);
            this.tabPage3.Controls.Add(this.txthaslo);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.txtemail);
            this.tabPage3.Controls.Add(this.label25);
            this.tabPage3.Controls.Add(this.txtNazwa);
            this.tabPage3.Controls.Add(this.checkedwymaga);
            this.tabPage3.Controls.Add(this.checkssl);
            this.tabPage3.Controls.Add(this.checkTLS);
            this.tabPage3.Controls.Add(this.chKopiaWiadomosci);
            this.tabPage3.Controls.Add(this.checktest);
            this.tabPage3.Controls.Add(this.button4);
            this.tabPage3.Controls.Add(this.label18);
            this.tabPage3.Controls.Add(this.label38);
            this.tabPage3.Controls.Add(this.cbCentrumSMS);
            this.tabPage3.Controls.Add(this.label21);
            this.tabPage3.Controls.Add(this.label32);
            this.tabPage3.Controls.Add(this.textLoginSMS);
            this.tabPage3.Controls.Add(this.label33);
            this.tabPage3.Controls.Add(this.textHasloSMS);
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.textECOsms);
            this.tabPage3.Controls.Add(this.label34);
            this.tabPage3.Controls.Add(this.textTelSMS);
            this.tabPage3.Controls.Add(this.chTestSMS);
            this.tabPage3.Controls.Add(this.btTestSMS);
            this.tabPage3.Controls.Add(this.liKupSMS);
            this.tabPage3.Controls.Add(this.label19);
            this.tabPage3.Controls.Add(this.label7);
            this.tabPage3.Controls.Add(this.cbWspolpraca);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.cbFirmaWfmag);
            this.tabPage3.Controls.Add(this.label6);
            this.tabPage3.Controls.Add(this.textIdWiadomosci);
            this.tabPage3.Controls.Add(this.label23);
            this.tabPage3.Controls.Add(this.lbNipPodmiotu);
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Controls.Add(this.label20);
            this.tabPage3.Controls.Add(this.label29);
            this.tabPage3.Controls.Add(this.licencja);
            this.tabPage3.Controls.Add(this.btZapiszLic);
            this.tabPage3.Controls.Add(this.label24);
            this.tabPage3.Controls.Add(this.buttonZapisz);
            this.tabPage3.Controls.Add(this.richNaglowki);
            this.tabPage3.Controls.Add(this.richPozycje);
            this.tabPage3.Controls.Add(this.richNaglowkiWfmag);
            this.tabPage3.Controls.Add(this.richPozycjeWfmag);
            this.tabPage3.Controls.Add(this.richNaglowkiOptima);
            this.tabPage3.Controls.Add(this.richPozycjeOptima);
            this.tabPage3.Controls.Add(this.richNaglowkiValraNex);
            this.tabPage3.Controls.Add(this.richPozycjeValraNex);
            this.tabPage3.Name = "tabPage3";
            // 
            // tabPage4
            // 
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(1176, 735);
            this.tabPage4.Text = "Błędy";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabPage4.Controls.Add(this.rBlad);
            this.tabPage4.Name = "tabPage4";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(6, 4);
            this.groupBox1.Size = new System.Drawing.Size(300, 50);
            this.groupBox1.Text = "Dni po terminie płatności";
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.liczbadni);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.liczbadniDo);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Name = "groupBox1";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(8, 22);
            this.label26.Text = "od";
            this.label26.Name = "label26";
            // 
            // liczbadni
            // 
            this.liczbadni.Location = new System.Drawing.Point(32, 19);
            this.liczbadni.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.liczbadni.Minimum = new decimal(new int[] { 99999, 0, 0, -2147483648 });
            this.liczbadni.Size = new System.Drawing.Size(65, 20);
            this.liczbadni.Name = "liczbadni";
            this.liczbadni.ValueChanged += new System.EventHandler(this.liczbadni_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(108, 22);
            this.label5.Text = "do";
            this.label5.Name = "label5";
            // 
            // liczbadniDo
            // 
            this.liczbadniDo.Location = new System.Drawing.Point(132, 19);
            this.liczbadniDo.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.liczbadniDo.Minimum = new decimal(new int[] { 99999, 0, 0, -2147483648 });
            this.liczbadniDo.Size = new System.Drawing.Size(65, 20);
            this.liczbadniDo.Name = "liczbadniDo";
            this.liczbadniDo.ValueChanged += new System.EventHandler(this.liczbadniDo_ValueChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(205, 22);
            this.label27.Text = "dni";
            this.label27.Name = "label27";
            // 
            // btLista
            // 
            this.btLista.Location = new System.Drawing.Point(314, 12);
            this.btLista.Size = new System.Drawing.Size(130, 38);
            this.btLista.Text = "Pokaż należności";
            this.btLista.UseVisualStyleBackColor = true;
            this.btLista.Name = "btLista";
            this.btLista.Click += new System.EventHandler(this.btLista_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(452, 4);
            this.groupBox2.Size = new System.Drawing.Size(300, 50);
            this.groupBox2.Text = "Szukaj płatnika";
            this.groupBox2.Controls.Add(this.textSzukajNAL);
            this.groupBox2.Controls.Add(this.btSzukajNAL);
            this.groupBox2.Name = "groupBox2";
            // 
            // textSzukajNAL
            // 
            this.textSzukajNAL.Location = new System.Drawing.Point(8, 19);
            this.textSzukajNAL.Size = new System.Drawing.Size(200, 20);
            this.textSzukajNAL.Name = "textSzukajNAL";
            // 
            // btSzukajNAL
            // 
            this.btSzukajNAL.Location = new System.Drawing.Point(214, 17);
            this.btSzukajNAL.Size = new System.Drawing.Size(78, 23);
            this.btSzukajNAL.Text = "Szukaj";
            this.btSzukajNAL.UseVisualStyleBackColor = true;
            this.btSzukajNAL.Name = "btSzukajNAL";
            this.btSzukajNAL.Click += new System.EventHandler(this.btLista_Click);
            // 
            // chKFS
            // 
            this.chKFS.AutoSize = true;
            this.chKFS.Location = new System.Drawing.Point(760, 8);
            this.chKFS.Text = "Uwzględnij zobowiązania (korekty)";
            this.chKFS.UseVisualStyleBackColor = true;
            this.chKFS.Name = "chKFS";
            // 
            // chZam
            // 
            this.chZam.AutoSize = true;
            this.chZam.Location = new System.Drawing.Point(760, 31);
            this.chZam.Text = "Dodaj zamówienia oznaczone (P)";
            this.chZam.UseVisualStyleBackColor = true;
            this.chZam.Name = "chZam";
            // 
            // chSkype
            // 
            this.chSkype.AutoSize = true;
            this.chSkype.Location = new System.Drawing.Point(1000, 8);
            this.chSkype.Text = "E-mail z pola Skype";
            this.chSkype.UseVisualStyleBackColor = true;
            this.chSkype.Name = "chSkype";
            // 
            // chEmailHandlowy
            // 
            this.chEmailHandlowy.AutoSize = true;
            this.chEmailHandlowy.Location = new System.Drawing.Point(1000, 31);
            this.chEmailHandlowy.Text = "E-mail klienta (WF-MAG)";
            this.chEmailHandlowy.UseVisualStyleBackColor = true;
            this.chEmailHandlowy.Name = "chEmailHandlowy";
            // 
            // liZaznacz
            // 
            this.liZaznacz.AutoSize = true;
            this.liZaznacz.Location = new System.Drawing.Point(6, 62);
            this.liZaznacz.Text = "Zaznacz wszystkich";
            this.liZaznacz.Name = "liZaznacz";
            this.liZaznacz.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.liZaznacz_LinkClicked);
            // 
            // liOdznacz
            // 
            this.liOdznacz.AutoSize = true;
            this.liOdznacz.Location = new System.Drawing.Point(130, 62);
            this.liOdznacz.Text = "Odznacz wszystkich";
            this.liOdznacz.Name = "liOdznacz";
            this.liOdznacz.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.liOdznacz_LinkClicked);
            // 
            // chZlyEmail
            // 
            this.chZlyEmail.AutoSize = true;
            this.chZlyEmail.Location = new System.Drawing.Point(760, 60);
            this.chZlyEmail.Text = "Brak e-maila";
            this.chZlyEmail.UseVisualStyleBackColor = true;
            this.chZlyEmail.Visible = false;
            this.chZlyEmail.Name = "chZlyEmail";
            // 
            // chZlyTel
            // 
            this.chZlyTel.AutoSize = true;
            this.chZlyTel.Location = new System.Drawing.Point(870, 60);
            this.chZlyTel.Text = "Brak lub zły tel.";
            this.chZlyTel.UseVisualStyleBackColor = true;
            this.chZlyTel.Visible = false;
            this.chZlyTel.Name = "chZlyTel";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(260, 62);
            this.label28.Text = "Kliknij płatnika, aby zobaczyć jego dokumenty; dwuklik tworzy wezwanie (e-mail lub SMS)";
            this.label28.Name = "label28";
            // 
            // dgvNaglowki
            // 
            this.dgvNaglowki.AllowUserToAddRows = false;
            this.dgvNaglowki.AllowUserToDeleteRows = false;
            this.dgvNaglowki.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNaglowki.Location = new System.Drawing.Point(6, 82);
            this.dgvNaglowki.Size = new System.Drawing.Size(1162, 330);
            this.dgvNaglowki.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.dgvNaglowki.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNaglowki.MultiSelect = false;
            this.dgvNaglowki.Name = "dgvNaglowki";
            this.dgvNaglowki.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNaglowki_CellClick);
            this.dgvNaglowki.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNaglowki_CellDoubleClick);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(6, 420);
            this.label30.Text = "Dokumenty płatnika:";
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label30.Name = "label30";
            // 
            // liZaznaczPozycje
            // 
            this.liZaznaczPozycje.AutoSize = true;
            this.liZaznaczPozycje.Location = new System.Drawing.Point(140, 420);
            this.liZaznaczPozycje.Text = "Zaznacz wszystkie";
            this.liZaznaczPozycje.Name = "liZaznaczPozycje";
            this.liZaznaczPozycje.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.liZaznaczPozycje_LinkClicked);
            // 
            // liOdznaczPozycje
            // 
            this.liOdznaczPozycje.AutoSize = true;
            this.liOdznaczPozycje.Location = new System.Drawing.Point(260, 420);
            this.liOdznaczPozycje.Text = "Odznacz wszystkie";
            this.liOdznaczPozycje.Name = "liOdznaczPozycje";
            this.liOdznaczPozycje.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.liOdznaczPozycje_LinkClicked);
            // 
            // liWypiszZaznaczonym
            // 
            this.liWypiszZaznaczonym.AutoSize = true;
            this.liWypiszZaznaczonym.Location = new System.Drawing.Point(390, 420);
            this.liWypiszZaznaczonym.Text = "Utwórz wezwanie tylko z zaznaczonych dokumentów";
            this.liWypiszZaznaczonym.Name = "liWypiszZaznaczonym";
            this.liWypiszZaznaczonym.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.liWypiszZaznaczonym_LinkClicked);
            // 
            // dgvPozycje
            // 
            this.dgvPozycje.AllowUserToAddRows = false;
            this.dgvPozycje.AllowUserToDeleteRows = false;
            this.dgvPozycje.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPozycje.Location = new System.Drawing.Point(6, 438);
            this.dgvPozycje.Size = new System.Drawing.Size(900, 198);
            this.dgvPozycje.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.dgvPozycje.Name = "dgvPozycje";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(914, 420);
            this.label9.Text = "Razem w walutach:";
            this.label9.Name = "label9";
            // 
            // dgvWieleWalut
            // 
            this.dgvWieleWalut.AllowUserToAddRows = false;
            this.dgvWieleWalut.AllowUserToDeleteRows = false;
            this.dgvWieleWalut.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWieleWalut.Location = new System.Drawing.Point(914, 438);
            this.dgvWieleWalut.Size = new System.Drawing.Size(254, 198);
            this.dgvWieleWalut.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.dgvWieleWalut.ReadOnly = true;
            this.dgvWieleWalut.RowHeadersVisible = false;
            this.dgvWieleWalut.Name = "dgvWieleWalut";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(6, 642);
            this.groupBox3.Size = new System.Drawing.Size(1162, 86);
            this.groupBox3.Text = "Tworzenie wezwań";
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.cbSzablony);
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.button3);
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Controls.Add(this.cbSzablonySMS);
            this.groupBox3.Controls.Add(this.btUtworzSMSzaznaczone);
            this.groupBox3.Controls.Add(this.btUtworzSMSjeden);
            this.groupBox3.Controls.Add(this.button2);
            this.groupBox3.Controls.Add(this.label37);
            this.groupBox3.Name = "groupBox3";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 22);
            this.label12.Text = "Szablon e-mail";
            this.label12.Name = "label12";
            // 
            // cbSzablony
            // 
            this.cbSzablony.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSzablony.FormattingEnabled = true;
            this.cbSzablony.Location = new System.Drawing.Point(100, 19);
            this.cbSzablony.Size = new System.Drawing.Size(220, 21);
            this.cbSzablony.Name = "cbSzablony";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(330, 16);
            this.button1.Size = new System.Drawing.Size(150, 26);
            this.button1.Text = "E-mail do zaznaczonych";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(486, 16);
            this.button3.Size = new System.Drawing.Size(150, 26);
            this.button3.Text = "E-mail do bieżącego";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Name = "button3";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(8, 55);
            this.label39.Text = "Szablon SMS";
            this.label39.Name = "label39";
            // 
            // cbSzablonySMS
            // 
            this.cbSzablonySMS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSzablonySMS.FormattingEnabled = true;
            this.cbSzablonySMS.Location = new System.Drawing.Point(100, 52);
            this.cbSzablonySMS.Size = new System.Drawing.Size(220, 21);
            this.cbSzablonySMS.Name = "cbSzablonySMS";
            // 
            // btUtworzSMSzaznaczone
            // 
            this.btUtworzSMSzaznaczone.Location = new System.Drawing.Point(330, 49);
            this.btUtworzSMSzaznaczone.Size = new System.Drawing.Size(150, 26);
            this.btUtworzSMSzaznaczone.Text = "SMS do zaznaczonych";
            this.btUtworzSMSzaznaczone.UseVisualStyleBackColor = true;
            this.btUtworzSMSzaznaczone.Name = "btUtworzSMSzaznaczone";
            this.btUtworzSMSzaznaczone.Click += new System.EventHandler(this.btUtworzSMSzaznaczone_Click);
            // 
            // btUtworzSMSjeden
            // 
            this.btUtworzSMSjeden.Location = new System.Drawing.Point(486, 49);
            this.btUtworzSMSjeden.Size = new System.Drawing.Size(150, 26);
            this.btUtworzSMSjeden.Text = "SMS do bieżącego";
            this.btUtworzSMSjeden.UseVisualStyleBackColor = true;
            this.btUtworzSMSjeden.Name = "btUtworzSMSjeden";
            this.btUtworzSMSjeden.Click += new System.EventHandler(this.btUtworzSMSjeden_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(1000, 16);
            this.button2.Size = new System.Drawing.Size(150, 26);
            this.button2.Text = "Szablony...";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Name = "button2";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(650, 22);
            this.label37.Text = "Automat: szablon wg dni po terminie i klienta";
            this.label37.Name = "label37";
            // 
            // tabControl2
            // 
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(3, 3);
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(1170, 729);
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Name = "tabControl2";
            // 
            // tabPage5
            // 
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(1162, 703);
            this.tabPage5.Text = "E-mail";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabPage5.Controls.Add(this.btNowe);
            this.tabPage5.Controls.Add(this.button5);
            this.tabPage5.Controls.Add(this.button6);
            this.tabPage5.Controls.Add(this.groupBox4);
            this.tabPage5.Controls.Add(this.chMojeEmail);
            this.tabPage5.Controls.Add(this.label31);
            this.tabPage5.Controls.Add(this.lbIloscEmail);
            this.tabPage5.Controls.Add(this.liZaznaczWiad);
            this.tabPage5.Controls.Add(this.liOdznaczWiad);
            this.tabPage5.Controls.Add(this.label36);
            this.tabPage5.Controls.Add(this.dgvWiadomosci);
            this.tabPage5.Controls.Add(this.btWyslij);
            this.tabPage5.Controls.Add(this.btWyslijWybrane);
            this.tabPage5.Controls.Add(this.bt_usun);
            this.tabPage5.Controls.Add(this.label22);
            this.tabPage5.Controls.Add(this.textBlad);
            this.tabPage5.Controls.Add(this.btNowaWiadomosc);
            this.tabPage5.Name = "tabPage5";
            // 
            // tabPage6
            // 
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(1162, 703);
            this.tabPage6.Text = "SMS";
            this.tabPage6.UseVisualStyleBackColor = true;
            this.tabPage6.Controls.Add(this.button11);
            this.tabPage6.Controls.Add(this.button10);
            this.tabPage6.Controls.Add(this.button9);
            this.tabPage6.Controls.Add(this.button7);
            this.tabPage6.Controls.Add(this.groupBox5);
            this.tabPage6.Controls.Add(this.chMojeSMS);
            this.tabPage6.Controls.Add(this.label40);
            this.tabPage6.Controls.Add(this.lbIloscSMS);
            this.tabPage6.Controls.Add(this.liStanSMS);
            this.tabPage6.Controls.Add(this.liKupSMS2);
            this.tabPage6.Controls.Add(this.linkLabel1);
            this.tabPage6.Controls.Add(this.linkLabel2);
            this.tabPage6.Controls.Add(this.label35);
            this.tabPage6.Controls.Add(this.dgvWiadomosciSMS);
            this.tabPage6.Controls.Add(this.btWyslijSMS);
            this.tabPage6.Controls.Add(this.btWyslijSMSWybrane);
            this.tabPage6.Controls.Add(this.button12);
            this.tabPage6.Name = "tabPage6";
            // 
            // btNowe
            // 
            this.btNowe.Location = new System.Drawing.Point(6, 10);
            this.btNowe.Size = new System.Drawing.Size(100, 28);
            this.btNowe.Text = "Do wysłania";
            this.btNowe.UseVisualStyleBackColor = true;
            this.btNowe.Name = "btNowe";
            this.btNowe.Click += new System.EventHandler(this.btNowe_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(110, 10);
            this.button5.Size = new System.Drawing.Size(100, 28);
            this.button5.Text = "Wysłane";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Name = "button5";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(214, 10);
            this.button6.Size = new System.Drawing.Size(100, 28);
            this.button6.Text = "Wszystkie";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Name = "button6";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(324, 2);
            this.groupBox4.Size = new System.Drawing.Size(360, 44);
            this.groupBox4.Text = "Szukaj";
            this.groupBox4.Controls.Add(this.textSzukajEmail);
            this.groupBox4.Controls.Add(this.btSzukajEmail);
            this.groupBox4.Name = "groupBox4";
            // 
            // textSzukajEmail
            // 
            this.textSzukajEmail.Location = new System.Drawing.Point(8, 16);
            this.textSzukajEmail.Size = new System.Drawing.Size(250, 20);
            this.textSzukajEmail.Name = "textSzukajEmail";
            // 
            // btSzukajEmail
            // 
            this.btSzukajEmail.Location = new System.Drawing.Point(264, 14);
            this.btSzukajEmail.Size = new System.Drawing.Size(88, 23);
            this.btSzukajEmail.Text = "Szukaj";
            this.btSzukajEmail.UseVisualStyleBackColor = true;
            this.btSzukajEmail.Name = "btSzukajEmail";
            this.btSzukajEmail.Click += new System.EventHandler(this.btSzukajEmail_Click);
            // 
            // chMojeEmail
            // 
            this.chMojeEmail.AutoSize = true;
            this.chMojeEmail.Location = new System.Drawing.Point(694, 17);
            this.chMojeEmail.Text = "Tylko moje";
            this.chMojeEmail.UseVisualStyleBackColor = true;
            this.chMojeEmail.Name = "chMojeEmail";
            this.chMojeEmail.CheckedChanged += new System.EventHandler(this.btSzukajEmail_Click);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(820, 17);
            this.label31.Text = "Ilość:";
            this.label31.Name = "label31";
            // 
            // lbIloscEmail
            // 
            this.lbIloscEmail.AutoSize = true;
            this.lbIloscEmail.Location = new System.Drawing.Point(858, 17);
            this.lbIloscEmail.Text = "0";
            this.lbIloscEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbIloscEmail.Name = "lbIloscEmail";
            // 
            // liZaznaczWiad
            // 
            this.liZaznaczWiad.AutoSize = true;
            this.liZaznaczWiad.Location = new System.Drawing.Point(6, 50);
            this.liZaznaczWiad.Text = "Zaznacz wszystkie";
            this.liZaznaczWiad.Name = "liZaznaczWiad";
            this.liZaznaczWiad.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.liZaznaczWiad_LinkClicked);
            // 
            // liOdznaczWiad
            // 
            this.liOdznaczWiad.AutoSize = true;
            this.liOdznaczWiad.Location = new System.Drawing.Point(120, 50);
            this.liOdznaczWiad.Text = "Odznacz wszystkie";
            this.liOdznaczWiad.Name = "liOdznaczWiad";
            this.liOdznaczWiad.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.liOdznaczWiad_LinkClicked);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(240, 50);
            this.label36.Text = "Dwuklik: podgląd wiadomości";
            this.label36.Name = "label36";
            // 
            // dgvWiadomosci
            // 
            this.dgvWiadomosci.AllowUserToAddRows = false;
            this.dgvWiadomosci.AllowUserToDeleteRows = false;
            this.dgvWiadomosci.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWiadomosci.Location = new System.Drawing.Point(6, 68);
            this.dgvWiadomosci.Size = new System.Drawing.Size(1150, 588);
            this.dgvWiadomosci.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.dgvWiadomosci.Name = "dgvWiadomosci";
            this.dgvWiadomosci.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWiadomosci_CellDoubleClick);
            // 
            // btWyslij
            // 
            this.btWyslij.Location = new System.Drawing.Point(6, 664);
            this.btWyslij.Size = new System.Drawing.Size(140, 32);
            this.btWyslij.Text = "Wyślij wszystkie";
            this.btWyslij.UseVisualStyleBackColor = true;
            this.btWyslij.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btWyslij.Name = "btWyslij";
            this.btWyslij.Click += new System.EventHandler(this.btWyslij_Click);
            // 
            // btWyslijWybrane
            // 
            this.btWyslijWybrane.Location = new System.Drawing.Point(152, 664);
            this.btWyslijWybrane.Size = new System.Drawing.Size(140, 32);
            this.btWyslijWybrane.Text = "Wyślij zaznaczone";
            this.btWyslijWybrane.UseVisualStyleBackColor = true;
            this.btWyslijWybrane.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btWyslijWybrane.Name = "btWyslijWybrane";
            this.btWyslijWybrane.Click += new System.EventHandler(this.btWyslijWybrane_Click);
            // 
            // bt_usun
            // 
            this.bt_usun.Location = new System.Drawing.Point(298, 664);
            this.bt_usun.Size = new System.Drawing.Size(140, 32);
            this.bt_usun.Text = "Usuń zaznaczone";
            this.bt_usun.UseVisualStyleBackColor = true;
            this.bt_usun.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.bt_usun.Name = "bt_usun";
            this.bt_usun.Click += new System.EventHandler(this.bt_usun_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(460, 674);
            this.label22.Text = "Ostatni temat:";
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.label22.Name = "label22";
            // 
            // textBlad
            // 
            this.textBlad.Location = new System.Drawing.Point(545, 671);
            this.textBlad.Size = new System.Drawing.Size(450, 20);
            this.textBlad.ReadOnly = true;
            this.textBlad.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.textBlad.Name = "textBlad";
            // 
            // btNowaWiadomosc
            // 
            this.btNowaWiadomosc.Location = new System.Drawing.Point(1016, 664);
            this.btNowaWiadomosc.Size = new System.Drawing.Size(140, 32);
            this.btNowaWiadomosc.Text = "Nowa wiadomość";
            this.btNowaWiadomosc.UseVisualStyleBackColor = true;
            this.btNowaWiadomosc.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btNowaWiadomosc.Visible = false;
            this.btNowaWiadomosc.Name = "btNowaWiadomosc";
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(6, 10);
            this.button11.Size = new System.Drawing.Size(100, 28);
            this.button11.Text = "Do wysłania";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Name = "button11";
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(110, 10);
            this.button10.Size = new System.Drawing.Size(100, 28);
            this.button10.Text = "Wysłane";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Name = "button10";
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(214, 10);
            this.button9.Size = new System.Drawing.Size(100, 28);
            this.button9.Text = "Wszystkie";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Name = "button9";
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(318, 10);
            this.button7.Size = new System.Drawing.Size(100, 28);
            this.button7.Text = "Przyszłe";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Name = "button7";
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new System.Drawing.Point(428, 2);
            this.groupBox5.Size = new System.Drawing.Size(360, 44);
            this.groupBox5.Text = "Szukaj";
            this.groupBox5.Controls.Add(this.textSzukajSMS);
            this.groupBox5.Controls.Add(this.btSzukajSMS);
            this.groupBox5.Name = "groupBox5";
            // 
            // textSzukajSMS
            // 
            this.textSzukajSMS.Location = new System.Drawing.Point(8, 16);
            this.textSzukajSMS.Size = new System.Drawing.Size(250, 20);
            this.textSzukajSMS.Name = "textSzukajSMS";
            // 
            // btSzukajSMS
            // 
            this.btSzukajSMS.Location = new System.Drawing.Point(264, 14);
            this.btSzukajSMS.Size = new System.Drawing.Size(88, 23);
            this.btSzukajSMS.Text = "Szukaj";
            this.btSzukajSMS.UseVisualStyleBackColor = true;
            this.btSzukajSMS.Name = "btSzukajSMS";
            this.btSzukajSMS.Click += new System.EventHandler(this.btSzukajSMS_Click);
            // 
            // chMojeSMS
            // 
            this.chMojeSMS.AutoSize = true;
            this.chMojeSMS.Location = new System.Drawing.Point(798, 17);
            this.chMojeSMS.Text = "Tylko moje";
            this.chMojeSMS.UseVisualStyleBackColor = true;
            this.chMojeSMS.Name = "chMojeSMS";
            this.chMojeSMS.CheckedChanged += new System.EventHandler(this.btSzukajSMS_Click);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(920, 17);
            this.label40.Text = "Ilość:";
            this.label40.Name = "label40";
            // 
            // lbIloscSMS
            // 
            this.lbIloscSMS.AutoSize = true;
            this.lbIloscSMS.Location = new System.Drawing.Point(958, 17);
            this.lbIloscSMS.Text = "0";
            this.lbIloscSMS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbIloscSMS.Name = "lbIloscSMS";
            // 
            // liStanSMS
            // 
            this.liStanSMS.AutoSize = true;
            this.liStanSMS.Location = new System.Drawing.Point(1010, 17);
            this.liStanSMS.Text = "Stan konta SMS";
            this.liStanSMS.Visible = false;
            this.liStanSMS.Name = "liStanSMS";
            // 
            // liKupSMS2
            // 
            this.liKupSMS2.AutoSize = true;
            this.liKupSMS2.Location = new System.Drawing.Point(1100, 17);
            this.liKupSMS2.Text = "Kup SMS";
            this.liKupSMS2.Visible = false;
            this.liKupSMS2.Name = "liKupSMS2";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(6, 50);
            this.linkLabel1.Text = "Zaznacz wszystkie";
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(120, 50);
            this.linkLabel2.Text = "Odznacz wszystkie";
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(240, 50);
            this.label35.Text = "Dwuklik: podgląd wiadomości";
            this.label35.Name = "label35";
            // 
            // dgvWiadomosciSMS
            // 
            this.dgvWiadomosciSMS.AllowUserToAddRows = false;
            this.dgvWiadomosciSMS.AllowUserToDeleteRows = false;
            this.dgvWiadomosciSMS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWiadomosciSMS.Location = new System.Drawing.Point(6, 68);
            this.dgvWiadomosciSMS.Size = new System.Drawing.Size(1150, 588);
            this.dgvWiadomosciSMS.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.dgvWiadomosciSMS.Name = "dgvWiadomosciSMS";
            this.dgvWiadomosciSMS.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWiadomosciSMS_CellDoubleClick);
            // 
            // btWyslijSMS
            // 
            this.btWyslijSMS.Location = new System.Drawing.Point(6, 664);
            this.btWyslijSMS.Size = new System.Drawing.Size(140, 32);
            this.btWyslijSMS.Text = "Wyślij wszystkie";
            this.btWyslijSMS.UseVisualStyleBackColor = true;
            this.btWyslijSMS.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btWyslijSMS.Name = "btWyslijSMS";
            this.btWyslijSMS.Click += new System.EventHandler(this.btWyslijSMS_Click);
            // 
            // btWyslijSMSWybrane
            // 
            this.btWyslijSMSWybrane.Location = new System.Drawing.Point(152, 664);
            this.btWyslijSMSWybrane.Size = new System.Drawing.Size(140, 32);
            this.btWyslijSMSWybrane.Text = "Wyślij zaznaczone";
            this.btWyslijSMSWybrane.UseVisualStyleBackColor = true;
            this.btWyslijSMSWybrane.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btWyslijSMSWybrane.Name = "btWyslijSMSWybrane";
            this.btWyslijSMSWybrane.Click += new System.EventHandler(this.btWyslijSMSWybrane_Click);
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(298, 664);
            this.button12.Size = new System.Drawing.Size(140, 32);
            this.button12.Text = "Usuń zaznaczone";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.button12.Name = "button12";
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(6, 6);
            this.groupBox6.Size = new System.Drawing.Size(370, 205);
            this.groupBox6.Text = "Serwer SQL";
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.txtserver1);
            this.groupBox6.Controls.Add(this.label4);
            this.groupBox6.Controls.Add(this.txtbaza);
            this.groupBox6.Controls.Add(this.checkBox1);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.txtUser);
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Controls.Add(this.txtPassword);
            this.groupBox6.Controls.Add(this.txtPolacz);
            this.groupBox6.Name = "groupBox6";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 25);
            this.label16.Text = "Serwer";
            this.label16.Name = "label16";
            // 
            // txtserver1
            // 
            this.txtserver1.Location = new System.Drawing.Point(110, 22);
            this.txtserver1.Size = new System.Drawing.Size(240, 20);
            this.txtserver1.Name = "txtserver1";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 52);
            this.label4.Text = "Baza danych";
            this.label4.Name = "label4";
            // 
            // txtbaza
            // 
            this.txtbaza.Location = new System.Drawing.Point(110, 49);
            this.txtbaza.Size = new System.Drawing.Size(240, 20);
            this.txtbaza.Name = "txtbaza";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(110, 75);
            this.checkBox1.Text = "Logowanie Windows";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Name = "checkBox1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 103);
            this.label3.Text = "Użytkownik";
            this.label3.Name = "label3";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(110, 100);
            this.txtUser.Size = new System.Drawing.Size(240, 20);
            this.txtUser.Name = "txtUser";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 130);
            this.label2.Text = "Hasło";
            this.label2.Name = "label2";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(110, 127);
            this.txtPassword.Size = new System.Drawing.Size(240, 20);
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Name = "txtPassword";
            // 
            // txtPolacz
            // 
            this.txtPolacz.Location = new System.Drawing.Point(110, 160);
            this.txtPolacz.Size = new System.Drawing.Size(150, 28);
            this.txtPolacz.Text = "Testuj połączenie";
            this.txtPolacz.UseVisualStyleBackColor = true;
            this.txtPolacz.Name = "txtPolacz";
            this.txtPolacz.Click += new System.EventHandler(this.txtPolacz_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(392, 8);
            this.label17.Text = "Poczta wychodząca (SMTP)";
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label17.Name = "label17";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(392, 35);
            this.label1.Text = "Serwer SMTP";
            this.label1.Name = "label1";
            // 
            // txtserwer
            // 
            this.txtserwer.Location = new System.Drawing.Point(500, 32);
            this.txtserwer.Size = new System.Drawing.Size(230, 20);
            this.txtserwer.Name = "txtserwer";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(392, 62);
            this.label10.Text = "Port";
            this.label10.Name = "label10";
            // 
            // txtport
            // 
            this.txtport.Location = new System.Drawing.Point(500, 59);
            this.txtport.Size = new System.Drawing.Size(60, 20);
            this.txtport.Name = "txtport";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(392, 89);
            this.label13.Text = "Login";
            this.label13.Name = "label13";
            // 
            // txtlogin
            // 
            this.txtlogin.Location = new System.Drawing.Point(500, 86);
            this.txtlogin.Size = new System.Drawing.Size(230, 20);
            this.txtlogin.Name = "txtlogin";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(392, 116);
            this.label14.Text = "Hasło";
            this.label14.Name = "label14";
            // 
            // txthaslo
            // 
            this.txthaslo.Location = new System.Drawing.Point(500, 113);
            this.txthaslo.Size = new System.Drawing.Size(230, 20);
            this.txthaslo.PasswordChar = '*';
            this.txthaslo.Name = "txthaslo";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(392, 143);
            this.label11.Text = "E-mail nadawcy";
            this.label11.Name = "label11";
            // 
            // txtemail
            // 
            this.txtemail.Location = new System.Drawing.Point(500, 140);
            this.txtemail.Size = new System.Drawing.Size(230, 20);
            this.txtemail.Name = "txtemail";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(392, 170);
            this.label25.Text = "Nazwa nadawcy";
            this.label25.Name = "label25";
            // 
            // txtNazwa
            // 
            this.txtNazwa.Location = new System.Drawing.Point(500, 167);
            this.txtNazwa.Size = new System.Drawing.Size(230, 20);
            this.txtNazwa.Name = "txtNazwa";
            // 
            // checkedwymaga
            // 
            this.checkedwymaga.AutoSize = true;
            this.checkedwymaga.Location = new System.Drawing.Point(500, 193);
            this.checkedwymaga.Text = "Serwer wymaga logowania";
            this.checkedwymaga.UseVisualStyleBackColor = true;
            this.checkedwymaga.Name = "checkedwymaga";
            // 
            // checkssl
            // 
            this.checkssl.AutoSize = true;
            this.checkssl.Location = new System.Drawing.Point(500, 215);
            this.checkssl.Text = "SSL";
            this.checkssl.UseVisualStyleBackColor = true;
            this.checkssl.Name = "checkssl";
            // 
            // checkTLS
            // 
            this.checkTLS.AutoSize = true;
            this.checkTLS.Location = new System.Drawing.Point(560, 215);
            this.checkTLS.Text = "TLS";
            this.checkTLS.UseVisualStyleBackColor = true;
            this.checkTLS.Name = "checkTLS";
            // 
            // chKopiaWiadomosci
            // 
            this.chKopiaWiadomosci.AutoSize = true;
            this.chKopiaWiadomosci.Location = new System.Drawing.Point(500, 237);
            this.chKopiaWiadomosci.Text = "Kopia każdej wiadomości do nadawcy (UDW)";
            this.chKopiaWiadomosci.UseVisualStyleBackColor = true;
            this.chKopiaWiadomosci.Name = "chKopiaWiadomosci";
            // 
            // checktest
            // 
            this.checktest.AutoSize = true;
            this.checktest.Location = new System.Drawing.Point(500, 259);
            this.checktest.Text = "Tryb testowy: wysyłaj tylko na e-mail nadawcy";
            this.checktest.UseVisualStyleBackColor = true;
            this.checktest.Name = "checktest";
            this.checktest.CheckedChanged += new System.EventHandler(this.checktest_CheckedChanged);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(500, 284);
            this.button4.Size = new System.Drawing.Size(150, 28);
            this.button4.Text = "Wyślij e-mail testowy";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Name = "button4";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(770, 8);
            this.label18.Text = "SMS";
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label18.Name = "label18";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(770, 35);
            this.label38.Text = "Centrum SMS";
            this.label38.Name = "label38";
            // 
            // cbCentrumSMS
            // 
            this.cbCentrumSMS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCentrumSMS.FormattingEnabled = true;
            this.cbCentrumSMS.Location = new System.Drawing.Point(880, 32);
            this.cbCentrumSMS.Size = new System.Drawing.Size(60, 21);
            this.cbCentrumSMS.Items.AddRange(new object[] {
            "0",
            "1"});
            this.cbCentrumSMS.Name = "cbCentrumSMS";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(946, 35);
            this.label21.Text = "0 = SMSAPI, 1 = własne centrum SMS";
            this.label21.Name = "label21";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(770, 62);
            this.label32.Text = "Login";
            this.label32.Name = "label32";
            // 
            // textLoginSMS
            // 
            this.textLoginSMS.Location = new System.Drawing.Point(880, 59);
            this.textLoginSMS.Size = new System.Drawing.Size(200, 20);
            this.textLoginSMS.Name = "textLoginSMS";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(770, 89);
            this.label33.Text = "Hasło";
            this.label33.Name = "label33";
            // 
            // textHasloSMS
            // 
            this.textHasloSMS.Location = new System.Drawing.Point(880, 86);
            this.textHasloSMS.Size = new System.Drawing.Size(200, 20);
            this.textHasloSMS.PasswordChar = '*';
            this.textHasloSMS.Name = "textHasloSMS";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(770, 116);
            this.label15.Text = "Nadawca";
            this.label15.Name = "label15";
            // 
            // textECOsms
            // 
            this.textECOsms.Location = new System.Drawing.Point(880, 113);
            this.textECOsms.Size = new System.Drawing.Size(200, 20);
            this.textECOsms.Name = "textECOsms";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(770, 143);
            this.label34.Text = "Telefon testowy";
            this.label34.Name = "label34";
            // 
            // textTelSMS
            // 
            this.textTelSMS.Location = new System.Drawing.Point(880, 140);
            this.textTelSMS.Size = new System.Drawing.Size(200, 20);
            this.textTelSMS.Name = "textTelSMS";
            // 
            // chTestSMS
            // 
            this.chTestSMS.AutoSize = true;
            this.chTestSMS.Location = new System.Drawing.Point(880, 166);
            this.chTestSMS.Text = "Tryb testowy: SMS tylko na telefon testowy";
            this.chTestSMS.UseVisualStyleBackColor = true;
            this.chTestSMS.Name = "chTestSMS";
            this.chTestSMS.CheckedChanged += new System.EventHandler(this.chTestSMS_CheckedChanged);
            // 
            // btTestSMS
            // 
            this.btTestSMS.Location = new System.Drawing.Point(880, 190);
            this.btTestSMS.Size = new System.Drawing.Size(150, 28);
            this.btTestSMS.Text = "Wyślij SMS testowy";
            this.btTestSMS.UseVisualStyleBackColor = true;
            this.btTestSMS.Visible = false;
            this.btTestSMS.Name = "btTestSMS";
            // 
            // liKupSMS
            // 
            this.liKupSMS.AutoSize = true;
            this.liKupSMS.Location = new System.Drawing.Point(1040, 197);
            this.liKupSMS.Text = "Kup SMS";
            this.liKupSMS.Visible = false;
            this.liKupSMS.Name = "liKupSMS";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 226);
            this.label19.Text = "Współpraca";
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label19.Name = "label19";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 253);
            this.label7.Text = "Program";
            this.label7.Name = "label7";
            // 
            // cbWspolpraca
            // 
            this.cbWspolpraca.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWspolpraca.FormattingEnabled = true;
            this.cbWspolpraca.Location = new System.Drawing.Point(116, 250);
            this.cbWspolpraca.Size = new System.Drawing.Size(260, 21);
            this.cbWspolpraca.Items.AddRange(new object[] {
            "Subiekt GT lub Rewizor GT",
            "Subiekt NEXO lub Rewizor NEXO",
            "WF-MAG",
            "CDN Optima",
            "Tryb samodzielny ValraNex"});
            this.cbWspolpraca.Name = "cbWspolpraca";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 280);
            this.label8.Text = "Firma WF-MAG";
            this.label8.Name = "label8";
            // 
            // cbFirmaWfmag
            // 
            this.cbFirmaWfmag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFirmaWfmag.FormattingEnabled = true;
            this.cbFirmaWfmag.Location = new System.Drawing.Point(116, 277);
            this.cbFirmaWfmag.Size = new System.Drawing.Size(260, 21);
            this.cbFirmaWfmag.Name = "cbFirmaWfmag";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 307);
            this.label6.Text = "Id wiadomości";
            this.label6.Name = "label6";
            // 
            // textIdWiadomosci
            // 
            this.textIdWiadomosci.Location = new System.Drawing.Point(116, 304);
            this.textIdWiadomosci.Size = new System.Drawing.Size(120, 20);
            this.textIdWiadomosci.Name = "textIdWiadomosci";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 334);
            this.label23.Text = "NIP podmiotu:";
            this.label23.Name = "label23";
            // 
            // lbNipPodmiotu
            // 
            this.lbNipPodmiotu.AutoSize = true;
            this.lbNipPodmiotu.Location = new System.Drawing.Point(116, 334);
            this.lbNipPodmiotu.Text = "";
            this.lbNipPodmiotu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbNipPodmiotu.Name = "lbNipPodmiotu";
            // 
            // groupBox7
            // 
            this.groupBox7.Location = new System.Drawing.Point(392, 330);
            this.groupBox7.Size = new System.Drawing.Size(360, 84);
            this.groupBox7.Text = "DotPay (link do płatności w wezwaniu)";
            this.groupBox7.Controls.Add(this.label45);
            this.groupBox7.Controls.Add(this.textIdDotpay);
            this.groupBox7.Controls.Add(this.label41);
            this.groupBox7.Controls.Add(this.nrDotpayProwizja);
            this.groupBox7.Name = "groupBox7";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(10, 25);
            this.label45.Text = "Id DotPay";
            this.label45.Name = "label45";
            // 
            // textIdDotpay
            // 
            this.textIdDotpay.Location = new System.Drawing.Point(108, 22);
            this.textIdDotpay.Size = new System.Drawing.Size(150, 20);
            this.textIdDotpay.Name = "textIdDotpay";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(10, 52);
            this.label41.Text = "Prowizja %";
            this.label41.Name = "label41";
            // 
            // nrDotpayProwizja
            // 
            this.nrDotpayProwizja.DecimalPlaces = 2;
            this.nrDotpayProwizja.Location = new System.Drawing.Point(108, 49);
            this.nrDotpayProwizja.Size = new System.Drawing.Size(90, 20);
            this.nrDotpayProwizja.Name = "nrDotpayProwizja";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(770, 330);
            this.label20.Text = "Licencja";
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label20.Name = "label20";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(770, 357);
            this.label29.Text = "Numer licencji";
            this.label29.Name = "label29";
            // 
            // licencja
            // 
            this.licencja.Location = new System.Drawing.Point(880, 354);
            this.licencja.Size = new System.Drawing.Size(200, 20);
            this.licencja.Name = "licencja";
            // 
            // btZapiszLic
            // 
            this.btZapiszLic.Location = new System.Drawing.Point(880, 380);
            this.btZapiszLic.Size = new System.Drawing.Size(150, 28);
            this.btZapiszLic.Text = "Zapisz licencję";
            this.btZapiszLic.UseVisualStyleBackColor = true;
            this.btZapiszLic.Name = "btZapiszLic";
            this.btZapiszLic.Click += new System.EventHandler(this.btZapiszLic_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(770, 414);
            this.label24.Text = "";
            this.label24.Name = "label24";
            // 
            // buttonZapisz
            // 
            this.buttonZapisz.Location = new System.Drawing.Point(6, 440);
            this.buttonZapisz.Size = new System.Drawing.Size(200, 36);
            this.buttonZapisz.Text = "Zapisz ustawienia";
            this.buttonZapisz.UseVisualStyleBackColor = true;
            this.buttonZapisz.Name = "buttonZapisz";
            this.buttonZapisz.Click += new System.EventHandler(this.buttonZapisz_Click_1);
            // 
            // richNaglowki
            // 
            this.richNaglowki.Location = new System.Drawing.Point(1100, 700);
            this.richNaglowki.Size = new System.Drawing.Size(20, 20);
            this.richNaglowki.Text = "";
            this.richNaglowki.Visible = false;
            this.richNaglowki.WordWrap = false;
            this.richNaglowki.Name = "richNaglowki";
            // 
            // richPozycje
            // 
            this.richPozycje.Location = new System.Drawing.Point(1100, 700);
            this.richPozycje.Size = new System.Drawing.Size(20, 20);
            this.richPozycje.Text = "";
            this.richPozycje.Visible = false;
            this.richPozycje.WordWrap = false;
            this.richPozycje.Name = "richPozycje";
            // 
            // richNaglowkiWfmag
            // 
            this.richNaglowkiWfmag.Location = new System.Drawing.Point(1100, 700);
            this.richNaglowkiWfmag.Size = new System.Drawing.Size(20, 20);
            this.richNaglowkiWfmag.Text = "";
            this.richNaglowkiWfmag.Visible = false;
            this.richNaglowkiWfmag.WordWrap = false;
            this.richNaglowkiWfmag.Name = "richNaglowkiWfmag";
            // 
            // richPozycjeWfmag
            // 
            this.richPozycjeWfmag.Location = new System.Drawing.Point(1100, 700);
            this.richPozycjeWfmag.Size = new System.Drawing.Size(20, 20);
            this.richPozycjeWfmag.Text = "";
            this.richPozycjeWfmag.Visible = false;
            this.richPozycjeWfmag.WordWrap = false;
            this.richPozycjeWfmag.Name = "richPozycjeWfmag";
            // 
            // richNaglowkiOptima
            // 
            this.richNaglowkiOptima.Location = new System.Drawing.Point(1100, 700);
            this.richNaglowkiOptima.Size = new System.Drawing.Size(20, 20);
            this.richNaglowkiOptima.Text = "";
            this.richNaglowkiOptima.Visible = false;
            this.richNaglowkiOptima.WordWrap = false;
            this.richNaglowkiOptima.Name = "richNaglowkiOptima";
            // 
            // richPozycjeOptima
            // 
            this.richPozycjeOptima.Location = new System.Drawing.Point(1100, 700);
            this.richPozycjeOptima.Size = new System.Drawing.Size(20, 20);
            this.richPozycjeOptima.Text = "";
            this.richPozycjeOptima.Visible = false;
            this.richPozycjeOptima.WordWrap = false;
            this.richPozycjeOptima.Name = "richPozycjeOptima";
            // 
            // richNaglowkiValraNex
            // 
            this.richNaglowkiValraNex.Location = new System.Drawing.Point(1100, 700);
            this.richNaglowkiValraNex.Size = new System.Drawing.Size(20, 20);
            this.richNaglowkiValraNex.Text = @"SELECT kh_id id, CONVERT(bit, 0) AS Wybrane, kh_symbol Symbol, kh_nazwapelna Nazwa, kh_nip NIP, sum(dok_wartoscBrutto) [Wartość z dokumentu], sum(zostalo) [Pozostało do zapłaty], MAX(DATEDIFF(day, dok_zaplaconoPrzelewTermin, GETDATE())) [MAX dni]
 , case when isnull(kh_email,'')='' then 'Brak e-maila' else kh_email end [E-mail]
 , case when len(isnull(kh_telefon,''))<9 then 'Brak lub zły tel.' else kh_telefon end Telefon
 , isnull(kh_kod,'')+' '+isnull(kh_miasto,'') Miasto, isnull(kh_ulica,'')+' '+isnull(kh_nrdomu,'')+ case when isnull(kh_nrlokalu,'')<>'' then '/'+kh_nrlokalu else '' end ulica, kh_miasto Miejscowość
 FROM (SELECT dok_id, dok_khid, dok_wartoscBrutto, dok_zaplaconoPrzelewTermin, dok_wartoscBrutto-isnull((select sum(ro_splata*ro_kierunek) from nex_wyp_rozliczenia where ro_dokid=dok_id),0) zostalo FROM nex_wyp_dokumenty WHERE dok_typ<1000 {@kfs@}) dokumenty
 INNER JOIN nex_wyp__kontrahenci ON kh_id = dok_khid
 WHERE zostalo>0 and dok_zaplaconoPrzelewTermin <= (GETDATE()-({@od@})) and dok_zaplaconoPrzelewTermin > (GETDATE()-({@do@}))
 and isnull(kh_symbol,'')+' '+isnull(kh_nazwapelna,'')+' '+isnull(kh_nip,'')+' '+isnull(kh_miasto,'') like '%{@szukaj@}%'
 GROUP BY kh_id, kh_symbol, kh_nazwapelna, kh_nip, kh_email, kh_telefon, kh_kod, kh_miasto, kh_ulica, kh_nrdomu, kh_nrlokalu";
            this.richNaglowkiValraNex.Visible = false;
            this.richNaglowkiValraNex.WordWrap = false;
            this.richNaglowkiValraNex.Name = "richNaglowkiValraNex";
            // 
            // richPozycjeValraNex
            // 
            this.richPozycjeValraNex.Location = new System.Drawing.Point(1100, 700);
            this.richPozycjeValraNex.Size = new System.Drawing.Size(20, 20);
            this.richPozycjeValraNex.Text = @"SELECT CONVERT(bit, 1) AS Wybrane, dok_dataWystawienia [Data wystawienia], dok_mnem+' '+dok_nrpelny [Nr dokumentu], DATEDIFF(day, dok_zaplaconoPrzelewTermin, GETDATE()) [Dni spóźnienia], dok_zaplaconoPrzelewTermin [Termin płatności], 39 nzf_Typ, dok_wartoscBrutto [Wartość z dokumentu], zostalo [Pozostało do zapłaty], kh_nazwapelna Nazwa, kh_nip NIP
 , case when isnull(kh_email,'')='' then 'Brak e-maila' else kh_email end email
 , case when len(isnull(kh_telefon,''))<9 then 'Brak lub zły tel.' else kh_telefon end Telefon
 FROM (SELECT dok_id, dok_khid, dok_mnem, dok_nrpelny, dok_dataWystawienia, dok_wartoscBrutto, dok_zaplaconoPrzelewTermin, dok_wartoscBrutto-isnull((select sum(ro_splata*ro_kierunek) from nex_wyp_rozliczenia where ro_dokid=dok_id),0) zostalo FROM nex_wyp_dokumenty WHERE dok_typ<1000 {@kfs@}) dokumenty
 INNER JOIN nex_wyp__kontrahenci ON kh_id = dok_khid
 WHERE kh_id={@id@} and zostalo>0 and dok_zaplaconoPrzelewTermin <= (GETDATE()-({@od@})) and dok_zaplaconoPrzelewTermin > (GETDATE()-({@do@}))
 ORDER BY dok_dataWystawienia";
            this.richPozycjeValraNex.Visible = false;
            this.richPozycjeValraNex.WordWrap = false;
            this.richPozycjeValraNex.Name = "richPozycjeValraNex";
            // 
            // rBlad
            // 
            this.rBlad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rBlad.Location = new System.Drawing.Point(3, 3);
            this.rBlad.Size = new System.Drawing.Size(1170, 729);
            this.rBlad.Text = "";
            this.rBlad.Name = "rBlad";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1184, 761);
            this.Controls.Add(this.tabControl1);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wezwania do zapłaty - e-mail i SMS";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nrDotpayProwizja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWiadomosciSMS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWiadomosci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWieleWalut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPozycje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNaglowki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liczbadniDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liczbadni)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
