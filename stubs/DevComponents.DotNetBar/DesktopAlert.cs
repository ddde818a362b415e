// Stand-in for DevComponents DotNetBar's DesktopAlert: a small borderless window with the text, closed after the
// given number of seconds; a click on it calls the caller's action with the alert id.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eSymbolSet
    {
        Awesome,
        Material
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public enum eDesktopAlertColor
    {
        Default,
        Black,
        Blue,
        Brown,
        Cyan,
        DarkRed,
        Gray,
        Green,
        Orange,
        Purple,
        Red,
        Yellow
    }

    public enum eAlertPosition
    {
        BottomRight,
        TopRight,
        BottomLeft,
        TopLeft
    }

    public static class DesktopAlert
    {
        /// <summary>
        /// symbol, symbolSet and symbolColor are ignored, and every alertColor except Red and
        /// DarkRed gives the same steel blue in this stub, unlike DotNetBar, which draws the symbol
        /// and gives each alert colour its own look.
        /// </summary>
        public static void Show(string text, string symbol, eSymbolSet symbolSet, Color symbolColor, eDesktopAlertColor alertColor, eAlertPosition position, int autoCloseTimeOut, long alertId, Action<long> alertClickAction)
        {
            Form okno = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                Size = new Size(320, 120),
                BackColor = alertColor == eDesktopAlertColor.DarkRed || alertColor == eDesktopAlertColor.Red ? Color.DarkRed : Color.SteelBlue
            };
            Label tekst = new Label { Dock = DockStyle.Fill, Text = text, ForeColor = Color.White, Padding = new Padding(8) };
            okno.Controls.Add(tekst);
            Rectangle ekran = Screen.PrimaryScreen.WorkingArea;
            bool lewa = position == eAlertPosition.TopLeft || position == eAlertPosition.BottomLeft;
            bool gora = position == eAlertPosition.TopLeft || position == eAlertPosition.TopRight;
            okno.Location = new Point(lewa ? ekran.Left + 10 : ekran.Right - okno.Width - 10, gora ? ekran.Top + 10 : ekran.Bottom - okno.Height - 10);
            if (alertClickAction != null)
            {
                tekst.Click += (s, e) => { okno.Close(); alertClickAction(alertId); };
            }
            Timer zegar = new Timer { Interval = Math.Max(1, autoCloseTimeOut) * 1000 };
            zegar.Tick += (s, e) => { zegar.Stop(); okno.Close(); };
            okno.FormClosed += (s, e) => zegar.Dispose();
            okno.Show();
            zegar.Start();
        }
    }
}
