/*
 * Reads document lines from an EDI++ text file, picked in a file dialog, into a table. pozycje
 * reads the file as Windows-1250 and tracks the current bracketed section. Header rows set the
 * block kind, rows of a "TOWARY" block fill a symbol-to-name map, and other content rows are kept
 * as document lines. A second loop then filters those lines by kind and builds the table rows;
 * podziel splits every line.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Import pozycji dokumentu z pliku EDI++ (.epp, InsERT Subiekt GT): sekcje [NAGLOWEK] i [ZAWARTOSC], pola
    /// rozdzielone przecinkami, teksty w cudzysłowach, kodowanie Windows-1250. Pozycje dokumentu biorą nazwy towarów
    /// z sekcji "TOWARY".
    /// </summary>
    public class importEpp
    {
        /// <summary>
        /// Stays empty until otworz picks a file; until then pozycje returns only the columns.
        /// </summary>
        protected string plik = "";

        public void otworz()
        {
            OpenFileDialog importOferty = new OpenFileDialog();
            importOferty.Filter = "Pliki EPP|*.epp|Wszystkie pliki|*.*";
            importOferty.Multiselect = false;
            importOferty.ShowDialog();
            plik = importOferty.FileName;
        }

        /// <summary>
        /// Pozycje dokumentu (Typ, Symbol, Nazwa, Ilosc, CenaNetto, StawkaVAT) wybranych rodzajów: towary (typ 1), usługi (2),
        /// opakowania (4), komplety (8) i usługi jednorazowe (pozycje bez kodu towaru, symbol "Usługa jednorazowa").
        /// </summary>
        public DataTable pozycje(bool towary, bool uslugi, bool opakowania, bool komplety, bool uslugiJednorazowe)
        {
            DataTable info = new DataTable();
            info.Columns.Add("Typ");
            info.Columns.Add("Symbol");
            info.Columns.Add("Nazwa");
            info.Columns.Add("Ilosc");
            info.Columns.Add("CenaNetto");
            info.Columns.Add("StawkaVAT");
            if (plik == "") { return info; }

            Dictionary<string, string> nazwy = new Dictionary<string, string>();
            List<string[]> pozycjeDokumentu = new List<string[]>();
            string sekcja = "";
            string naglowek = "";
            foreach (string line in File.ReadAllLines(plik, Encoding.GetEncoding("Windows-1250")))
            {
                if (line.Trim() == "") { continue; }
                if (line.StartsWith("[")) { sekcja = line.Trim().ToUpper(); continue; }
                string[] pola = podziel(line);
                // Each header row overwrites the block kind, so the last one before [ZAWARTOSC]
                // decides how that block's rows are read.
                if (sekcja == "[NAGLOWEK]") { naglowek = pola[0].ToUpper(); }
                else if (sekcja == "[ZAWARTOSC]" && naglowek == "TOWARY") { nazwy[pola[1]] = pola[4]; }
                else if (sekcja == "[ZAWARTOSC]" && naglowek != "" && pola.Length > 15) { pozycjeDokumentu.Add(pola); }
            }

            // Rows are built only after the whole file is read, so names resolve even when the
            // TOWARY block comes after the document.
            foreach (string[] pola in pozycjeDokumentu)
            {
                // Code 1 and any unlisted code become T.
                string typ = pola[1] == "2" ? "U" : pola[1] == "4" ? "O" : pola[1] == "8" ? "K" : "T";
                bool jednorazowa = pola[2] == "";
                // A line without a product code is filtered only by uslugiJednorazowe, whatever
                // its type code.
                if (jednorazowa ? !uslugiJednorazowe : (typ == "T" && !towary) || (typ == "U" && !uslugi) || (typ == "O" && !opakowania) || (typ == "K" && !komplety)) { continue; }
                string symbol = jednorazowa ? "Usługa jednorazowa" : pola[2];
                string nazwa = jednorazowa ? pola.ElementAtOrDefault(21) ?? "" : nazwy.ContainsKey(pola[2]) ? nazwy[pola[2]] : pola[2];
                // Fields 10, 13 and 15 fill Ilosc, CenaNetto and StawkaVAT. The rate keeps only
                // its part before the dot, so "23.0000" gives "23".
                info.Rows.Add(typ, symbol, nazwa, pola[10], pola[13], pola[15].Split('.')[0]);
            }
            return info;
        }

        /// <summary>Dzieli wiersz EDI++ po przecinkach spoza cudzysłowów i zdejmuje cudzysłowy.</summary>
        private static string[] podziel(string linia)
        {
            List<string> pola = new List<string>();
            StringBuilder pole = new StringBuilder();
            bool wCudzyslowie = false;
            foreach (char znak in linia)
            {
                // Quotes are dropped and only switch the state, so a doubled quote inside text
                // vanishes: "a""b" gives ab.
                if (znak == '"') { wCudzyslowie = !wCudzyslowie; }
                else if (znak == ',' && !wCudzyslowie) { pola.Add(pole.ToString()); pole.Clear(); }
                else { pole.Append(znak); }
            }
            // The last field is added after the loop, so "a,b," yields three fields and an empty
            // line yields one.
            pola.Add(pole.ToString());
            return pola.ToArray();
        }
    }
}
