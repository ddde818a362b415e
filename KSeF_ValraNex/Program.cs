/*
 * Reads a document's stored XML from a SQL Server table into a file in the temporary folder, maps
 * payment-method names to code strings, and starts the form with a short date pattern of
 * yyyy-MM-dd. The Form1 members share the form's connection, temp folder, log and XMLgotowy flag.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;


namespace KSeF_ValraNex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// If several rows match, the last one read wins. No row or a NULL column leaves blok null,
        /// so no file is written and XMLgotowy keeps its value. Any exception only goes to the log.
        /// </summary>
        void PobierzXMLzBazy(string IdDokumentu)
        {
            try
            {
                byte[] blok = null;
                if (polaczenie.State != ConnectionState.Open) polaczenie.Open();
                SqlCommand polecenie = new SqlCommand();
                polecenie.CommandText = "select dokks_XML from nex_wyp_dokumentyKsef where dokks_IdDok=@IdDok";
                polecenie.Parameters.AddWithValue("@IdDok", (object)IdDokumentu ?? DBNull.Value);
                polecenie.Connection = polaczenie;
                SqlDataReader rd = polecenie.ExecuteReader();
                if (rd != null)
                {
                    while (rd.Read())
                    {
                        blok = rd.IsDBNull(0) ? null : (byte[])rd[0];
                    }
                    rd.Close();
                }
                // The file is named after the id, so id 123 gives 123.xml in FolderTempKsef, and
                // an existing file is overwritten.
                if (blok != null)
                {
                    // Zapisz wczytany blok na dysku
                    File.WriteAllBytes(FolderTempKsef + "\\" + IdDokumentu + ".xml", blok);
                    XMLgotowy = true;
                    AppendLog("Wczytano plik XML z bazy danych");
                }
            }
            catch (Exception e)
            {
                AppendLog(e.Message);
            }
        }
        /// <summary>
        /// Matching is by case-sensitive prefix: "Przelew 14 dni" gives "6" and "karta" gives "1".
        /// A null name throws inside the try, so "" is returned.
        /// </summary>
        string FormaPlatnosciDoKsef(string nazwaValraNex)
        {
            string kod = "";
            try
            {
                if (nazwaValraNex.StartsWith("Przelew")) kod = "6";
                else if (nazwaValraNex.StartsWith("Karta")) kod = "2";
                else kod = "1";
            }
            catch
            {

            }
            return kod;
        }
    }
}

namespace KSeF_ValraNex
{
    static class Program
    {
        /// <summary>
        /// Starts the helper: with arguments (mode, id, salesperson) Form1_Shown runs the job, without them the window only opens.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The code writes dates with DateTime.ToString(), as Windows' Polish regional settings give them (yyyy-MM-dd);
            // Mono's pl-PL data has dd.MM.yyyy.
            System.Globalization.CultureInfo kultura = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
            // The culture is cloned first because CurrentCulture can be read-only. Setting the
            // default covers threads started later.
            kultura.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = kultura;
            System.Threading.Thread.CurrentThread.CurrentCulture = kultura;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Any argument count above zero picks the args constructor.
            Application.Run(args.Length > 0 ? new Form1(args) : new Form1());
        }
    }
}
