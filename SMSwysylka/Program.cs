using System;
using System.Windows.Forms;

namespace program
{
    static class Program
    {
        /// <summary>
        /// The reminder tool. Started by the user, or by the main program (wyslijEmail.otworzNewsNEX)
        /// with 17 quoted arguments that Form1_Load reads.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
