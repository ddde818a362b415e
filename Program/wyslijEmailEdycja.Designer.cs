namespace Program
{
    partial class wyslijEmailEdycja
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textDo = new System.Windows.Forms.TextBox();
            this.textDoDW = new System.Windows.Forms.TextBox();
            this.textDoUDW = new System.Windows.Forms.TextBox();
            this.textTemat = new System.Windows.Forms.TextBox();
            this.btWyslij = new System.Windows.Forms.Button();
            this.btAnuluj = new System.Windows.Forms.Button();
            this.btNaglowek = new System.Windows.Forms.Button();
            this.btStopka = new System.Windows.Forms.Button();
            this.webBrowser1 = new Drukuj.PrzegladarkaHtml();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.textDo);
            this.panel1.Controls.Add(this.textDoDW);
            this.panel1.Controls.Add(this.textDoUDW);
            this.panel1.Controls.Add(this.textTemat);
            this.panel1.Controls.Add(this.btWyslij);
            this.panel1.Controls.Add(this.btAnuluj);
            this.panel1.Controls.Add(this.btNaglowek);
            this.panel1.Controls.Add(this.btStopka);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(784, 124);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 11);
            this.label1.Name = "label1";
            this.label1.Text = "Do:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 37);
            this.label2.Name = "label2";
            this.label2.Text = "DW:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 63);
            this.label3.Name = "label3";
            this.label3.Text = "UDW:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 89);
            this.label4.Name = "label4";
            this.label4.Text = "Temat:";
            // 
            // textDo
            // 
            this.textDo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textDo.Location = new System.Drawing.Point(60, 8);
            this.textDo.Name = "textDo";
            this.textDo.Size = new System.Drawing.Size(560, 20);
            this.textDo.TabIndex = 1;
            // 
            // textDoDW
            // 
            this.textDoDW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textDoDW.Location = new System.Drawing.Point(60, 34);
            this.textDoDW.Name = "textDoDW";
            this.textDoDW.Size = new System.Drawing.Size(560, 20);
            this.textDoDW.TabIndex = 2;
            // 
            // textDoUDW
            // 
            this.textDoUDW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textDoUDW.Location = new System.Drawing.Point(60, 60);
            this.textDoUDW.Name = "textDoUDW";
            this.textDoUDW.Size = new System.Drawing.Size(560, 20);
            this.textDoUDW.TabIndex = 3;
            // 
            // textTemat
            // 
            this.textTemat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textTemat.Location = new System.Drawing.Point(60, 86);
            this.textTemat.Name = "textTemat";
            this.textTemat.Size = new System.Drawing.Size(560, 20);
            this.textTemat.TabIndex = 4;
            // 
            // btWyslij
            // 
            this.btWyslij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btWyslij.Location = new System.Drawing.Point(636, 6);
            this.btWyslij.Name = "btWyslij";
            this.btWyslij.Size = new System.Drawing.Size(140, 26);
            this.btWyslij.TabIndex = 5;
            this.btWyslij.Text = "Wyślij";
            this.btWyslij.UseVisualStyleBackColor = true;
            this.btWyslij.Click += new System.EventHandler(this.btWyslij_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnuluj.Location = new System.Drawing.Point(636, 34);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(140, 26);
            this.btAnuluj.TabIndex = 6;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // btNaglowek
            // 
            this.btNaglowek.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btNaglowek.Location = new System.Drawing.Point(636, 62);
            this.btNaglowek.Name = "btNaglowek";
            this.btNaglowek.Size = new System.Drawing.Size(140, 26);
            this.btNaglowek.TabIndex = 7;
            this.btNaglowek.Text = "Wstaw nagłówek";
            this.btNaglowek.UseVisualStyleBackColor = true;
            this.btNaglowek.Click += new System.EventHandler(this.btNaglowek_Click);
            // 
            // btStopka
            // 
            this.btStopka.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btStopka.Location = new System.Drawing.Point(636, 90);
            this.btStopka.Name = "btStopka";
            this.btStopka.Size = new System.Drawing.Size(140, 26);
            this.btStopka.TabIndex = 8;
            this.btStopka.Text = "Wstaw stopkę";
            this.btStopka.UseVisualStyleBackColor = true;
            this.btStopka.Click += new System.EventHandler(this.btStopka_Click);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.TabIndex = 9;
            // 
            // wyslijEmailEdycja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btAnuluj;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.panel1);
            this.Name = "wyslijEmailEdycja";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wiadomość e-mail";
            this.Load += new System.EventHandler(this.wyslijEmailEdycja_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox textDo;
        public System.Windows.Forms.TextBox textDoDW;
        public System.Windows.Forms.TextBox textDoUDW;
        public System.Windows.Forms.TextBox textTemat;
        private System.Windows.Forms.Button btWyslij;
        private System.Windows.Forms.Button btAnuluj;
        private System.Windows.Forms.Button btNaglowek;
        private System.Windows.Forms.Button btStopka;
        public Drukuj.PrzegladarkaHtml webBrowser1;
    }
}
