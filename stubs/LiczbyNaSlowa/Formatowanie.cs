// Stand-in for the LiczbyNaSlowa library: whole numbers in Polish words and the matching form of the currency name.
using System;
using System.Collections.Generic;

namespace LiczbyNaSlowa
{
    public static class Formatowanie
    {
        private static readonly string[] jednosci = { "", "jeden", "dwa", "trzy", "cztery", "pięć", "sześć", "siedem", "osiem", "dziewięć" };
        private static readonly string[] nascie = { "dziesięć", "jedenaście", "dwanaście", "trzynaście", "czternaście", "piętnaście", "szesnaście", "siedemnaście", "osiemnaście", "dziewiętnaście" };
        private static readonly string[] dziesiatki = { "", "", "dwadzieścia", "trzydzieści", "czterdzieści", "pięćdziesiąt", "sześćdziesiąt", "siedemdziesiąt", "osiemdziesiąt", "dziewięćdziesiąt" };
        private static readonly string[] setki = { "", "sto", "dwieście", "trzysta", "czterysta", "pięćset", "sześćset", "siedemset", "osiemset", "dziewięćset" };
        // Forms for 1, for 2-4 and for 5+ of each power of a thousand.
        private static readonly string[,] rzedy = {
            { "", "", "" },
            { "tysiąc", "tysiące", "tysięcy" },
            { "milion", "miliony", "milionów" },
            { "miliard", "miliardy", "miliardów" } };

        /// <summary>The number in Polish words, e.g. 1234 gives "jeden tysiąc dwieście trzydzieści cztery".</summary>
        public static string LiczbaSlownie(int liczba)
        {
            if (liczba == 0) return "zero";
            long n = liczba;
            string znak = "";
            if (n < 0) { znak = "minus "; n = -n; }

            List<string> slowa = new List<string>();
            int rzad = 0;
            while (n > 0)
            {
                int trojka = (int)(n % 1000);
                if (trojka > 0)
                {
                    List<string> czesc = new List<string>();
                    czesc.Add(Trojka(trojka));
                    if (rzad > 0) czesc.Add(rzedy[rzad, Forma(trojka)]);
                    slowa.Insert(0, string.Join(" ", czesc).Trim());
                }
                n /= 1000;
                rzad++;
            }
            return znak + string.Join(" ", slowa);
        }

        /// <summary>
        /// The currency name in the form that goes with the number: "PLN" gives złoty/złote/złotych, ".PLN" (the
        /// hundredths of PLN) gives grosz/grosze/groszy.
        /// </summary>
        public static string WalutaSlownie(int liczba, string waluta)
        {
            int forma = Forma(Math.Abs((long)liczba));
            if (waluta == ".PLN")
            {
                return new[] { "grosz", "grosze", "groszy" }[forma];
            }
            return new[] { "złoty", "złote", "złotych" }[forma];
        }

        private static string Trojka(int n)
        {
            List<string> s = new List<string>();
            s.Add(setki[n / 100]);
            int reszta = n % 100;
            if (reszta >= 10 && reszta < 20)
            {
                s.Add(nascie[reszta - 10]);
            }
            else
            {
                s.Add(dziesiatki[reszta / 10]);
                s.Add(jednosci[reszta % 10]);
            }
            return string.Join(" ", s.FindAll(x => x != ""));
        }

        // 0: exactly one; 1: ends in 2-4 (but not 12-14); 2: every other number.
        private static int Forma(long n)
        {
            if (n == 1) return 0;
            long d = n % 10, s = n % 100;
            if (d >= 2 && d <= 4 && (s < 12 || s > 14)) return 1;
            return 2;
        }
    }
}
