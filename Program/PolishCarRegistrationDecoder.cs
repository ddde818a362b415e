using System;
using System.Text;

namespace dowody
{
    /// <summary>
    /// Kod 2D (Aztec) dowodu rejestracyjnego pojazdu: tekst Base64, w którym 4 pierwsze bajty to długość
    /// danych po rozpakowaniu (little-endian), a reszta to dane spakowane algorytmem NRV2E (biblioteka UCL).
    /// Po rozpakowaniu jest to tekst UTF-16LE z polami rozdzielonymi znakiem '|'
    /// (16 posiadacz, 21 kod pocztowy, 22 miejscowość, 23 gmina, 24 ulica, 25 nr domu, 26 nr lokalu).
    /// Zły kod (ucięty, z obcym znakiem) kończy się wyjątkiem, po którym klientAdd próbuje krótszego tekstu.
    /// </summary>
    public class PolishCarRegistrationDecoder
    {
        public string decode(string kod)
        {
            byte[] dane = Convert.FromBase64String(kod.Trim());
            if (dane.Length < 5)
            {
                throw new FormatException("Za krótki kod dowodu rejestracyjnego");
            }
            int dlugosc = BitConverter.ToInt32(dane, 0);
            if (dlugosc <= 0 || dlugosc > 1000000)
            {
                throw new FormatException("Zła długość danych dowodu rejestracyjnego");
            }
            byte[] wynik = rozpakujNrv2e(dane, 4, dlugosc);
            return Encoding.Unicode.GetString(wynik);
        }

        private byte[] zrodlo;
        private int pozycja;
        private uint bity;

        private int bit()
        {
            if ((bity & 0x7f) == 0)
            {
                bity = (uint)zrodlo[pozycja++] * 2 + 1;
            }
            else
            {
                bity *= 2;
            }
            return (int)((bity >> 8) & 1);
        }

        /// <summary>
        /// Rozpakowanie NRV2E (wariant 8-bitowy): bit 1 = bajt przepisany wprost, bit 0 = powtórzenie
        /// wcześniejszych danych z odległości i długości zapisanych kodami Eliasa-gamma; odległość 0xffffffff kończy dane.
        /// </summary>
        private byte[] rozpakujNrv2e(byte[] dane, int poczatek, int dlugosc)
        {
            zrodlo = dane;
            pozycja = poczatek;
            bity = 0;
            byte[] wynik = new byte[dlugosc];
            int ile = 0;
            uint ostatniaOdleglosc = 1;

            for (;;)
            {
                while (bit() == 1)
                {
                    wynik[ile++] = zrodlo[pozycja++];
                }

                uint odleglosc = 1;
                for (;;)
                {
                    odleglosc = odleglosc * 2 + (uint)bit();
                    if (bit() == 1) break;
                    odleglosc = (odleglosc - 1) * 2 + (uint)bit();
                }

                uint dl;
                if (odleglosc == 2)
                {
                    odleglosc = ostatniaOdleglosc;
                    dl = (uint)bit();
                }
                else
                {
                    odleglosc = (odleglosc - 3) * 256 + zrodlo[pozycja++];
                    if (odleglosc == 0xffffffff)
                    {
                        break;
                    }
                    dl = (odleglosc ^ 0xffffffff) & 1;
                    odleglosc >>= 1;
                    ostatniaOdleglosc = ++odleglosc;
                }

                if (dl != 0)
                {
                    dl = 1 + (uint)bit();
                }
                else if (bit() == 1)
                {
                    dl = 3 + (uint)bit();
                }
                else
                {
                    dl++;
                    do
                    {
                        dl = dl * 2 + (uint)bit();
                    } while (bit() == 0);
                    dl += 3;
                }
                if (odleglosc > 0x500) dl++;

                if (odleglosc > ile)
                {
                    throw new FormatException("Błędne dane dowodu rejestracyjnego");
                }
                int skad = ile - (int)odleglosc;
                for (uint i = 0; i <= dl; i++)
                {
                    wynik[ile++] = wynik[skad++];
                }
            }

            if (ile != dlugosc)
            {
                throw new FormatException("Błędna długość danych dowodu rejestracyjnego");
            }
            return wynik;
        }
    }
}
