namespace Program
{
    partial class slownikiEmail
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
            this.textNazwa = new System.Windows.Forms.TextBox();
            this.textNadawca = new System.Windows.Forms.TextBox();
            this.textSerwer = new System.Windows.Forms.TextBox();
            this.textPort = new System.Windows.Forms.TextBox();
            this.textUser = new System.Windows.Forms.TextBox();
            this.textHaslo = new System.Windows.Forms.TextBox();
            this.textNaglowek = new System.Windows.Forms.TextBox();
            this.textStopka = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.chHasloWychodzace = new System.Windows.Forms.CheckBox();
            this.chSsl = new System.Windows.Forms.CheckBox();
            this.chKopiaBcc = new System.Windows.Forms.CheckBox();
            this.btZapisz = new System.Windows.Forms.Button();
            this.btAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Nazwa nadawcy:";
            // 
            // textNazwa
            // 
            this.textNazwa.Location = new System.Drawing.Point(170, 12);
            this.textNazwa.Name = "textNazwa";
            this.textNazwa.Size = new System.Drawing.Size(300, 20);
            this.textNazwa.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Adres e-mail nadawcy:";
            // 
            // textNadawca
            // 
            this.textNadawca.Location = new System.Drawing.Point(170, 38);
            this.textNadawca.Name = "textNadawca";
            this.textNadawca.Size = new System.Drawing.Size(300, 20);
            this.textNadawca.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Text = "Serwer SMTP:";
            // 
            // textSerwer
            // 
            this.textSerwer.Location = new System.Drawing.Point(170, 64);
            this.textSerwer.Name = "textSerwer";
            this.textSerwer.Size = new System.Drawing.Size(300, 20);
            this.textSerwer.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Text = "Port:";
            // 
            // textPort
            // 
            this.textPort.Location = new System.Drawing.Point(170, 90);
            this.textPort.Name = "textPort";
            this.textPort.Size = new System.Drawing.Size(300, 20);
            this.textPort.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 119);
            this.label5.Name = "label5";
            this.label5.Text = "Użytkownik:";
            // 
            // textUser
            // 
            this.textUser.Location = new System.Drawing.Point(170, 116);
            this.textUser.Name = "textUser";
            this.textUser.Size = new System.Drawing.Size(300, 20);
            this.textUser.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 145);
            this.label6.Name = "label6";
            this.label6.Text = "Hasło:";
            // 
            // textHaslo
            // 
            this.textHaslo.Location = new System.Drawing.Point(170, 142);
            this.textHaslo.Name = "textHaslo";
            this.textHaslo.Size = new System.Drawing.Size(300, 20);
            this.textHaslo.TabIndex = 5;
            this.textHaslo.UseSystemPasswordChar = true;
            // 
            // chHasloWychodzace
            // 
            this.chHasloWychodzace.AutoSize = true;
            this.chHasloWychodzace.Location = new System.Drawing.Point(170, 168);
            this.chHasloWychodzace.Name = "chHasloWychodzace";
            this.chHasloWychodzace.TabIndex = 6;
            this.chHasloWychodzace.Text = "Serwer poczty wychodzącej wymaga uwierzytelnienia";
            this.chHasloWychodzace.UseVisualStyleBackColor = true;
            // 
            // chSsl
            // 
            this.chSsl.AutoSize = true;
            this.chSsl.Location = new System.Drawing.Point(170, 192);
            this.chSsl.Name = "chSsl";
            this.chSsl.TabIndex = 7;
            this.chSsl.Text = "Połączenie szyfrowane (SSL/TLS)";
            this.chSsl.UseVisualStyleBackColor = true;
            // 
            // chKopiaBcc
            // 
            this.chKopiaBcc.AutoSize = true;
            this.chKopiaBcc.Location = new System.Drawing.Point(170, 216);
            this.chKopiaBcc.Name = "chKopiaBcc";
            this.chKopiaBcc.TabIndex = 8;
            this.chKopiaBcc.Text = "Kopia UDW do nadawcy";
            this.chKopiaBcc.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 243);
            this.label7.Name = "label7";
            this.label7.Text = "Nagłówek wiadomości:";
            // 
            // textNaglowek
            // 
            this.textNaglowek.Location = new System.Drawing.Point(170, 240);
            this.textNaglowek.Multiline = true;
            this.textNaglowek.Name = "textNaglowek";
            this.textNaglowek.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textNaglowek.Size = new System.Drawing.Size(300, 60);
            this.textNaglowek.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 311);
            this.label8.Name = "label8";
            this.label8.Text = "Stopka wiadomości:";
            // 
            // textStopka
            // 
            this.textStopka.Location = new System.Drawing.Point(170, 308);
            this.textStopka.Multiline = true;
            this.textStopka.Name = "textStopka";
            this.textStopka.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textStopka.Size = new System.Drawing.Size(300, 60);
            this.textStopka.TabIndex = 10;
            // 
            // btZapisz
            // 
            this.btZapisz.Location = new System.Drawing.Point(290, 382);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(85, 28);
            this.btZapisz.TabIndex = 11;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Location = new System.Drawing.Point(385, 382);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(85, 28);
            this.btAnuluj.TabIndex = 12;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // slownikiEmail
            // 
            this.AcceptButton = this.btZapisz;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btAnuluj;
            this.ClientSize = new System.Drawing.Size(484, 422);
            this.Controls.Add(this.textNazwa);
            this.Controls.Add(this.textNadawca);
            this.Controls.Add(this.textSerwer);
            this.Controls.Add(this.textPort);
            this.Controls.Add(this.textUser);
            this.Controls.Add(this.textHaslo);
            this.Controls.Add(this.textNaglowek);
            this.Controls.Add(this.textStopka);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.chHasloWychodzace);
            this.Controls.Add(this.chSsl);
            this.Controls.Add(this.chKopiaBcc);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "slownikiEmail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia poczty e-mail";
            this.Load += new System.EventHandler(this.slownikiEmail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textNazwa;
        private System.Windows.Forms.TextBox textNadawca;
        private System.Windows.Forms.TextBox textSerwer;
        private System.Windows.Forms.TextBox textPort;
        private System.Windows.Forms.TextBox textUser;
        private System.Windows.Forms.TextBox textHaslo;
        private System.Windows.Forms.TextBox textNaglowek;
        private System.Windows.Forms.TextBox textStopka;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chHasloWychodzace;
        private System.Windows.Forms.CheckBox chSsl;
        private System.Windows.Forms.CheckBox chKopiaBcc;
        private System.Windows.Forms.Button btZapisz;
        private System.Windows.Forms.Button btAnuluj;
    }
}
