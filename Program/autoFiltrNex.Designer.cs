namespace Program
{
    partial class autoFiltrNex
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.txtWarunek5 = new System.Windows.Forms.TextBox();
            this.cbZnak5 = new System.Windows.Forms.ComboBox();
            this.cbColumna5 = new System.Windows.Forms.ComboBox();
            this.cbAnd5 = new System.Windows.Forms.ComboBox();
            this.txtWarunek4 = new System.Windows.Forms.TextBox();
            this.cbZnak4 = new System.Windows.Forms.ComboBox();
            this.cbColumna4 = new System.Windows.Forms.ComboBox();
            this.cbAnd4 = new System.Windows.Forms.ComboBox();
            this.txtWarunek3 = new System.Windows.Forms.TextBox();
            this.cbZnak3 = new System.Windows.Forms.ComboBox();
            this.cbColumna3 = new System.Windows.Forms.ComboBox();
            this.cbAnd3 = new System.Windows.Forms.ComboBox();
            this.btAnuluj = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btSzukaj = new System.Windows.Forms.Button();
            this.txtWarunek2 = new System.Windows.Forms.TextBox();
            this.txtWarunek1 = new System.Windows.Forms.TextBox();
            this.cbZnak2 = new System.Windows.Forms.ComboBox();
            this.cbZnak1 = new System.Windows.Forms.ComboBox();
            this.cbColumna2 = new System.Windows.Forms.ComboBox();
            this.cbColumna1 = new System.Windows.Forms.ComboBox();
            this.cbAnd2 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // txtWarunek5
            // 
            this.txtWarunek5.Location = new System.Drawing.Point(317, 132);
            this.txtWarunek5.Name = "txtWarunek5";
            this.txtWarunek5.Size = new System.Drawing.Size(222, 20);
            this.txtWarunek5.TabIndex = 52;
            // 
            // cbZnak5
            // 
            this.cbZnak5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZnak5.FormattingEnabled = true;
            this.cbZnak5.Items.AddRange(new object[] {
            "równe =",
            "mniejsze <",
            "większe >",
            "równe i większe =>",
            "mniejsze i równe <=",
            "różne <>",
            "% zawiera %",
            "zaczyna się %",
            "% kończy się",
            "puste",
            "niepuste",
            "% nie zawiera %",
            "nie zaczyna się %",
            "% nie kończy się"});
            this.cbZnak5.Location = new System.Drawing.Point(190, 133);
            this.cbZnak5.Name = "cbZnak5";
            this.cbZnak5.Size = new System.Drawing.Size(121, 21);
            this.cbZnak5.TabIndex = 51;
            // 
            // cbColumna5
            // 
            this.cbColumna5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColumna5.FormattingEnabled = true;
            this.cbColumna5.Location = new System.Drawing.Point(63, 133);
            this.cbColumna5.Name = "cbColumna5";
            this.cbColumna5.Size = new System.Drawing.Size(121, 21);
            this.cbColumna5.TabIndex = 50;
            this.cbColumna5.SelectedIndexChanged += new System.EventHandler(this.cbColumna1_SelectedIndexChanged);
            // 
            // cbAnd5
            // 
            this.cbAnd5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAnd5.FormattingEnabled = true;
            this.cbAnd5.Items.AddRange(new object[] {
            "",
            "I",
            "Lub"});
            this.cbAnd5.Location = new System.Drawing.Point(9, 133);
            this.cbAnd5.Name = "cbAnd5";
            this.cbAnd5.Size = new System.Drawing.Size(48, 21);
            this.cbAnd5.TabIndex = 49;
            // 
            // txtWarunek4
            // 
            this.txtWarunek4.Location = new System.Drawing.Point(317, 105);
            this.txtWarunek4.Name = "txtWarunek4";
            this.txtWarunek4.Size = new System.Drawing.Size(222, 20);
            this.txtWarunek4.TabIndex = 48;
            // 
            // cbZnak4
            // 
            this.cbZnak4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZnak4.FormattingEnabled = true;
            this.cbZnak4.Items.AddRange(new object[] {
            "równe =",
            "mniejsze <",
            "większe >",
            "równe i większe =>",
            "mniejsze i równe <=",
            "różne <>",
            "% zawiera %",
            "zaczyna się %",
            "% kończy się",
            "puste",
            "niepuste",
            "% nie zawiera %",
            "nie zaczyna się %",
            "% nie kończy się"});
            this.cbZnak4.Location = new System.Drawing.Point(190, 106);
            this.cbZnak4.Name = "cbZnak4";
            this.cbZnak4.Size = new System.Drawing.Size(121, 21);
            this.cbZnak4.TabIndex = 47;
            // 
            // cbColumna4
            // 
            this.cbColumna4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColumna4.FormattingEnabled = true;
            this.cbColumna4.Location = new System.Drawing.Point(63, 106);
            this.cbColumna4.Name = "cbColumna4";
            this.cbColumna4.Size = new System.Drawing.Size(121, 21);
            this.cbColumna4.TabIndex = 46;
            this.cbColumna4.SelectedIndexChanged += new System.EventHandler(this.cbColumna1_SelectedIndexChanged);
            // 
            // cbAnd4
            // 
            this.cbAnd4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAnd4.FormattingEnabled = true;
            this.cbAnd4.Items.AddRange(new object[] {
            "",
            "I",
            "Lub"});
            this.cbAnd4.Location = new System.Drawing.Point(9, 106);
            this.cbAnd4.Name = "cbAnd4";
            this.cbAnd4.Size = new System.Drawing.Size(48, 21);
            this.cbAnd4.TabIndex = 45;
            // 
            // txtWarunek3
            // 
            this.txtWarunek3.Location = new System.Drawing.Point(317, 78);
            this.txtWarunek3.Name = "txtWarunek3";
            this.txtWarunek3.Size = new System.Drawing.Size(222, 20);
            this.txtWarunek3.TabIndex = 44;
            // 
            // cbZnak3
            // 
            this.cbZnak3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZnak3.FormattingEnabled = true;
            this.cbZnak3.Items.AddRange(new object[] {
            "równe =",
            "mniejsze <",
            "większe >",
            "równe i większe =>",
            "mniejsze i równe <=",
            "różne <>",
            "% zawiera %",
            "zaczyna się %",
            "% kończy się",
            "puste",
            "niepuste",
            "% nie zawiera %",
            "nie zaczyna się %",
            "% nie kończy się"});
            this.cbZnak3.Location = new System.Drawing.Point(190, 79);
            this.cbZnak3.Name = "cbZnak3";
            this.cbZnak3.Size = new System.Drawing.Size(121, 21);
            this.cbZnak3.TabIndex = 43;
            // 
            // cbColumna3
            // 
            this.cbColumna3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColumna3.FormattingEnabled = true;
            this.cbColumna3.Location = new System.Drawing.Point(63, 79);
            this.cbColumna3.Name = "cbColumna3";
            this.cbColumna3.Size = new System.Drawing.Size(121, 21);
            this.cbColumna3.TabIndex = 42;
            this.cbColumna3.SelectedIndexChanged += new System.EventHandler(this.cbColumna1_SelectedIndexChanged);
            // 
            // cbAnd3
            // 
            this.cbAnd3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAnd3.FormattingEnabled = true;
            this.cbAnd3.Items.AddRange(new object[] {
            "",
            "I",
            "Lub"});
            this.cbAnd3.Location = new System.Drawing.Point(9, 79);
            this.cbAnd3.Name = "cbAnd3";
            this.cbAnd3.Size = new System.Drawing.Size(48, 21);
            this.cbAnd3.TabIndex = 41;
            // 
            // btAnuluj
            // 
            this.btAnuluj.Location = new System.Drawing.Point(387, 158);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 40;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Navy;
            this.label4.Location = new System.Drawing.Point(6, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 39;
            this.label4.Text = "Operator:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Navy;
            this.label3.Location = new System.Drawing.Point(314, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 38;
            this.label3.Text = "Wartość:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(187, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 37;
            this.label1.Text = "Warunek:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(60, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 36;
            this.label2.Text = "Kolumna:";
            // 
            // btSzukaj
            // 
            this.btSzukaj.Location = new System.Drawing.Point(468, 158);
            this.btSzukaj.Name = "btSzukaj";
            this.btSzukaj.Size = new System.Drawing.Size(75, 23);
            this.btSzukaj.TabIndex = 35;
            this.btSzukaj.Text = "Szukaj";
            this.btSzukaj.UseVisualStyleBackColor = true;
            this.btSzukaj.Click += new System.EventHandler(this.btSzukaj_Click);
            // 
            // txtWarunek2
            // 
            this.txtWarunek2.Location = new System.Drawing.Point(317, 51);
            this.txtWarunek2.Name = "txtWarunek2";
            this.txtWarunek2.Size = new System.Drawing.Size(222, 20);
            this.txtWarunek2.TabIndex = 34;
            // 
            // txtWarunek1
            // 
            this.txtWarunek1.Location = new System.Drawing.Point(317, 25);
            this.txtWarunek1.Name = "txtWarunek1";
            this.txtWarunek1.Size = new System.Drawing.Size(222, 20);
            this.txtWarunek1.TabIndex = 33;
            // 
            // cbZnak2
            // 
            this.cbZnak2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZnak2.FormattingEnabled = true;
            this.cbZnak2.Items.AddRange(new object[] {
            "równe =",
            "mniejsze <",
            "większe >",
            "równe i większe =>",
            "mniejsze i równe <=",
            "różne <>",
            "% zawiera %",
            "zaczyna się %",
            "% kończy się",
            "puste",
            "niepuste",
            "% nie zawiera %",
            "nie zaczyna się %",
            "% nie kończy się"});
            this.cbZnak2.Location = new System.Drawing.Point(190, 52);
            this.cbZnak2.Name = "cbZnak2";
            this.cbZnak2.Size = new System.Drawing.Size(121, 21);
            this.cbZnak2.TabIndex = 32;
            // 
            // cbZnak1
            // 
            this.cbZnak1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZnak1.FormattingEnabled = true;
            this.cbZnak1.Items.AddRange(new object[] {
            "równe =",
            "mniejsze <",
            "większe >",
            "równe i większe =>",
            "mniejsze i równe <=",
            "różne <>",
            "% zawiera %",
            "zaczyna się %",
            "% kończy się",
            "puste",
            "niepuste",
            "% nie zawiera %",
            "nie zaczyna się %",
            "% nie kończy się"});
            this.cbZnak1.Location = new System.Drawing.Point(190, 25);
            this.cbZnak1.Name = "cbZnak1";
            this.cbZnak1.Size = new System.Drawing.Size(121, 21);
            this.cbZnak1.TabIndex = 31;
            // 
            // cbColumna2
            // 
            this.cbColumna2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColumna2.FormattingEnabled = true;
            this.cbColumna2.Location = new System.Drawing.Point(63, 52);
            this.cbColumna2.Name = "cbColumna2";
            this.cbColumna2.Size = new System.Drawing.Size(121, 21);
            this.cbColumna2.TabIndex = 30;
            this.cbColumna2.SelectedIndexChanged += new System.EventHandler(this.cbColumna1_SelectedIndexChanged);
            // 
            // cbColumna1
            // 
            this.cbColumna1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColumna1.FormattingEnabled = true;
            this.cbColumna1.Location = new System.Drawing.Point(63, 25);
            this.cbColumna1.Name = "cbColumna1";
            this.cbColumna1.Size = new System.Drawing.Size(121, 21);
            this.cbColumna1.TabIndex = 29;
            this.cbColumna1.SelectedIndexChanged += new System.EventHandler(this.cbColumna1_SelectedIndexChanged);
            // 
            // cbAnd2
            // 
            this.cbAnd2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAnd2.FormattingEnabled = true;
            this.cbAnd2.Items.AddRange(new object[] {
            "",
            "I",
            "Lub"});
            this.cbAnd2.Location = new System.Drawing.Point(9, 52);
            this.cbAnd2.Name = "cbAnd2";
            this.cbAnd2.Size = new System.Drawing.Size(48, 21);
            this.cbAnd2.TabIndex = 28;
            // 
            // autoFiltrNex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 187);
            this.Controls.Add(this.txtWarunek5);
            this.Controls.Add(this.cbZnak5);
            this.Controls.Add(this.cbColumna5);
            this.Controls.Add(this.cbAnd5);
            this.Controls.Add(this.txtWarunek4);
            this.Controls.Add(this.cbZnak4);
            this.Controls.Add(this.cbColumna4);
            this.Controls.Add(this.cbAnd4);
            this.Controls.Add(this.txtWarunek3);
            this.Controls.Add(this.cbZnak3);
            this.Controls.Add(this.cbColumna3);
            this.Controls.Add(this.cbAnd3);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btSzukaj);
            this.Controls.Add(this.txtWarunek2);
            this.Controls.Add(this.txtWarunek1);
            this.Controls.Add(this.cbZnak2);
            this.Controls.Add(this.cbZnak1);
            this.Controls.Add(this.cbColumna2);
            this.Controls.Add(this.cbColumna1);
            this.Controls.Add(this.cbAnd2);
            this.Name = "autoFiltrNex";
            this.Text = "autoFiltrNex";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.autoFiltrNex_FormClosing);
            this.Load += new System.EventHandler(this.autoFiltrNex_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.TextBox txtWarunek5;
        public System.Windows.Forms.ComboBox cbZnak5;
        public System.Windows.Forms.ComboBox cbColumna5;
        public System.Windows.Forms.ComboBox cbAnd5;
        public System.Windows.Forms.TextBox txtWarunek4;
        public System.Windows.Forms.ComboBox cbZnak4;
        public System.Windows.Forms.ComboBox cbColumna4;
        public System.Windows.Forms.ComboBox cbAnd4;
        public System.Windows.Forms.TextBox txtWarunek3;
        public System.Windows.Forms.ComboBox cbZnak3;
        public System.Windows.Forms.ComboBox cbColumna3;
        public System.Windows.Forms.ComboBox cbAnd3;
        private System.Windows.Forms.Button btAnuluj;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btSzukaj;
        public System.Windows.Forms.TextBox txtWarunek2;
        public System.Windows.Forms.TextBox txtWarunek1;
        public System.Windows.Forms.ComboBox cbZnak2;
        public System.Windows.Forms.ComboBox cbZnak1;
        public System.Windows.Forms.ComboBox cbColumna2;
        public System.Windows.Forms.ComboBox cbColumna1;
        public System.Windows.Forms.ComboBox cbAnd2;
    }
}
