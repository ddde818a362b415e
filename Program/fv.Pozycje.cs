/*
 * Manages the item grid of a document form: it adds rows to dgvTowary, recomputes line values and
 * document totals, and builds import tables from XML or semicolon-separated CSV files that the
 * user picks. Every import starts from the same six string columns made by tabelaImportu, asks for
 * a file through wybierzPlik, and returns an empty table when no file is chosen. The CSV import
 * splits lines with podzielAPxml. podsumowanie reads each row's after-discount prices and VAT
 * factor, writes the row values and fills the three total labels. dodajTowarRowsAdd runs it after
 * each added row unless wczytuje is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Program
{
    public partial class fv : Form
    {
        public string polacz = Properties.Settings.Default.connectString;
        public string dok_id = "0";
        public string dok_rodzaj = "1";
        public string typMnemonik = "";
        public string zl_id = "";
        public string zl_numer = "";
        public string NumerKSeF = "";
        /// <summary>
        /// While this is true, added rows do not trigger podsumowanie, so the totals stay stale
        /// until podsumowanie runs again.
        /// </summary>
        public bool wczytuje = false;

        public fv()
        {
            InitializeComponent();
        }

        /// <summary>Dodaje wiersz pozycji dokumentu (26 wartości w kolejności kolumn dgvTowary) i przelicza sumy.</summary>
        private void dodajTowarRowsAdd(string lp, string dokp_id, string dokp_dokId, string tw_id, string typ, string tw_EAN, string tw_Symbol, string tw_Nazwa, string dokp_ilosc, string dokp_cenaNetto, string dokp_vat, string vat_symbol, string dokp_cenaBrutto, string dokp_rabat, string dokp_cenaNettoPo, string dokp_cenaBruttoPo, string dokp_material, string dokp_opisNasz, string dokp_mechanik, string dokp_opisUkryty, string dokp_materialDlaZlpId, string dokp_idOjca, string dokp_kosztNetto, string vat_id, string dokp_cenaUzycieBrutto, string dokp_pkt)
        {
            // The arguments are positional, so their order must match the column order of
            // dgvTowary.
            dgvTowary.Rows.Add(lp, dokp_id, dokp_dokId, tw_id, typ, tw_EAN, tw_Symbol, tw_Nazwa, dokp_ilosc, dokp_cenaNetto, dokp_vat, vat_symbol, dokp_cenaBrutto, dokp_rabat, dokp_cenaNettoPo, dokp_cenaBruttoPo, dokp_material, dokp_opisNasz, dokp_mechanik, dokp_opisUkryty, dokp_materialDlaZlpId, dokp_idOjca, dokp_kosztNetto, vat_id, dokp_cenaUzycieBrutto, dokp_pkt);
            if (!wczytuje)
            {
                podsumowanie();
            }
        }

        /// <summary>Wartości pozycji i sumy dokumentu: netto = ilość × cena netto po rabacie, brutto od netto × przelicznik VAT (licz od netto) albo ilość × cena brutto po rabacie.</summary>
        private void podsumowanie()
        {
            decimal sumaNetto = 0;
            decimal sumaBrutto = 0;
            foreach (DataGridViewRow row in dgvTowary.Rows)
            {
                // Each grid row must have non-null values in the quantity, price and VAT cells,
                // because every value is read through ToString.
                decimal ilosc = Convert.ToDecimal(row.Cells["dokp_ilosc"].Value.ToString());
                // Line values are rounded to 2 places with midpoint away from zero. For example, 3
                // × 10.005 = 30.015 becomes 30.02.
                decimal netto = Math.Round(ilosc * Convert.ToDecimal(row.Cells["dokp_cenaNettoPo"].Value.ToString()), 2, MidpointRounding.AwayFromZero);
                decimal brutto = Math.Round(ilosc * Convert.ToDecimal(row.Cells["dokp_cenaBruttoPo"].Value.ToString()), 2, MidpointRounding.AwayFromZero);
                if (chLiczOdNetto.Checked)
                {
                    // Here dokp_vat works as a multiplier rather than a percentage. With netto
                    // 30.02 and dokp_vat 1.23, the product 36.9246 gives brutto 36.92, replacing
                    // the value from the gross price.
                    brutto = Math.Round(netto * Convert.ToDecimal(row.Cells["dokp_vat"].Value.ToString()), 2, MidpointRounding.AwayFromZero);
                }
                row.Cells["dokp_wartoscNetto"].Value = netto.ToString("n2");
                row.Cells["dokp_wartoscBrutto"].Value = brutto.ToString("n2");
                sumaNetto += netto;
                sumaBrutto += brutto;
            }
            lbWartoscNetto.Text = sumaNetto.ToString("n2");
            // VAT is not summed line by line. It is the gap between the rounded gross and net
            // totals, so rounding differences fall into it.
            lbWartoscVat.Text = (sumaBrutto - sumaNetto).ToString("n2");
            lbWartoscBrutto.Text = sumaBrutto.ToString("n2");
        }

        /// <summary>Dzieli wiersz na pola po separatorze, pomijając separatory w cudzysłowie; cudzysłowy zostają w polach.</summary>
        private string[] podzielAPxml(string linia, char separator, char cudzyslow)
        {
            List<string> pola = new List<string>();
            StringBuilder pole = new StringBuilder();
            bool wCudzyslowie = false;
            // The quote character is appended to the field, since only an unquoted separator takes
            // the first branch. For example, a;"b;c";d splits into a, "b;c" and d.
            foreach (char znak in linia)
            {
                if (znak == cudzyslow)
                {
                    wCudzyslowie = !wCudzyslowie;
                }
                if (znak == separator && !wCudzyslowie)
                {
                    pola.Add(pole.ToString());
                    pole.Clear();
                }
                else
                {
                    pole.Append(znak);
                }
            }
            // The last field is added after the loop, so an empty line gives one empty field and a
            // trailing separator gives an empty last field.
            pola.Add(pole.ToString());
            return pola.ToArray();
        }

        private static DataTable tabelaImportu()
        {
            // Columns added without a type hold strings, so importers store raw text and leave
            // parsing to their callers.
            DataTable info = new DataTable();
            info.Columns.Add("Typ");
            info.Columns.Add("Symbol");
            info.Columns.Add("Nazwa");
            info.Columns.Add("Ilosc");
            info.Columns.Add("CenaNetto");
            info.Columns.Add("StawkaVAT");
            return info;
        }

        private static string wybierzPlik(string filtr)
        {
            OpenFileDialog importOferty = new OpenFileDialog();
            importOferty.Filter = filtr;
            importOferty.Multiselect = false;
            importOferty.ShowDialog();
            // FileName stays empty when the dialog is cancelled, and callers treat "" as no file.
            return importOferty.FileName;
        }

        /// <summary>Pozycje z pliku XML: elementy pozycja/poz z polami indeks (symbol), nazwa, ilosc, cena netto, vat.</summary>
        private static DataTable pozycjeXml(string plik)
        {
            DataTable info = tabelaImportu();
            if (plik == "") { return info; }
            // Matching uses the lowercased local name at any depth, so namespaces and letter case
            // do not matter.
            foreach (XElement poz in XDocument.Load(plik).Descendants().Where(x => x.Name.LocalName.ToLower() == "pozycja" || x.Name.LocalName.ToLower() == "poz"))
            {
                // Among the child elements whose name is in the list, the first one in document
                // order wins, regardless of the order of names in the list. A missing field gives
                // "".
                Func<string[], string> pole = nazwy => poz.Elements().Where(x => nazwy.Contains(x.Name.LocalName.ToLower())).Select(x => x.Value.Trim()).FirstOrDefault() ?? "";
                // An empty or missing typ defaults to "T", and "%" is removed from the VAT value,
                // so 23% is stored as 23.
                info.Rows.Add(pole(new[] { "typ" }) == "" ? "T" : pole(new[] { "typ" }), pole(new[] { "indeks", "symbol", "kod" }), pole(new[] { "nazwa" }), pole(new[] { "ilosc" }), pole(new[] { "cenanetto", "cena_netto", "cena" }), pole(new[] { "vat", "stawkavat", "stawka_vat" }).Replace("%", ""));
            }
            return info;
        }

        private DataTable importInterTeamXml_v2()
        {
            return pozycjeXml(wybierzPlik("Pliki XML|*.xml|Wszystkie pliki|*.*"));
        }

        private DataTable importAutos_XML()
        {
            return pozycjeXml(wybierzPlik("Pliki XML|*.xml|Wszystkie pliki|*.*"));
        }

        /// <summary>Eksport koszyka/dokumentu z e-Katalogu Inter Cars: CSV ze średnikami i wierszem nagłówka (Indeks, Nazwa, Ilość, Cena netto, VAT).</summary>
        private DataTable importInterCars_e_Catalog_CSV()
        {
            DataTable info = tabelaImportu();
            string plik = wybierzPlik("Pliki CSV|*.csv|Wszystkie pliki|*.*");
            if (plik == "") { return info; }
            string[] lines = File.ReadAllLines(plik);
            string[] naglowek = podzielAPxml(lines[0], ';', '"').Select(x => x.Replace("\"", "").Trim().ToLower()).ToArray();
            // A column is the first header cell that starts with any of the candidates. When
            // nothing matches it returns -1, and ElementAtOrDefault then gives null, which becomes
            // "".
            Func<string[], int> kolumna = nazwy => Array.FindIndex(naglowek, x => nazwy.Any(n => x.StartsWith(n)));
            int kSymbol = kolumna(new[] { "indeks", "symbol", "kod" }), kNazwa = kolumna(new[] { "nazwa" }), kIlosc = kolumna(new[] { "ilość", "ilosc" }), kCena = kolumna(new[] { "cena netto", "netto" }), kVat = kolumna(new[] { "vat", "stawka" });
            // The header line is skipped and blank lines are ignored. Every imported row gets type
            // "T".
            foreach (string line in lines.Skip(1).Where(x => x.Trim() != ""))
            {
                string[] cells = podzielAPxml(line, ';', '"').Select(x => x.Replace("\"", "").Trim()).ToArray();
                info.Rows.Add("T", cells.ElementAtOrDefault(kSymbol) ?? "", cells.ElementAtOrDefault(kNazwa) ?? "", cells.ElementAtOrDefault(kIlosc) ?? "", cells.ElementAtOrDefault(kCena) ?? "", (cells.ElementAtOrDefault(kVat) ?? "").Replace("%", ""));
            }
            return info;
        }
    }
}
