using Xunit;

namespace Tests;

/// <summary>KSeF helper, `test &lt;salesperson&gt;`: the table upgrade at start and the three checks.</summary>
[Collection("baza")]
public class KsefTestTests
{
    static string Uruchom(params string[] argumenty)
    {
        string log = null;
        Okna.UruchomProgram<KSeF_ValraNex.Form1>(argumenty, f => log = ((KSeF_ValraNex.Form1)f).GetLog());
        return log;
    }

    [Fact]
    public void TestUpgradesTheTablesAndPassesCheckThreeOnceTheSalespersonHasCertificates()
    {
        foreach (string tabela in new[] { "nex_wyp__sl_handlowcyCertyfikaty", "nex_wyp_dokumentyKsef", "nex_wyp_dokumentyKsefQRcode", "nex_wyp_dokumentyKsefBledy" })
            Baza.Wykonaj("drop table if exists " + tabela);
        Baza.Wykonaj("update nex_wyp_ustawienia set us_wartosc4='1' where us_id=2000");

        string log = Uruchom("test", "1");
        Assert.Contains("Aktualizacja tabel KSeF do wersji 4", log);
        Assert.Contains("Test 1 zaliczony", log);
        Assert.Contains("Test 2 zaliczony", log);
        Assert.Contains("Test 3 niezaliczony", log);

        Baza.Wykonaj("delete from nex_wyp__sl_handlowcyCertyfikaty where rezhc_IdHandlowca=1");
        Baza.Wykonaj("insert into nex_wyp__sl_handlowcyCertyfikaty(rezhc_IdHandlowca, rezhc_idCertOnline, rezhc_idCertOffline) values(1, 'on1', 'off1')");
        log = Uruchom("test", "1");
        Assert.Contains("Test 3 zaliczony", log);
        Assert.Equal("4", Baza.Wartosc("select us_wartosc4 from nex_wyp_ustawienia where us_id=2000"));
    }
}
