/*
 * Stores three invoices offline one by one (two in MAG1, one in MAG2), then sends them in two
 * batches. Every step reads the state the earlier ones left in the database. After storing, each
 * invoice must have its XML with status -1000, both QR codes and the offline flag. Sending MAG1
 * must number only 111 and 112 and give them a UPO, leaving 113 unnumbered at -1000. Sending
 * WSZYSTKIE then has to number 113 as well.
 */
using Xunit;

namespace Tests;

/// <summary>KSeF helper, `offline &lt;document&gt; &lt;salesperson&gt;` and `wysylkaOfflineAll &lt;warehouse|WSZYSTKIE&gt; &lt;salesperson&gt;`.</summary>
[Collection("baza")]
public class KsefOfflineTests
{
    [Fact]
    public void OfflineStoresTheXmlAndBothQrCodesThenSendingAllOfAWarehouseGivesNumbersAndLeavesOtherWarehouses()
    {
        KsefDane.Faktura(111, "MAG1");
        KsefDane.Faktura(112, "MAG1");
        KsefDane.Faktura(113, "MAG2");
        // Each document runs the helper separately with salesperson 1, whose certificates
        // KsefDane.Firma stores.
        foreach (string id in new[] { "111", "112", "113" }) KsefDane.Uruchom("offline", id, "1");

        Assert.Equal(3, Baza.Wartosc("select count(*) from nex_wyp_dokumentyKsef where dokks_IdDok in (111,112,113) and dokks_Status='-1000' and dokks_XML is not null"));
        Assert.Equal(3, Baza.Wartosc("select count(*) from nex_wyp_dokumentyKsefQRcode where dokqr_IdDok in (111,112,113) and dokqr_QRdokumentu is not null and dokqr_QRcertyfikatu is not null"));
        Assert.Equal(3, Baza.Wartosc("select count(*) from nex_wyp_dokumenty where dok_id in (111,112,113) and dok_OfflineKSeF=1"));
        Assert.Contains("/certificate/", (string)Baza.Wartosc("select dokqr_LinkCertyfikatu from nex_wyp_dokumentyKsefQRcode where dokqr_IdDok=111"));

        KsefDane.Uruchom("wysylkaOfflineAll", "MAG1", "1");
        Assert.Equal(2, Baza.Wartosc("select count(*) from nex_wyp_dokumenty where dok_id in (111,112) and dok_NumerKSeF<>''"));
        Assert.Equal("", Baza.Wartosc("select dok_NumerKSeF from nex_wyp_dokumenty where dok_id=113"));
        Assert.Equal("-1000", Baza.Wartosc("select dokks_Status from nex_wyp_dokumentyKsef where dokks_IdDok=113"));
        Assert.Equal(2, Baza.Wartosc("select count(*) from nex_wyp_dokumentyKsef where dokks_IdDok in (111,112) and dokks_UPO is not null"));

        // 113 is the only document left unsent here, so a zero count proves WSZYSTKIE covers every
        // warehouse.
        KsefDane.Uruchom("wysylkaOfflineAll", "WSZYSTKIE", "1");
        Assert.Equal(0, Baza.Wartosc("select count(*) from nex_wyp_dokumenty where dok_id in (111,112,113) and dok_NumerKSeF=''"));
    }
}
