/*
 * Drives the fv document form from tests, loading purchase lines from supplier files and from a
 * KSeF invoice, then checks the grid, the totals, the header fields and the database rows the
 * imports create. Otworz opens a form after writing connection, edition and subscription settings
 * into Ustawienia. The import is started by selecting a cbWczytajDane item. A timer answers each
 * file dialog with the next queued path, so the order of queued files must match the order of
 * imports that open a dialog. The KSeF test first runs the helper executable's entry point to
 * produce line files, then has fv decode them.
 */
using System.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>
/// Document form fv, opened for a purchase document as the main window's menu opens it: lines read from a supplier's
/// file (combo cbWczytajDane) and from a KSeF e-invoice. Ids, symbols and NIPs 1600–1699.
/// </summary>
[Collection("baza")]
public class FvImportTests
{
    /// <summary>
    /// Read once for the assembly that holds Program.fv; every Otworz call rewrites its values, so
    /// each test sets its own edition.
    /// </summary>
    static readonly object Ustawienia = Odbicie.Ustawienia(typeof(Program.fv).Assembly);

    static Program.fv Otworz(bool standard = false)
    {
        Odbicie.Ustaw(Ustawienia, "connectString", Baza.Polaczenie);
        Odbicie.Ustaw(Ustawienia, "programStandard", standard);
        // The subscription end is stored as an eight-digit yyyyMMdd number 30 days ahead, so the
        // form sees an active subscription.
        Odbicie.Ustaw(Ustawienia, "programAbonamentData", Convert.ToInt64(DateTime.Today.AddDays(30).ToString("yyyyMMdd")));
        // dok_id "0" opens a new, unsaved document of kind "1" with mnemonic "FZ".
        Program.fv f = new Program.fv { polacz = Baza.Polaczenie, dok_id = "0", dok_rodzaj = "1", typMnemonik = "FZ" };
        f.Show();
        return f;
    }

    /// <summary>Answers each file dialog the code opens with the next file of the queue.</summary>
    static System.Windows.Forms.Timer OdpowiadajPlikami(Queue<string> pliki)
    {
        // Polls every 100 ms instead of blocking, because the file dialog is modal and the test
        // thread waits inside the import call.
        System.Windows.Forms.Timer zegar = new System.Windows.Forms.Timer { Interval = 100 };
        zegar.Tick += (s, e) =>
        {
            // ToList copies the open forms first; setting DialogResult closes a modal dialog,
            // which changes Application.OpenForms during the loop. If more dialogs open than paths
            // are queued, Dequeue throws InvalidOperationException.
            foreach (Form okno in Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "DialogForm").ToList())
            {
                // The path is set on the object held in the dialog's owner field, not on the
                // dialog form itself.
                Odbicie.Ustaw(Odbicie.Pole(okno, "owner"), "FileName", pliki.Dequeue());
                okno.DialogResult = DialogResult.OK;
            }
        };
        zegar.Start();
        return zegar;
    }

    /// <summary>
    /// Setting SelectedItem starts the import the same way a user's pick from the combo would.
    /// </summary>
    static void Wczytaj(Program.fv f, string format) => ((ComboBox)Odbicie.Pole(f, "cbWczytajDane")).SelectedItem = format;

    static List<string> Kolumna(Program.fv f, string nazwa) =>
        ((DataGridView)Odbicie.Pole(f, "dgvTowary")).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[nazwa].Value.ToString()).ToList();

    static string Tekst(Program.fv f, string kontrolka) => ((Control)Odbicie.Pole(f, kontrolka)).Text;

    [Fact]
    public void SupplierFilesAddTheirLinesAndUnknownProductsAndAMalformedRowIsReported()
    {
        // Product 1601 exists before the import, so the CSV line with IC-1601 must reuse it rather
        // than insert a second row.
        Baza.Wykonaj("insert into nex_wyp__towary(tw_id,tw_rodzaj,tw_symbol,tw_nazwa,tw_jm,tw_vatid) values(1601,1,'IC-1601','Filtr oleju','szt.',1000)");
        // A GUID-named folder keeps files from parallel or repeated runs apart.
        string folder = Path.Combine(Path.GetTempPath(), "fv-import-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        string csv = Path.Combine(folder, "koszyk.csv"), xml = Path.Combine(folder, "faktura.xml"), zly = Path.Combine(folder, "zly.csv");
        File.WriteAllText(csv, "Indeks;Nazwa;Ilość;Cena netto;VAT\nIC-1601;Filtr oleju;2;25,50;23%\nIC-1602;Klocki hamulcowe;1;120,00;23%\n");
        File.WriteAllText(xml, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Document xmlns=\"Nextis.XMLService\" Number=\"AP/1603/2026\">\n<Items>\n" +
            "  <Item ProductKey=\"AP-1603\" Text=\"Świeca zapłonowa\" Quantity=\"4\" UnitPriceAfterDiscount=\"10.00\" UnitPriceAfterDiscountWithVAT=\"12.30\" " +
            "TotalPriceAfterDiscount=\"40.00\" TotalPriceAfterDiscountWithVAT=\"49.20\" VAT=\"23\" Mark=\"NGK\" />\n</Items>\n</Document>\n");
        // The first data row has the price "abc" and must be rejected, while the row after it must
        // still load.
        File.WriteAllText(zly, "Indeks;Nazwa;Ilość;Cena netto;VAT\nIC-1604;Pasek klinowy;1;abc;23%\nIC-1601;Filtr oleju;1;25,50;23%\n");

        List<string> symbole = null, netto = null;
        string sumaNetto = null, sumaBrutto = null, nrOryginalu = null, standardWiersze = null;
        Okna.Komunikaty.Clear();
        Okna.Uruchom(() =>
        {
            using System.Windows.Forms.Timer zegar = OdpowiadajPlikami(new Queue<string>(new[] { csv, xml, zly }));

            // The Standard edition refuses every import.
            Program.fv standard = Otworz(standard: true);
            // The Standard edition shows a message and opens no dialog, so it consumes no queued
            // file; otherwise csv would go to this form and the queue would shift.
            Wczytaj(standard, "Inter Cars e-Catalog (CSV)");
            standardWiersze = Kolumna(standard, "tw_Symbol").Count.ToString();
            standard.Close();

            Program.fv f = Otworz();
            Wczytaj(f, "Inter Cars e-Catalog (CSV)");
            Wczytaj(f, "Auto Partner FV/WZ  - plik xml");
            symbole = Kolumna(f, "tw_Symbol");
            netto = Kolumna(f, "dokp_wartoscNetto");
            sumaNetto = Tekst(f, "lbWartoscNetto");
            sumaBrutto = Tekst(f, "lbWartoscBrutto");
            nrOryginalu = Tekst(f, "textNrOryginalu");
            Wczytaj(f, "Inter Cars e-Catalog (CSV)");
            // Rows past the first three came from the malformed file; joining them into one entry
            // expects only "IC-1601" there, with IC-1604 skipped.
            symbole.Add(string.Join(",", Kolumna(f, "tw_Symbol").Skip(3)));
            f.Close();
        });

        Assert.Equal("0", standardWiersze);
        Assert.Contains(Okna.Komunikaty, k => k.Contains("Opcja dostępna tylko w wersji PRO."));
        Assert.Equal(new[] { "IC-1601", "IC-1602", "AP-1603", "IC-1601" }, symbole);
        // 51,00 is 2 × 25,50 from the CSV. The XML line's net value 40.00 is taken from its
        // totals.
        Assert.Equal(new[] { "51,00", "120,00", "40,00" }, netto);
        // 51 + 120 + 40 = 211.
        Assert.Equal(211m.ToString("n2"), sumaNetto);
        // 62.74 is 2 × 31.37, the unit gross of 25.50 at 23% rounded to the cent, not 51.00 × 1.23
        // = 62.73. 147.60 is 120.00 × 1.23, and 49.20 is the XML gross total.
        Assert.Equal((62.74m + 147.60m + 49.20m).ToString("n2"), sumaBrutto);
        Assert.Equal("AP/1603/2026", nrOryginalu);
        // Unknown products are added through the INSERT template; the existing one is not added again.
        Assert.Equal("Klocki hamulcowe", Baza.Wartosc("select tw_nazwa from nex_wyp__towary where tw_symbol='IC-1602'"));
        Assert.Equal(120m, Convert.ToDecimal(Baza.Wartosc("select tw_cenaNetto from nex_wyp__towary where tw_symbol='IC-1602'")));
        Assert.Equal(1000, Convert.ToInt32(Baza.Wartosc("select tw_vatid from nex_wyp__towary where tw_symbol='IC-1602'")));
        Assert.Equal("Świeca zapłonowa", Baza.Wartosc("select tw_nazwa from nex_wyp__towary where tw_symbol='AP-1603'"));
        Assert.Equal(1, Convert.ToInt32(Baza.Wartosc("select count(*) from nex_wyp__towary where tw_symbol='IC-1601'")));
        // The malformed row (price "abc") is reported with its number and symbol and left out; the next row is read.
        Assert.Contains(Okna.Komunikaty, k => k.Contains("Błąd dodania pozycji.") && k.Contains("IC-1604"));
        Assert.Equal(0, Convert.ToInt32(Baza.Wartosc("select count(*) from nex_wyp__towary where tw_symbol='IC-1604'")));
    }

    [Fact]
    public void KsefInvoiceOfANewSupplierCreatesTheSupplierAndFillsHeaderPaymentAndMappedLines()
    {
        KsefDane.Firma();
        string folder = Path.Combine(Path.GetTempPath(), "fv-ksef-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        // The file is named by this number. The XML body does not contain it, yet the remarks must
        // quote it.
        string numerKsef = "9512341650-20261201-0123456789AB-CD";
        string plik = Path.Combine(folder, numerKsef + ".xml");
        // Builds one invoice line at 23% VAT. The two lines total 100.00 + 50.00 = 150.00, which
        // matches P_13_1. 34.50 is 23% of that, and P_15 = 184.50.
        string wiersz(int nr, string indeks, string nazwa, string ilosc, string cena, string wartosc) =>
            $"<FaWiersz><NrWierszaFa>{nr}</NrWierszaFa><Indeks>{indeks}</Indeks><P_7>{nazwa}</P_7><P_8A>szt.</P_8A><P_8B>{ilosc}</P_8B><P_9A>{cena}</P_9A><P_11>{wartosc}</P_11><P_12>23</P_12></FaWiersz>";
        File.WriteAllText(plik, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<Faktura xmlns=\"http://crd.gov.pl/wzor/2025/06/25/13775/\">" +
            "<Naglowek><KodFormularza kodSystemowy=\"FA (3)\" wersjaSchemy=\"1-0E\">FA</KodFormularza><WariantFormularza>3</WariantFormularza><DataWytworzeniaFa>2026-12-01T10:00:00Z</DataWytworzeniaFa><SystemInfo>Test</SystemInfo></Naglowek>" +
            "<Podmiot1><DaneIdentyfikacyjne><NIP>9512341650</NIP><Nazwa>Hurtownia Części 1650 Sp. z o.o.</Nazwa></DaneIdentyfikacyjne><Adres><KodKraju>PL</KodKraju><AdresL1>ul. Polna 1, 00-001 Warszawa</AdresL1></Adres></Podmiot1>" +
            "<Podmiot2><DaneIdentyfikacyjne><NIP>" + KsefDane.NipFirmy + "</NIP><Nazwa>Warsztat Testowy</Nazwa></DaneIdentyfikacyjne><JST>2</JST><GV>2</GV></Podmiot2>" +
            "<Fa><KodWaluty>PLN</KodWaluty><P_1>2026-12-01</P_1><P_2>FV/1650/2026</P_2><P_13_1>150.00</P_13_1><P_14_1>34.50</P_14_1><P_15>184.50</P_15>" +
            "<Adnotacje><P_16>2</P_16><P_17>2</P_17><P_18>2</P_18><P_18A>1</P_18A><Zwolnienie><P_19N>1</P_19N></Zwolnienie><NoweSrodkiTransportu><P_22N>1</P_22N></NoweSrodkiTransportu><P_23>2</P_23><PMarzy><P_PMarzyN>1</P_PMarzyN></PMarzy></Adnotacje>" +
            "<RodzajFaktury>VAT</RodzajFaktury>" + wiersz(1, "KS-1651", "Amortyzator przedni", "2", "50.00", "100.00") + wiersz(2, "KS-1652", "Sprężyna zawieszenia", "1", "50.00", "50.00") +
            "<Platnosc><TerminPlatnosci><Termin>2026-12-15</Termin></TerminPlatnosci><FormaPlatnosci>6</FormaPlatnosci><RachunekBankowy><NrRB>61109010140000071219812874</NrRB><NazwaBanku>Bank 1650</NazwaBanku></RachunekBankowy></Platnosc></Fa>" +
            "<Stopka><Informacje><StopkaFaktury>Dziękujemy 1650</StopkaFaktury></Informacje></Stopka></Faktura>");
        // A unique name keeps this run's helper outputs in the shared temp folder separate from
        // other runs.
        string pass = "fv1650" + Guid.NewGuid().ToString("N");

        // ksef\KSeF_ValraNex.exe wczytajLokalnie <name> <file>, as fv starts it: the user confirms the mapped lines.
        Okna.Uruchom(() =>
        {
            using System.Windows.Forms.Timer zegar = new System.Windows.Forms.Timer { Interval = 200 };
            // The helper's line-mapping form is modal. The timer looks for it once it is visible
            // and clicks button6 to confirm. It stops itself first so the click fires only once.
            zegar.Tick += (s, e) =>
            {
                Form mapowanie = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o is KSeF_ValraNex.Form_PozycjeDokumentu && o.Visible);
                if (mapowanie != null) { zegar.Stop(); Odbicie.Wywolaj(mapowanie, "button6_Click", null, EventArgs.Empty); }
            };
            zegar.Start();
            // The entry point takes a string array, so the arguments are wrapped in an object
            // array for Invoke; the call returns after the helper finishes.
            MethodInfoMain().Invoke(null, new object[] { new[] { "wczytajLokalnie", pass, plik } });
        });

        // The helper writes <name>.xml, <name>.txt and <name>_pozycje.txt only when its line dialog returns OK.
        Assert.True(File.Exists(Path.Combine(Path.GetTempPath(), "KSeF_ValraNex", pass + "_pozycje.txt")), "Brak pliku pozycji z KSeF_ValraNex wczytajLokalnie");
        List<string> symbole = null, twId = null;
        string dostawca = null, nrOryginalu = null, platnosc = null, uwagi = null, uwagiWewn = null, sumaNetto = null, sumaBrutto = null;
        DateTime data = default, termin = default;
        bool mpp = false;
        Okna.Uruchom(() =>
        {
            Program.fv f = Otworz();
            // fv reads the helper's files from its temp folder by the same name that was passed to
            // wczytajLokalnie.
            Odbicie.Wywolaj(f, "DekoderPlikuKSeF", Path.GetTempPath() + "\\KSeF_ValraNex", pass);
            symbole = Kolumna(f, "tw_Symbol");
            twId = Kolumna(f, "tw_id");
            dostawca = Tekst(f, "textKhId") + "|" + Tekst(f, "lbSymbol") + "|" + Tekst(f, "lbNazwa") + "|" + Tekst(f, "lbNip");
            nrOryginalu = Tekst(f, "textNrOryginalu");
            platnosc = Tekst(f, "cbPlatnosc");
            uwagi = Tekst(f, "textUwagi");
            uwagiWewn = Tekst(f, "textUwagiZlecenie");
            sumaNetto = Tekst(f, "lbWartoscNetto");
            sumaBrutto = Tekst(f, "lbWartoscBrutto");
            data = ((DateTimePicker)Odbicie.Pole(f, "dtFvZakonczenia")).Value.Date;
            termin = ((DateTimePicker)Odbicie.Pole(f, "dtPlatnoscTermin")).Value.Date;
            mpp = ((CheckBox)Odbicie.Pole(f, "chMpp")).Checked;
            f.Close();
        });

        // The supplier did not exist before, so its kh_id is only known after the decode has
        // created it.
        object khId = Baza.Wartosc("select kh_id from nex_wyp__kontrahenci where kh_nip='9512341650'");
        // The new supplier's symbol is its NIP followed by "_KSeF".
        Assert.Equal(khId + "|9512341650_KSeF|Hurtownia Części 1650 Sp. z o.o.|9512341650", dostawca);
        Assert.Equal("FV/1650/2026", nrOryginalu);
        Assert.Equal(new DateTime(2026, 12, 1), data);
        Assert.Equal("Przelew", platnosc);
        Assert.Equal(new DateTime(2026, 12, 15), termin);
        Assert.True(mpp);
        Assert.Contains("Nr rachunku: 61109010140000071219812874", uwagiWewn);
        Assert.Contains("Numer KSeF: " + numerKsef, uwagi);
        Assert.Contains("Dziękujemy 1650", uwagi);
        // The lines are mapped to the products the helper made for them.
        Assert.Equal(new[] { "KS-1651", "KS-1652" }, symbole);
        // Each line's tw_id must be the id of the product row with that symbol, not only the
        // matching text.
        Assert.Equal(new[] { Baza.Wartosc("select tw_id from nex_wyp__towary where tw_symbol='KS-1651'").ToString(), Baza.Wartosc("select tw_id from nex_wyp__towary where tw_symbol='KS-1652'").ToString() }, twId);
        Assert.Equal(150m.ToString("n2"), sumaNetto);
        // The grid's gross total must match the invoice's P_15 of 184.50.
        Assert.Equal(184.5m.ToString("n2"), sumaBrutto);
    }

    /// <summary>
    /// Runs the helper as a program through its assembly's entry point, the same Main that
    /// command-line arguments reach.
    /// </summary>
    static System.Reflection.MethodInfo MethodInfoMain() => typeof(KSeF_ValraNex.Form1).Assembly.EntryPoint;
}
