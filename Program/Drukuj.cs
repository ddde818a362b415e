/*
 * Holds the state of a print form together with helpers that build payment-shop links from
 * settings and payment data, check whether the internet is reachable, check a permission list and
 * synthesize a left mouse click. Both link builders read the shop id and CRC from application
 * settings. Each returns either a query-string URL without a scheme or a fixed Polish error
 * message, so callers can only tell success from failure by the returned text. The many
 * StringBuilder and string fields are per-instance buffers and settings-derived strings shared
 * across the form; the helpers below use none of them.
 */
using System;
using System.Data;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace Program
{
    public partial class Drukuj : Form
    {
        public bool ftp = false;
        private DataTable czasPracy;
        private int kopii;
        private DataTable tabeleWlasneDt;
        /// <summary>
        /// Win32 mouse_event flag bits; passing LEFTDOWN and LEFTUP together in one call produces a
        /// press followed by a release.
        /// </summary>
        private const int MOUSEEVENTF_LEFTDOWN = 0x0002;
        private const int MOUSEEVENTF_LEFTUP = 0x0004;
        private const int MOUSEEVENTF_RIGHTDOWN = 0x0008;
        private const int MOUSEEVENTF_RIGHTUP = 0x0010;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btPodglad;
        private System.Windows.Forms.Button btDrukuj;
        private PrzegladarkaHtml webBrowser1;
        private ListaWzorcow cbWzorceWydrukow;
        private System.Windows.Forms.Button btEdytujWzorzec;
        private System.Windows.Forms.DataGridView dgvPozycje;
        private System.Windows.Forms.RichTextBox richTowaryPozycje;
        private System.Windows.Forms.RichTextBox richTowaryNaglowek;
        private System.Windows.Forms.RichTextBox rNaglowekSerZlecWczytajNEXO;
        private System.Windows.Forms.RichTextBox rNaglowekRezerwacjaWczytajNEXO;
        private System.Windows.Forms.Button btEmail;
        private System.Windows.Forms.RichTextBox rHistoriaNaprawGTPlus;
        private System.Windows.Forms.RichTextBox rHistoriaNaprawNEXO;
        private System.Windows.Forms.RichTextBox rHistoriaNaprawGT;
        private System.Windows.Forms.Button btUstawienia;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btDoPdf;
        private System.Windows.Forms.RichTextBox rHistoriaNaprawValraNex;
        private System.Windows.Forms.RichTextBox richTowaryVatPozycje;
        private System.Windows.Forms.RichTextBox richTowaryVatNaglowek;
        private System.Windows.Forms.DataGridView dgvVat;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.RichTextBox richStopka;
        private System.Windows.Forms.PrintDialog printDialog1;
        public System.Windows.Forms.DataGridView dgvNaglowek;
        private System.Windows.Forms.RichTextBox richTowaryNaglowekBezRabatu;
        private System.Windows.Forms.RichTextBox richTowaryPozycjeBezRabatu;
        private System.Windows.Forms.LinkLabel liFiskalizuj;
        private System.Windows.Forms.CheckBox chFiskalizuj;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.NumericUpDown nrWzorceKopii;
        private System.Windows.Forms.CheckBox chDrukarkaDomyslna;
        private System.Windows.Forms.RichTextBox rNaglowekRozliczenie;
        private System.Windows.Forms.RichTextBox richTabelaNaglowekOponyStandard;
        private System.Windows.Forms.RichTextBox richTabelaPozycjeOponyStandard;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem operacjeDodatkoweToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ustawWybranyWzorzecJakoDomyslnyDlaUzytkownikaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ustawZworzecDomyślnyDlaWydrukuToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.RichTextBox richTowaryPozycjeBezSymbolu;
        private System.Windows.Forms.RichTextBox richTowaryNaglowekBezSymbolu;
        private System.Windows.Forms.TabPage tabPage7;
        public System.Windows.Forms.DataGridView dgvDodatkowa1;
        private System.Windows.Forms.DataGridView dgvMaterialy;
        private System.Windows.Forms.CheckBox chNrSeryjny;
        private System.Windows.Forms.Button btZamknij;
        private System.Windows.Forms.Button btPotwierdz;
        public System.Windows.Forms.Button btPublikacja;
        public System.Windows.Forms.DataGridView dgvDodatkowa2;
        public System.Windows.Forms.DataGridView dgvDodatkowa3;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Button btCsv;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Button btDoPlikow;
        private System.Windows.Forms.ToolStripStatusLabel laFiskalna;
        private System.Windows.Forms.CheckBox chZapisujWzorzec;
        private System.Windows.Forms.Button btScreen;
        private System.Windows.Forms.ToolStripMenuItem ustawieniaEmailPDFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem trybDomyślnyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem trybUproszczonyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem microsoftOfficeOutlookToolStripMenuItem;
        private string connectWydruk = "";
        /// <summary>
        /// Read from application settings once, when the form instance is created, so a later
        /// change to the setting does not reach a form that is already open.
        /// </summary>
        private string polacz = global::Program.Properties.Settings.Default.connectString;
        public string rodzajWydruku = "";
        public string wzorzecLewa = "";
        public string nadTabela = "";
        public string id = "";
        /// <summary>
        /// Each table variant has its own builder, and every form instance starts with all of them
        /// empty.
        /// </summary>
        System.Text.StringBuilder tabelaTowaryHTML = new System.Text.StringBuilder();
        System.Text.StringBuilder tabelaTowaryHTMLBezSymbolu = new System.Text.StringBuilder();
        System.Text.StringBuilder tabelaTowaryHTMLBezRabatu = new System.Text.StringBuilder();
        System.Text.StringBuilder tabelaMaterialyHTML = new System.Text.StringBuilder();
        System.Text.StringBuilder tabelaMaterialyHTMLBezSymbolu = new System.Text.StringBuilder();
        System.Text.StringBuilder tabelaMaterialyHTMLBezRabatu = new System.Text.StringBuilder();
        System.Text.StringBuilder tabelaDodatkowaHTML1 = new System.Text.StringBuilder();
        System.Text.StringBuilder tabelaDodatkowaHTML2 = new System.Text.StringBuilder();
        System.Text.StringBuilder tabelaDodatkowaHTML3 = new System.Text.StringBuilder();
        System.Text.StringBuilder tabelaTowaryVatHTML = new System.Text.StringBuilder();
        System.Text.StringBuilder tabelaTowaryVatHTMLfull = new System.Text.StringBuilder();
        System.Text.StringBuilder tabelaOponyHTML = new System.Text.StringBuilder();
        public string tabelaCzcionka = "Arial Narrow, sans-serif";
        public string tabelaSize = "2";
        /// <summary>
        /// Captured once per instance; GetTempPath returns the user's temporary folder path, ending
        /// in a directory separator.
        /// </summary>
        private string temppath1 = System.IO.Path.GetTempPath();
        public string email = "wpisz@email.pl";
        /// <summary>
        /// Imports the user32 mouse_event function; the flag and coordinate values go to Win32 as
        /// unsigned integers.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll",
          CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall,    // Calling convention
          CharSet = System.Runtime.InteropServices.CharSet.Auto                       // Use Default charset
       )]
        public static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint cButtons, uint dwExtraInfo);

        private string drukarkaDomyslna = "", drukarkaDomyslnaChwila = "";
        string drukarkaMarginesL = ""; //lewy
        string drukarkaMarginesP = ""; //prawy
        string drukarkaMarginesG = ""; //górny
        string drukarkaMarginesD = ""; // dolny
        private string emailTemat="";
        private string emailWiadomosc="";
        private string nrDokumentu="";
        private string stopkaZleceniaRodo = "";
        private string stopkaRezerwacjeRodo ="";
        private string stopkaDokumentyRodo="";
        private string stopkaZlecenia ="";
        private string stopkaRezerwacje="";
        private string stopkaDokumenty="";
        private string rodoAdministrator="";
        private string rodoInspektor="";
        private string rodoOdbiorcy="";
        private string rodoZrodloPozyskania="";
        private string rodoPrawoDostepu="";
        private string rodoCofniecieZgody="";
        private string typKartoteki = "";
        

        public Drukuj()
        {
            InitializeComponent();
            // This runs after InitializeComponent so the designer's size does not overwrite it.
            // VirtualScreen spans all monitors, so with two 1080-pixel monitors stacked vertically
            // the form becomes 2090 pixels tall.
            this.Height = SystemInformation.VirtualScreen.Height - 70;
            
        }
        private bool pierwszyOdczyt = true;
        /// <summary>
        /// Sends one synthetic left click through mouse_event and then pauses.
        /// </summary>
        public void DoMouseClick()
        {
            uint X = 100;
            uint Y = 100;
            // Neither the move flag nor the absolute flag is set, so Windows does not use dx and
            // dy, and the click lands wherever the cursor currently is rather than at (100, 100).
            mouse_event(MOUSEEVENTF_LEFTDOWN | MOUSEEVENTF_LEFTUP, X, Y, 0, 0);
            // Blocks the calling thread for one second after the click; on the UI thread the form
            // cannot repaint or respond during that time.
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// Readonly only fixes the list reference; items can still be added or removed.
        /// </summary>
        private readonly System.Collections.Generic.List<string> _plikiQR = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Builds the same link as GenerujLinkP24 and, when every buyer field passes its check,
        /// appends the buyer's name, e-mail, postal code, city, street and house and flat numbers.
        /// It then replaces Polish diacritics across the whole string.
        /// </summary>
        private string GenerujLinkP24_Odbiorca(string tytulPlatnosci, decimal kwota, string opisPlatnosci, string nazwa, string ulica, string numer_dom, string numer_lok, string kod, string miejscowosc, string email)
        {
            string idSklepu = global::Program.Properties.Settings.Default.Przelewy24id_dotPay;
            string crc = global::Program.Properties.Settings.Default.Przelewy24CRC;

            // Each id and CRC setting and the title need at least two characters, and the amount
            // must be strictly positive. A zero or negative amount, or a one-letter title, yields
            // the error text instead of a link.
            if (idSklepu != null && idSklepu.Length > 1 && crc != null && crc.Length > 1 && tytulPlatnosci != null && tytulPlatnosci.Length > 1 && kwota > 0)
            {
                string wynik = "sklep.przelewy24.pl/zakup.php?";
                wynik += "z24_id_sprzedawcy=" + idSklepu;
                wynik += "&z24_crc=" + crc;
                // Converts the amount to grosze by formatting it with two decimals and removing
                // every separator. Under Polish culture, 1234.5 becomes "1 234,50" with a
                // non-breaking space, which ends as "123450". Under en-US, "1,234.50" gives the
                // same digits.
                wynik += "&z24_kwota=" + kwota.ToString("n2").Replace("\u00A0", "").Replace(" ", "").Replace(".", "").Replace(",", "");
                // Strips punctuation and encodes only spaces. For example, "Zlecenie nr 5."
                // becomes "Zlecenie%20nr%205". Other characters, such as '/', '?' or '=', pass
                // through unchanged.
                wynik += "&z24_nazwa=" + tytulPlatnosci.Replace(",", "").Replace(".", "").Replace(":", "").Replace(";", "").Replace("&", "").Replace("%", "").Replace("$", "").Replace("#", "").Replace("@", "").Replace("!", "").Replace(" ", "%20");
                // An empty or null description simply omits z24_opis; it is not an error.
                if (!(opisPlatnosci is null) && opisPlatnosci != "")
                {

                    wynik += "&z24_opis=" + opisPlatnosci.Replace(",", "").Replace(".", "").Replace(":", "").Replace(";", "").Replace("&", "").Replace("%", "").Replace("$", "").Replace("#", "").Replace("@", "").Replace("!", "").Replace(" ", "%20");
                }
                // All buyer fields are checked together. The postal code must contain '-' and the
                // e-mail must contain both '@' and '.'. If any check fails, every k24 parameter is
                // dropped, but the link is still returned with the payment fields alone.
                if ((!(nazwa is null) && nazwa.Length > 1) && (!(ulica is null) && ulica.Length > 0) && (!(numer_dom is null) && numer_dom.Length > 0) && (!(kod is null) && kod.Length > 1) && (!(miejscowosc is null) && miejscowosc.Length > 1) && (!(email is null) && (email.Length > 1) && email.Contains("@") && email.Contains(".") && kod.Contains("-")))
                {
                    wynik += "&k24_nazwa=" + nazwa.Replace(",", "").Replace(".", "").Replace(":", "").Replace(";", "").Replace("&", "").Replace("%", "").Replace("$", "").Replace("#", "").Replace("@", "").Replace("!", "").Replace(" ", "%20");
                    // Unlike name, street and city, e-mail, postal code and house number are sent
                    // without punctuation stripping or space encoding.
                    wynik += "&k24_email=" + email;
                    wynik += "&k24_kod=" + kod;
                    wynik += "&k24_miasto=" + miejscowosc.Replace(",", "").Replace(".", "").Replace(":", "").Replace(";", "").Replace("&", "").Replace("%", "").Replace("$", "").Replace("#", "").Replace("@", "").Replace("!", "").Replace(" ", "%20");
                    wynik += "&k24_ulica=" + ulica.Replace(",", "").Replace(".", "").Replace(":", "").Replace(";", "").Replace("&", "").Replace("%", "").Replace("$", "").Replace("#", "").Replace("@", "").Replace("!", "").Replace(" ", "%20");
                    wynik += "&k24_numer_dom=" + numer_dom;
                    // The flat number is the only optional buyer field and is appended only when
                    // it is non-empty.
                    if ((!(numer_lok is null) && numer_lok != ""))
                    {
                        wynik += "&k24_numer_lok=" + numer_lok;
                    }
                }
                // The replacement runs over the whole URL, including the id and CRC. Only the 18
                // listed Polish letters are mapped to ASCII; other non-ASCII characters stay as
                // they are.
                wynik = wynik.
                    Replace("ó", "o").Replace("Ó", "O").
                    Replace("ę", "e").Replace("Ę", "E").
                    Replace("ś", "s").Replace("Ś", "S").
                   Replace("ą", "a").Replace("Ą", "A").
                   Replace("ż", "z").Replace("Ż", "Z").
                   Replace("ź", "z").Replace("Ź", "Z").
                   Replace("ć", "c").Replace("Ć", "C").
                   Replace("ń", "n").Replace("Ń", "N").
                   Replace("ł", "l").Replace("Ł", "L");

                return wynik;
            }
            else
            {
                // The same message is returned for every failed check, so a caller cannot tell
                // which input was rejected.
                return "Niepoprawne dane płatności.";
            }
        }

        /// <summary>
        /// Same guard, amount conversion and title and description cleaning as
        /// GenerujLinkP24_Odbiorca, but with no buyer fields and no diacritic replacement. Polish
        /// letters in the title therefore stay in the URL.
        /// </summary>
        private string GenerujLinkP24(string tytulPlatnosci, decimal kwota, string opisPlatnosci)
        {
            string idSklepu = global::Program.Properties.Settings.Default.Przelewy24id_dotPay;
            string crc = global::Program.Properties.Settings.Default.Przelewy24CRC;

            if (idSklepu != null && idSklepu.Length > 1 && crc != null && crc.Length > 1 && tytulPlatnosci != null && tytulPlatnosci.Length > 1 && kwota > 0)
            {
                string wynik = "sklep.przelewy24.pl/zakup.php?";
                wynik += "z24_id_sprzedawcy=" + idSklepu;
                wynik += "&z24_crc=" + crc;
                wynik += "&z24_kwota=" + kwota.ToString("n2").Replace("\u00A0", "").Replace(" ", "").Replace(".", "").Replace(",", "");
                wynik += "&z24_nazwa=" + tytulPlatnosci.Replace(",", "").Replace(".", "").Replace(":", "").Replace(";", "").Replace("&", "").Replace("%", "").Replace("$", "").Replace("#", "").Replace("@", "").Replace("!", "").Replace(" ", "%20");
                if (!(opisPlatnosci is null) && opisPlatnosci != "")
                {

                    wynik += "&z24_opis=" + opisPlatnosci.Replace(",", "").Replace(".", "").Replace(":", "").Replace(";", "").Replace("&", "").Replace("%", "").Replace("$", "").Replace("#", "").Replace("@", "").Replace("!", "").Replace(" ", "%20");
                }

          
                return wynik;
            }
            else
            {
                return "Niepoprawne dane płatności.";
            }

        }


        /// <summary>
        /// Reports whether the internet seems reachable. It first tries an HTTP request and falls
        /// back to an ICMP ping only if that request throws.
        /// </summary>
        private bool czyJestInternet()
        {
            try
            {
                using (var client = new WebClient())
                {
                    // Success means OpenRead returned without an exception. The response stream is
                    // disposed without being read, so the result does not depend on the response
                    // body.
                    using (client.OpenRead("http://google.com/generate_204"))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                try
                {
                    Ping myPing = new Ping();
                    // The ping waits up to 5500 ms, but the reply check below accepts only round
                    // trips shorter than 5000 ms.
                    PingReply reply = myPing.Send("1.1.1.1", 5500);
                    // A round trip of 0 ms, as in a reply that did not succeed, counts as offline,
                    // and so does one of 5000 ms or more.
                    if (reply.RoundtripTime > 0 && reply.RoundtripTime < 5000)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception)
                {
                    // Any exception from the ping itself, such as a missing network stack or
                    // blocked ICMP, also reports offline.
                    return false;
                }
            }

        }

        /// <summary>
        /// Looks up the given id in the cached permission table from settings. The result is true
        /// when no row has that upr_id and false when at least one does. Duplicate matching rows
        /// give the same result as a single match.
        /// </summary>
        private bool uprawnieniaOdczt(string uprawnienie)
        {
            try
            {
                DataTable DT = global::Program.Properties.Settings.Default.programUprawnieniaTabela;
                bool wynik = true;

                // The loop does not stop at the first match; it scans every row, and a match only
                // sets the result to false.
                foreach (DataRow dataRow in DT.Rows)
                {
                    if (dataRow["upr_id"].ToString() == uprawnienie)
                    {
                        wynik = false;

                    }
                }

                return wynik;

            }
            catch (Exception)
            {
                // A null table, a missing upr_id column or any other exception returns false, the
                // same answer as a match.
                return false;
            }

        }
    }
}
