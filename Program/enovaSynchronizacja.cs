using System;
using System.Drawing;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Zaślepka okna synchronizacji z enova (Soneta): enova to inny program, którego tu nie ma,
    /// więc okno mówi tylko, że synchronizacja nie jest dostępna.
    /// </summary>
    public class enovaSynchronizacja : Form
    {
        public enovaSynchronizacja()
        {
            Text = "Synchronizacja enova";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Button btZamknij = new Button { Text = "Zamknij", Location = new Point(278, 70), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            Controls.Add(new Label { Text = "Synchronizacja z enova nie jest dostępna w tej instalacji.", Location = new Point(12, 20), Size = new Size(356, 40) });
            Controls.Add(btZamknij);
            CancelButton = btZamknij;
        }
    }
}
