// Stand-in for the Posnet Thermal fiscal printer library and the printer (a device): every command that reaches the
// "printer" is appended as one line to the file named by the environment variable POSNET_PLIK
// (default: posnet_paragony.txt in the temp folder), so a receipt can be read back line by line.
using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;

namespace pl.certech.PosnetThermalLibrary
{
    public class PosnetThermal
    {
        public enum KodowanieZnakow { Mazovia, CP1250, win1250 }

        public enum TrybDzialania { Fiskalny, Normalny }

        // State reported by the printer (DLE and ENQ answers of the Thermal protocol).
        public bool locCzyPortOtwarty = false;
        public bool dle_OnLine = false;
        public bool dle_BrakPapieru = false;
        public bool dle_BladMechanizmuSterownika = false;
        public bool enq_RozkazPoprawny = true;
        public string bladRozkazu = "";
        public bool _transakcjaOk = false;

        private readonly KodowanieZnakow kodowanie;
        private string port = "";
        private bool paragonOtwarty = false;
        private int iloscPozycji = 0;
        private double suma = 0;

        public PosnetThermal(KodowanieZnakow kodowanie, bool obslugaBledow)
        {
            this.kodowanie = kodowanie;
        }

        /// <summary>The file the stand-in printer writes to.</summary>
        public static string PlikDrukarki
        {
            get
            {
                string plik = Environment.GetEnvironmentVariable("POSNET_PLIK");
                if (string.IsNullOrEmpty(plik)) plik = Path.Combine(Path.GetTempPath(), "posnet_paragony.txt");
                return plik;
            }
        }

        private void zapisz(string linia)
        {
            File.AppendAllText(PlikDrukarki, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + port + "\t" + linia + Environment.NewLine, new UTF8Encoding(false));
        }

        private static string kwota(double d)
        {
            return d.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// No serial port is opened here. The port name is kept only for the file lines, and the
        /// online, paper and mechanism flags are set to a ready printer instead of being read from
        /// the device over the serial link.
        /// </summary>
        public void podlaczDoPortu(string port, int predkosc, Parity parzystosc, int bityDanych, StopBits bityStopu)
        {
            this.port = port;
            locCzyPortOtwarty = true;
            dle_OnLine = true;
            dle_BrakPapieru = false;
            dle_BladMechanizmuSterownika = false;
            zapisz("PORT " + predkosc + " " + parzystosc + " " + bityDanych + " " + bityStopu + " kodowanie " + kodowanie);
        }

        public void ustawObslugeBledowInnova()
        {
            zapisz("OBSLUGA BLEDOW Innova");
        }

        public void ustawObslugeBledow2()
        {
            zapisz("OBSLUGA BLEDOW 2");
        }

        public void OtworzSzuflade()
        {
            zapisz("SZUFLADA");
        }

        public void ustawNipOdbiorcy(string nip)
        {
            zapisz("NIP NABYWCY\t" + nip);
        }

        public void rozpocznijParagon(TrybDzialania tryb, int iloscLinii, string naglowek)
        {
            paragonOtwarty = true;
            _transakcjaOk = false;
            iloscPozycji = 0;
            suma = 0;
            enq_RozkazPoprawny = true;
            bladRozkazu = "";
            zapisz("PARAGON START\t" + tryb + "\tlinii: " + iloscLinii + "\t" + naglowek);
        }

        public void sprzedajTowar(int lp, string nazwa, string jm, double ilosc, string stawka, double cena, double rabat)
        {
            if (!sprawdzPozycje(nazwa, stawka)) return;
            double wartosc = Math.Round(ilosc * cena * (100 - rabat) / 100, 2);
            suma += wartosc;
            iloscPozycji++;
            zapisz("POZYCJA\t" + lp + "\t" + nazwa + "\t" + jm + "\t" + ilosc.ToString(CultureInfo.InvariantCulture) + "\t" + stawka + "\t" + kwota(cena) + "\trabat " + rabat.ToString(CultureInfo.InvariantCulture) + "\t" + kwota(wartosc));
        }

        public void sprzedajTowarBezRabatu(int lp, string nazwa, double ilosc, string stawka, double cena)
        {
            if (!sprawdzPozycje(nazwa, stawka)) return;
            double wartosc = Math.Round(ilosc * cena, 2);
            suma += wartosc;
            iloscPozycji++;
            zapisz("POZYCJA\t" + lp + "\t" + nazwa + "\t" + ilosc.ToString(CultureInfo.InvariantCulture) + "\t" + stawka + "\t" + kwota(cena) + "\t" + kwota(wartosc));
        }

        // The printer refuses a line outside an open receipt, without a name, or with a tax letter other than A-G.
        private bool sprawdzPozycje(string nazwa, string stawka)
        {
            enq_RozkazPoprawny = true;
            bladRozkazu = "";
            if (!paragonOtwarty) bladRozkazu = "Brak otwartego paragonu";
            else if (string.IsNullOrEmpty(nazwa)) bladRozkazu = "Brak nazwy towaru";
            else if (stawka == null || stawka.Length != 1 || stawka[0] < 'A' || stawka[0] > 'G') bladRozkazu = "Nieprawidłowa stawka PTU: " + stawka;
            if (bladRozkazu != "")
            {
                enq_RozkazPoprawny = false;
                zapisz("BLAD\t" + bladRozkazu + "\t" + nazwa);
                return false;
            }
            return true;
        }

        public void zakonczParagon(string kasjer, string naglowek)
        {
            zakoncz("kasjer " + kasjer + "\t" + naglowek);
        }

        /// <summary>
        /// The payment, discount and payment-form amounts are ignored and never reach the file,
        /// while the library passes them to the printer with the end-of-receipt command.
        /// </summary>
        public void zakonczParagon(double wplata, double rabat, string kasjer, double gotowka, double karta, double czek, double bon, string naglowek, string dodatkowe)
        {
            zakoncz("kasjer " + kasjer + "\t" + naglowek + (string.IsNullOrEmpty(dodatkowe) ? "" : "\t" + dodatkowe));
        }

        private void zakoncz(string opis)
        {
            if (paragonOtwarty && iloscPozycji > 0)
            {
                _transakcjaOk = true;
                zapisz("PARAGON KONIEC\tsuma " + kwota(suma) + "\t" + opis);
            }
            else
            {
                _transakcjaOk = false;
                zapisz("PARAGON BLAD ZAKONCZENIA\t" + opis);
            }
            paragonOtwarty = false;
        }

        public void anulujParagon()
        {
            paragonOtwarty = false;
            _transakcjaOk = false;
            zapisz("PARAGON ANULOWANY");
        }

        public void zamknijPort()
        {
            locCzyPortOtwarty = false;
            zapisz("PORT ZAMKNIETY");
        }
    }
}
