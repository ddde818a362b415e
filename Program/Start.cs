using System;
using System.Data;
using System.Windows.Forms;
using Program.Properties;

namespace Program
{
    static class Start
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            AppSettingManager.InitAppSettingManager();
            // The login window that loads the user's denied permissions is not in the sources: the user from the
            // settings starts with none denied (uprawnieniaOdczt allows what the table does not list).
            if (Settings.Default.programUprawnieniaTabela == null)
            {
                DataTable uprawnienia = new DataTable("uprawnienia");
                uprawnienia.Columns.Add("upr_id", typeof(string));
                Settings.Default.programUprawnieniaTabela = uprawnienia;
            }
            Application.Run(new Form1());
        }
    }
}
