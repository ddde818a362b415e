using System;
using System.IO;

namespace KSeF_ValraNex
{
    /// <summary>
    /// The settings file beside the exe (ustawienia.txt): its first line is the SQL Server connection string.
    /// </summary>
    class plikUstawien
    {
        public string pobierzCS()
        {
            return File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ustawienia.txt"))[0].Trim();
        }
    }
}
