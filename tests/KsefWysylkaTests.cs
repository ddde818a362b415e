using Xunit;

namespace Tests;

/// <summary>KSeF helper, `wysylka &lt;document&gt; &lt;salesperson&gt;` and `uposql &lt;document&gt;`.</summary>
[Collection("baza")]
public class KsefWysylkaTests
{
    [Fact]
    public void WysylkaSendsTheInvoiceStoresNumberAndUpoAndASecondRunFindsTheUpo()
    {
        KsefDane.Faktura(101);
        string log = KsefDane.Uruchom("wysylka", "101", "1");

        string nrKsef = (string)Baza.Wartosc("select dokks_NrKsef from nex_wyp_dokumentyKsef where dokks_IdDok=101");
        Assert.Matches(@"^" + KsefDane.NipFirmy + @"-\d{8}-[0-9A-F]{12}-[0-9A-F]{2}$", nrKsef);
        Assert.Equal(nrKsef, Baza.Wartosc("select dok_NumerKSeF from nex_wyp_dokumenty where dok_id=101"));
        byte[] upo = (byte[])Baza.Wartosc("select dokks_UPO from nex_wyp_dokumentyKsef where dokks_IdDok=101");
        Assert.Contains(nrKsef, System.Text.Encoding.UTF8.GetString(upo));
        Assert.Contains("Nie znaleziono błędów XML.", log);

        log = KsefDane.Uruchom("wysylka", "101", "1");
        Assert.Contains("Pobrano już dokument UPO dla dokumentu", log);
    }
}
