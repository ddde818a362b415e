/*
 * Runs the KSeF helper's `wczytajLokalnie` job on FA(3) invoices built as strings and reads back
 * the product lines it leaves for the document form. Faktura and Wiersz build the XML, and Wczytaj
 * writes it to a temp file and starts the helper. Wczytaj confirms the positions window when it
 * appears and returns the `<name>_pozycje.txt` lines from FolderTemp. Each line is ';'-separated:
 * the asserts read field 1 as the product id, field 3 as its symbol, field 5 as the quantity and
 * field 7 as the price.
 */
using System.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>KSeF helper, `wczytajLokalnie &lt;name&gt; &lt;xml&gt;`: a supplier's FA(3) invoice mapped to products for the document form.</summary>
[Collection("baza")]
public class KsefImportTests
{
    /// <summary>
    /// The folder the helper writes its outputs to. Wczytaj deletes from it and reads from it, so
    /// it has to match the helper's folder.
    /// </summary>
    static readonly string FolderTemp = Path.Combine(Path.GetTempPath(), "KSeF_ValraNex");

    /// <summary>
    /// The seller's NIP is fixed and the buyer is the company from KsefDane. `reszta` lands between
    /// P_2 and RodzajFaktury, which is where the correction test puts P_15 and DaneFaKorygowanej.
    /// </summary>
    static string Faktura(string rodzaj, string reszta, string wiersze) =>
        "<?xml version=\"1.0\" encoding=\"utf-8\"?><Faktura xmlns=\"http://crd.gov.pl/wzor/2025/06/25/13775/\"><Naglowek><KodFormularza kodSystemowy=\"FA (3)\" wersjaSchemy=\"1-0E\">FA</KodFormularza></Naglowek>" +
        "<Podmiot1><DaneIdentyfikacyjne><NIP>9512347001</NIP><Nazwa>Hurtownia Importowa</Nazwa></DaneIdentyfikacyjne></Podmiot1>" +
        $"<Podmiot2><DaneIdentyfikacyjne><NIP>{KsefDane.NipFirmy}</NIP><Nazwa>Warsztat Testowy</Nazwa></DaneIdentyfikacyjne></Podmiot2>" +
        $"<Fa><KodWaluty>PLN</KodWaluty><P_1>2026-12-01</P_1><P_2>FZ/7/2026</P_2>{reszta}<RodzajFaktury>{rodzaj}</RodzajFaktury>{wiersze}</Fa></Faktura>";

    /// <summary>
    /// A null `gtin` leaves out the GTIN element. `przed` adds StanPrzed 1, which the correction
    /// test sets on the line before each changed one.
    /// </summary>
    static string Wiersz(int nr, string indeks, string gtin, string nazwa, string ilosc, string cena, string wartosc, bool przed = false) =>
        $"<FaWiersz><NrWierszaFa>{nr}</NrWierszaFa><P_7>{nazwa}</P_7><Indeks>{indeks}</Indeks>" + (gtin != null ? $"<GTIN>{gtin}</GTIN>" : "") +
        $"<P_8A>szt.</P_8A><P_8B>{ilosc}</P_8B><P_9A>{cena}</P_9A><P_11>{wartosc}</P_11><P_12>23</P_12>" + (przed ? "<StanPrzed>1</StanPrzed>" : "") + "</FaWiersz>";

    /// <summary>Runs the helper as the document form does and confirms the lines in its positions window.</summary>
    static string[] Wczytaj(string nazwa, string xml)
    {
        KsefDane.Firma();
        string plik = Path.Combine(Path.GetTempPath(), nazwa + "-zrodlo.xml");
        File.WriteAllText(plik, xml);
        // Removes every file from an earlier run under this name, so a missing `_pozycje.txt` at
        // the end means this run wrote none.
        foreach (string f in Directory.GetFiles(FolderTemp, nazwa + "*")) File.Delete(f);
        // The callback never asks the harness to close anything. Whenever the positions window is
        // visible, it presses that window's confirming button handler directly.
        Okna.UruchomProgram<KSeF_ValraNex.Form1>(new[] { "wczytajLokalnie", nazwa, plik },
            zamknij: f => { if (f is KSeF_ValraNex.Form_PozycjeDokumentu && f.Visible) Odbicie.Wywolaj(f, "button6_Click", null, EventArgs.Empty); return false; });
        string pozycje = Path.Combine(FolderTemp, nazwa + "_pozycje.txt");
        // Null when the helper produced no positions file, as for the XML that is not FA(3).
        return File.Exists(pozycje) ? File.ReadAllLines(pozycje) : null;
    }

    [Fact]
    public void LinesAreMappedByCodeAndByEanAndANewProductIsAdded()
    {
        Baza.Wykonaj("update nex_wyp_ustawienia set us_wartosc1='T' where us_id=2008");
        Baza.Wykonaj("insert into nex_wyp__towary(tw_id,tw_rodzaj,tw_symbol,tw_nazwa,tw_jm,tw_kodKreskowy1) values(7001,1,'IMP-A','Filtr oleju','szt.',''),(7002,1,'IMP-B-WLASNY','Filtr powietrza','szt.','5900000000017')");
        string[] linie = Wczytaj("imp7a", Faktura("VAT", "<P_15>123.00</P_15>",
            Wiersz(1, "IMP-A", null, "Filtr oleju HU", "2", "10.00", "20.00") + Wiersz(2, "XYZ-B", "5900000000017", "Filtr powietrza C1", "1", "30.00", "30.00") +
            Wiersz(3, "IMP-C", null, "Świeca zapłonowa", "5", "10.00", "50.00")));

        Assert.NotNull(linie);
        Assert.Equal(3, linie.Length);
        Assert.Equal("7001", linie[0].Split(';')[1]);
        Assert.Equal("7002", linie[1].Split(';')[1]);
        // The product's id is unknown before the run, so it is looked up by the symbol the helper
        // gave it.
        Assert.Equal(Baza.Wartosc("select tw_id from nex_wyp__towary where tw_symbol='IMP-C'").ToString(), linie[2].Split(';')[1]);
        Assert.Equal("IMP-C", linie[2].Split(';')[3]);
        Assert.True(File.Exists(Path.Combine(FolderTemp, "imp7a.xml")));
        Assert.Equal("True", File.ReadAllLines(Path.Combine(FolderTemp, "imp7a.txt"))[1]);
    }

    [Fact]
    public void ACorrectionGivesTheDifferencesOfItsLinesAndAFileThatIsNotFa3GivesTheCodesMessage()
    {
        Baza.Wykonaj("insert into nex_wyp__towary(tw_id,tw_rodzaj,tw_symbol,tw_nazwa,tw_jm) values(7011,1,'KOR-A','Klocki hamulcowe','szt.'),(7012,1,'KOR-B','Tarcza hamulcowa','szt.')");
        Baza.Wykonaj("insert into nex_wyp_dokumenty(dok_id,dok_nrpelny,dok_mnem,dok_typ,dok_nrOryginalu) values(7010,'7/2026','FZ',1010,'FZ/7/2026')");
        string[] linie = Wczytaj("imp7k", Faktura("KOR", "<P_15>0.00</P_15><DaneFaKorygowanej><DataWystFaKorygowanej>2026-11-30</DataWystFaKorygowanej><NrFaKorygowanej>FZ/7/2026</NrFaKorygowanej><NrKSeFN>1</NrKSeFN></DaneFaKorygowanej>",
            Wiersz(1, "KOR-A", null, "Klocki hamulcowe", "2", "10.00", "20.00", przed: true) + Wiersz(2, "KOR-A", null, "Klocki hamulcowe", "3", "10.00", "30.00") +
            Wiersz(3, "KOR-B", null, "Tarcza hamulcowa", "1", "50.00", "50.00", przed: true) + Wiersz(4, "KOR-B", null, "Tarcza hamulcowa", "1", "40.00", "40.00")));

        Assert.NotNull(linie);
        Assert.Equal(2, linie.Length);
        string[] a = linie[0].Split(';'), b = linie[1].Split(';');
        // One piece more of the pads at their price; the disc one piece at the price difference.
        Assert.Equal(("7011", 1m, 10m), (a[1], decimal.Parse(a[5]), decimal.Parse(a[7])));
        // Worked numbers: KOR-A goes from 2 to 3 pieces at 10.00, giving quantity 3 − 2 = 1 at 10.
        // KOR-B stays at 1 piece but its price goes from 50.00 to 40.00, giving 40 − 50 = −10.
        // Four invoice lines therefore give two result lines.
        Assert.Equal(("7012", 1m, -10m), (b[1], decimal.Parse(b[5]), decimal.Parse(b[7])));
        Assert.Equal("7010", File.ReadAllLines(Path.Combine(FolderTemp, "imp7k.txt"))[2]);

        // Cleared so that any message found afterwards comes from this run.
        Okna.Komunikaty.Clear();
        Assert.Null(Wczytaj("imp7x", "<?xml version=\"1.0\"?><Zamowienie><Numer>1</Numer></Zamowienie>"));
        Assert.NotEmpty(Okna.Komunikaty);
    }
}
