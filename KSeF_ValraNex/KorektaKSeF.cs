using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace KSeF_ValraNex
{
    /// <summary>
    /// The lines of a correcting FA(3) invoice (KOR) as differences: each line after the correction less the same
    /// line before it (the line marked StanPrzed=1, paired by UU_ID, else in the order they stand). A line with no
    /// counterpart stands for itself, one before the correction with its sign turned.
    /// </summary>
    static class KorektaKSeF
    {
        public static DataTable Przetworz(XElement fa, XNamespace ns, out string kontrolaKorekty)
        {
            DataTable dt = new DataTable();
            foreach (string kolumna in new[] { "Symbol", "Nazwa", "PKWiU", "EAN", "JM", "Ilosc", "StawkaVAT", "CenaNetto", "CenaBrutto", "WartoscNetto", "WartoscBrutto", "KwotaVAT", "GTU" })
            {
                dt.Columns.Add(kolumna);
            }

            List<XElement> przed = fa.Elements(ns + "FaWiersz").Where(w => (string)w.Element(ns + "StanPrzed") == "1").ToList();
            List<XElement> po = fa.Elements(ns + "FaWiersz").Where(w => (string)w.Element(ns + "StanPrzed") != "1").ToList();

            decimal sumaBrutto = 0;
            foreach (XElement wiersz in po)
            {
                XElement para = przed.FirstOrDefault(w => (string)w.Element(ns + "UU_ID") != null && (string)w.Element(ns + "UU_ID") == (string)wiersz.Element(ns + "UU_ID"))
                    ?? przed.FirstOrDefault(w => (string)w.Element(ns + "UU_ID") == null);
                if (para != null) przed.Remove(para);
                sumaBrutto += DodajRoznice(dt, ns, wiersz, para);
            }
            foreach (XElement wiersz in przed)
            {
                sumaBrutto += DodajRoznice(dt, ns, null, wiersz);
            }

            kontrolaKorekty = null;
            decimal? p15 = Parse((string)fa.Element(ns + "P_15"));
            if (p15 is decimal razem && Math.Abs(razem - sumaBrutto) > 0.01m)
            {
                kontrolaKorekty = "Suma wartości brutto pozycji korekty (" + sumaBrutto.ToString("0.00") + ") różni się od kwoty korekty P_15 (" + razem.ToString("0.00") + ").";
            }
            return dt;
        }

        /// <summary>Adds the row "after less before" and returns its gross value; nothing is added when nothing changed.</summary>
        private static decimal DodajRoznice(DataTable dt, XNamespace ns, XElement po, XElement przed)
        {
            XElement opis = po ?? przed;
            decimal? Wartosc(XElement w, string element) => w == null ? 0 : Parse((string)w.Element(ns + element));
            decimal Roznica(string element) => (Wartosc(po, element) ?? 0) - (Wartosc(przed, element) ?? 0);

            decimal stawka = Parse((string)opis.Element(ns + "P_12")) ?? 0;
            decimal ilosc = Roznica("P_8B");
            decimal netto = Roznica("P_11");
            decimal brutto = Roznica("P_11A");
            if (opis.Element(ns + "P_11") == null) netto = Math.Round(brutto * 100 / (100 + stawka), 2, MidpointRounding.AwayFromZero);
            if (opis.Element(ns + "P_11A") == null) brutto = Math.Round(netto * (100 + stawka) / 100, 2, MidpointRounding.AwayFromZero);
            if (ilosc == 0 && netto == 0 && brutto == 0) return 0;

            DataRow r = dt.NewRow();
            r["Symbol"] = (string)opis.Element(ns + "Indeks") ?? "";
            r["Nazwa"] = (string)opis.Element(ns + "P_7") ?? "";
            r["PKWiU"] = (string)opis.Element(ns + "PKWiU") ?? "";
            r["EAN"] = (string)opis.Element(ns + "GTIN") ?? "";
            r["JM"] = (string)opis.Element(ns + "P_8A") ?? "";
            r["StawkaVAT"] = (string)opis.Element(ns + "P_12") ?? "";
            r["GTU"] = (string)opis.Element(ns + "GTU") ?? "";
            if (ilosc != 0)
            {
                // A change of quantity: the difference in pieces at the price of the line.
                r["Ilosc"] = Tekst(ilosc);
                r["CenaNetto"] = Tekst(Wartosc(opis, "P_9A"));
                r["CenaBrutto"] = Tekst(Wartosc(opis, "P_9B"));
            }
            else
            {
                // A change of price or value: one piece worth the difference.
                r["Ilosc"] = "1";
                r["CenaNetto"] = Tekst(netto);
                r["CenaBrutto"] = Tekst(brutto);
            }
            r["WartoscNetto"] = Tekst(netto);
            r["WartoscBrutto"] = Tekst(brutto);
            r["KwotaVAT"] = Tekst(brutto - netto);
            dt.Rows.Add(r);
            return brutto;
        }

        private static string Tekst(decimal? liczba) => liczba?.ToString(CultureInfo.InvariantCulture) ?? "";

        /// <summary>A number of an FA(3) file ("12.50", also "12,50" or with spaces); null when it is none.</summary>
        public static decimal? Parse(string tekst)
        {
            if (string.IsNullOrWhiteSpace(tekst)) return null;
            string liczba = tekst.Replace(" ", "").Replace("\u00A0", "").Replace(",", ".");
            return decimal.TryParse(liczba, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal wynik) ? wynik : (decimal?)null;
        }
    }
}
