using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Import pozycji z pliku CSV AD Polska: wiersz nagłówka, potem pola rozdzielone średnikiem: lp; indeks; nazwa; ilość; jm; cena netto; wartość netto; stawka VAT.
    /// </summary>
    public class importAdPolska
    {
        private string plik = "";

        public void otworz()
        {
            OpenFileDialog importOferty = new OpenFileDialog();
            importOferty.Filter = "Pliki CSV|*.csv|Wszystkie pliki|*.*";
            importOferty.Multiselect = false;
            importOferty.ShowDialog();
            plik = importOferty.FileName;
        }

        /// <summary>Pozycje pliku: Typ, Symbol, Nazwa, Ilosc, CenaNetto, StawkaVAT (stawka bez znaku %).</summary>
        public DataTable pozycje()
        {
            DataTable info = new DataTable();
            info.Columns.Add("Typ");
            info.Columns.Add("Symbol");
            info.Columns.Add("Nazwa");
            info.Columns.Add("Ilosc");
            info.Columns.Add("CenaNetto");
            info.Columns.Add("StawkaVAT");
            if (plik == "") { return info; }
            foreach (string line in File.ReadAllLines(plik).Skip(1).Where(x => x.Trim() != ""))
            {
                string[] cells = line.Split(';').Select(x => x.Replace("\"", "").Trim()).ToArray();
                info.Rows.Add("T", cells.ElementAtOrDefault(1) ?? "", cells.ElementAtOrDefault(2) ?? "", cells.ElementAtOrDefault(3) ?? "", cells.ElementAtOrDefault(5) ?? "", (cells.ElementAtOrDefault(7) ?? "").Replace("%", ""));
            }
            return info;
        }
    }
}
