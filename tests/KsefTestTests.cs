using Xunit;

namespace Tests;

/// <summary>KSeF helper, `test &lt;salesperson&gt;`: the table upgrade at start and the three checks.</summary>
[Collection("baza")]
public class KsefTestTests
{
    static string Uruchom(params string[] argumenty) => KsefDane.Uruchom(argumenty);

    [Fact]
    public void TestUpgradesTheTablesAndPassesCheckThreeOnceTheSalespersonHasCertificates()
    {
        // A database at version 3 lacks the error table: the helper's upgrade at start makes it.
        KsefDane.Firma();
        Baza.Wykonaj("drop table nex_wyp_dokumentyKsefBledy");
        Baza.Wykonaj("update nex_wyp_ustawienia set us_wartosc4='3' where us_id=2000");

        string log = Uruchom("test", "2");
        Assert.Contains("Aktualizacja tabel KSeF do wersji 4", log);
        Assert.Contains("Test 1 zaliczony", log);
        Assert.Contains("Test 2 zaliczony", log);
        Assert.Contains("Test 3 niezaliczony", log);

        Baza.Wykonaj("insert into nex_wyp__sl_handlowcyCertyfikaty(rezhc_IdHandlowca, rezhc_idCertOnline, rezhc_idCertOffline) values(2, 'on2', 'off2')");
        log = Uruchom("test", "2");
        Assert.Contains("Test 3 zaliczony", log);
        Assert.Equal("4", Baza.Wartosc("select us_wartosc4 from nex_wyp_ustawienia where us_id=2000"));
    }
}
