/*
 * Builds a small fixed dialog in code, without a designer file, for entering one percentage. The
 * caller sets rodzaj after construction and before showing; it is read only on Load, where it sets
 * the title and the label text, so a later change does not reach an open window.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Wartość procentowa podana przez użytkownika (rabat, podatek ryczałtowy); rodzaj mówi, czego dotyczy.
    /// Po "OK" DialogResult = OK i wartość jest w nrRabat.
    /// </summary>
    public class Rabat : Form
    {
        /// <summary>
        /// Must not be null by Load, because StartsWith is called on it there.
        /// </summary>
        public string rodzaj = "";
        public NumericUpDown nrRabat;
        Label laRodzaj;
        Button btOk, btAnuluj;

        public Rabat()
        {
            Text = "Rabat";
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(320, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            BackColor = Color.FromArgb(217, 231, 247);

            laRodzaj = new Label { Location = new Point(12, 12), Size = new Size(296, 18) };
            // One decimal place and a ceiling of 99.9 keep entries below 100 percent; the minimum
            // stays at the NumericUpDown default of 0.
            nrRabat = new NumericUpDown { Location = new Point(12, 36), Width = 120, DecimalPlaces = 1, Maximum = 99.9m, TextAlign = HorizontalAlignment.Right };
            btOk = new Button { Text = "OK", Location = new Point(122, 72), Size = new Size(90, 28), DialogResult = DialogResult.OK };
            btAnuluj = new Button { Text = "Anuluj", Location = new Point(218, 72), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(new Label { Text = "%", Location = new Point(138, 39), AutoSize = true });
            Controls.AddRange(new Control[] { laRodzaj, nrRabat, btOk, btAnuluj });
            // Enter and Escape press these buttons, whose DialogResult values end ShowDialog with
            // OK or Cancel.
            AcceptButton = btOk;
            CancelButton = btAnuluj;
            // Example: rodzaj "podatek ryczałtowy dla usług" gives the title "Podatek ryczałtowy";
            // any other text, including an empty one, keeps "Rabat".
            Load += (s, e) => { Text = rodzaj.StartsWith("podatek ryczałt") ? "Podatek ryczałtowy" : "Rabat"; laRodzaj.Text = rodzaj; };
        }
    }
}
