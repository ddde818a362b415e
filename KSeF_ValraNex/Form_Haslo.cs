/*
 * A modal password prompt: after ShowDialog returns OK, the caller reads the typed text from
 * HasloWpisane.
 */
using System;
using System.Windows.Forms;

namespace KSeF_ValraNex
{
    /// <summary>
    /// Asks for the password of the certificate (PFX). OK hands it on in HasloWpisane.
    /// </summary>
    public class Form_Haslo : Form
    {
        /// <summary>
        /// Stays "" unless OK is clicked, so a cancelled dialog leaves it empty.
        /// </summary>
        public string HasloWpisane = "";
        private TextBox textHaslo;

        public Form_Haslo(bool pokazHaslo)
        {
            Text = "Hasło certyfikatu";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(320, 100);
            Label label = new Label { Text = "Podaj hasło do certyfikatu:", Location = new Point(12, 12), AutoSize = true };
            // With pokazHaslo true the text shows in the clear; otherwise it is masked.
            textHaslo = new TextBox { Location = new Point(12, 34), Width = 296, UseSystemPasswordChar = !pokazHaslo };
            Button btOK = new Button { Text = "OK", Location = new Point(152, 66), DialogResult = DialogResult.OK };
            Button btAnuluj = new Button { Text = "Anuluj", Location = new Point(233, 66), DialogResult = DialogResult.Cancel };
            // Enter also lands here, as AcceptButton clicks btOK, so the text is copied before the
            // OK result closes the form.
            btOK.Click += (s, e) => HasloWpisane = textHaslo.Text;
            Controls.AddRange(new Control[] { label, textHaslo, btOK, btAnuluj });
            AcceptButton = btOK;
            CancelButton = btAnuluj;
        }
    }
}
