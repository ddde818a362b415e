using System.Collections.Generic;
using System.Configuration;

namespace Program
{
    /// <summary>
    /// Connection and program settings shared with the print window and the reminder tool: the value of a key in
    /// the appSettings of Program.exe.config, read afresh on each call, or the default below when the file does
    /// not set it (the SQL Server stand-in on this machine, standalone ValraNex mode, SQL login).
    /// </summary>
    static class AppSettingManager
    {
        private static readonly Dictionary<string, string> domyslne = new Dictionary<string, string>
        {
            { "sqlProgram", "Tryb samodzielny ValraNex" },
            { "sqlLogowanie", "False" },
            { "sqlSerwer", "127.0.0.1,1433" },
            { "sqlBaza", "valranex" },
            { "sqlUser", "sa" },
            { "sqlPass", "valranex" },
            { "WfMagFirma", "0" }
        };

        public static void InitAppSettingManager()
        {
            ConfigurationManager.RefreshSection("appSettings");
        }

        public static string GetApplicationSettingActual(string klucz)
        {
            ConfigurationManager.RefreshSection("appSettings");
            string wartosc = ConfigurationManager.AppSettings[klucz];
            if (wartosc == null && !domyslne.TryGetValue(klucz, out wartosc))
            {
                wartosc = "";
            }
            return wartosc;
        }
    }
}
