using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Import dokumentu Hart z pliku tekstowego: pierwszy wiersz to numer dokumentu, dalej pozycje z polami rozdzielonymi
    /// średnikiem: indeks; nazwa; ilość; cena netto; stawka VAT; numer katalogowy producenta.
    /// </summary>
    public class importHart
    {
        private string plik = "";

        public void otworz()
        {
            OpenFileDialog importOferty = new OpenFileDialog();
            importOferty.Filter = "Pliki TXT|*.txt|Wszystkie pliki|*.*";
            importOferty.Multiselect = false;
            importOferty.ShowDialog();
            plik = importOferty.FileName;
        }

        public string nr_dokumentu()
        {
            if (plik == "") { return ""; }
            return File.ReadLines(plik).FirstOrDefault()?.Trim() ?? "";
        }

        /// <summary>Pozycje pliku: indeks, nazwa, ilosc, netto, vat (bez znaku %), symbol.</summary>
        public DataTable pozycje()
        {
            DataTable info = new DataTable();
            info.Columns.Add("indeks");
            info.Columns.Add("nazwa");
            info.Columns.Add("ilosc");
            info.Columns.Add("netto");
            info.Columns.Add("vat");
            info.Columns.Add("symbol");
            if (plik == "") { return info; }
            foreach (string line in File.ReadAllLines(plik).Skip(1).Where(x => x.Trim() != ""))
            {
                string[] cells = line.Split(';').Select(x => x.Trim()).ToArray();
                info.Rows.Add(cells.ElementAtOrDefault(0) ?? "", cells.ElementAtOrDefault(1) ?? "", cells.ElementAtOrDefault(2) ?? "", cells.ElementAtOrDefault(3) ?? "", (cells.ElementAtOrDefault(4) ?? "").Replace("%", ""), cells.ElementAtOrDefault(5) ?? "");
            }
            return info;
        }
    }
}
