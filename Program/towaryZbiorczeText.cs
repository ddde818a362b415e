/*
 * A small dialog that only collects a message text and a show-in-window flag. It reads and writes
 * no data itself; the caller reads the two public controls after ShowDialog returns OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Komunikat towaru do zmiany zbiorczej (Towary, "Zmień komunikat"): tekst komunikatu i czy pokazać go w oknie.
    /// Po "Zapisz" DialogResult = OK, a wywołujący zapisuje je na zaznaczonych towarach.
    /// </summary>
    public class towaryZbiorczeText : Form
    {
        /// <summary>
        /// Public so the caller can preset and read the values.
        /// </summary>
        public TextBox textKomunikat;
        public CheckBox chKomunikatOkno;
        Button btZapisz, btAnuluj;

        public towaryZbiorczeText()
        {
            Text = "Komunikat - zmiana zbiorcza";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 210);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            BackColor = Color.FromArgb(217, 231, 247);

            textKomunikat = new TextBox { Location = new Point(12, 30), Size = new Size(396, 110), Multiline = true, ScrollBars = ScrollBars.Vertical };
            chKomunikatOkno = new CheckBox { Text = "Pokaż komunikat w oknie", Location = new Point(12, 146), AutoSize = true };
            // The button's DialogResult closes the dialog with OK without any check, so an empty
            // message is returned as well.
            btZapisz = new Button { Text = "Zapisz", Location = new Point(222, 172), Size = new Size(90, 28), DialogResult = DialogResult.OK };
            btAnuluj = new Button { Text = "Anuluj", Location = new Point(318, 172), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(new Label { Text = "Komunikat:", Location = new Point(12, 10), AutoSize = true });
            Controls.AddRange(new Control[] { textKomunikat, chKomunikatOkno, btZapisz, btAnuluj });
            // The multiline box keeps AcceptsReturn at its default of false, so pressing Enter in
            // it activates Zapisz instead of starting a new line.
            AcceptButton = btZapisz;
            CancelButton = btAnuluj;
        }
    }
}
