using System;
using System.Drawing;
using System.Windows.Forms;

namespace program
{
    /// <summary>
    /// Progress box shown with ShowDialog after each message sent: lb1 = sent, lb2 = all. It closes
    /// itself after a moment, so a run of sends does not wait for the user.
    /// </summary>
    public class postep : Form
    {
        public Label lb1;
        public Label lb2;
        private Label label1;
        private Timer timer1;

        public postep()
        {
            label1 = new Label { Text = "z", AutoSize = true, Location = new Point(118, 28) };
            lb1 = new Label { Text = "0", AutoSize = false, TextAlign = ContentAlignment.MiddleRight, Location = new Point(20, 24), Size = new Size(90, 22), Font = new Font(Font.FontFamily, 11f, FontStyle.Bold) };
            lb2 = new Label { Text = "0", AutoSize = false, Location = new Point(140, 24), Size = new Size(90, 22), Font = new Font(Font.FontFamily, 11f, FontStyle.Bold) };
            timer1 = new Timer { Interval = 700 };
            timer1.Tick += (s, e) => { timer1.Stop(); Close(); };
            Controls.AddRange(new Control[] { lb1, label1, lb2 });
            ClientSize = new Size(260, 70);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Text = "Wysyłanie";
            Shown += (s, e) => timer1.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer1.Dispose();
            base.Dispose(disposing);
        }
    }
}
