/*
 * Drives the KSeF helper's wysylka and uposql commands against the test database and checks what
 * they store. A successful send must leave a KSeF number in both the KSeF table and the document
 * row, plus a UPO blob that contains it. A second send reports the UPO as already fetched, and
 * uposql writes the stored UPO to upo<id>.xml. Each failure test counts the error-table rows
 * before the run and expects exactly one new row: one from the XML validator, the other from a
 * certificate error.
 */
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
        // The anchored pattern is the company NIP, eight digits, twelve hex digits and two hex
        // digits joined by hyphens.
        Assert.Matches(@"^" + KsefDane.NipFirmy + @"-\d{8}-[0-9A-F]{12}-[0-9A-F]{2}$", nrKsef);
        Assert.Equal(nrKsef, Baza.Wartosc("select dok_NumerKSeF from nex_wyp_dokumenty where dok_id=101"));
        byte[] upo = (byte[])Baza.Wartosc("select dokks_UPO from nex_wyp_dokumentyKsef where dokks_IdDok=101");
        Assert.Contains(nrKsef, System.Text.Encoding.UTF8.GetString(upo));
        Assert.Contains("Nie znaleziono błędów XML.", log);

        log = KsefDane.Uruchom("wysylka", "101", "1");
        Assert.Contains("Pobrano już dokument UPO dla dokumentu", log);

        // uposql hands the stored UPO to the system's viewer as upo<id>.xml (Mono has no opener: only the file is checked).
        string upoPlik = Path.Combine(Path.GetTempPath(), "KSeF_ValraNex", "upo101.xml");
        // Deleting the file first means the read below succeeds only on a file written by this
        // uposql run.
        if (File.Exists(upoPlik)) File.Delete(upoPlik);
        KsefDane.Uruchom("uposql", "101");
        Assert.Contains(nrKsef, File.ReadAllText(upoPlik));
    }

    [Fact]
    public void AnInvoiceWithAnEmptyRequiredFieldIsStoppedByTheValidatorAndTheErrorIsLoggedOnClose()
    {
        KsefDane.Firma();
        Baza.Wykonaj("insert into nex_wyp__kontrahenci(kh_id,kh_symbol,kh_nazwapelna,kh_ulica,kh_nrdomu,kh_kod,kh_miasto,kh_nip) values(902,'BEZNAZWY','','Polna','1','00-001','Warszawa','7740001454')");
        KsefDane.Faktura(131);
        Baza.Wykonaj("update nex_wyp_dokumenty set dok_khid=902 where dok_id=131");
        int bledow = (int)Baza.Wartosc("select count(*) from nex_wyp_dokumentyKsefBledy");
        // Going back one second tolerates a coarse file timestamp, and Single below demands
        // exactly one blad_*.txt file written since then.
        DateTime start = DateTime.Now.AddSeconds(-1);

        string log = KsefDane.UruchomZBledem("wysylka", "131", "1");

        Assert.Contains("Błędy XML:", log);
        Assert.Contains("Nazwa", log);
        Assert.Null(Baza.Wartosc("select dokks_NrKsef from nex_wyp_dokumentyKsef where dokks_IdDok=131"));
        Assert.Equal(bledow + 1, Baza.Wartosc("select count(*) from nex_wyp_dokumentyKsefBledy"));
        string plik = Directory.GetFiles(Path.Combine(Path.GetTempPath(), "KSeF_ValraNex"), "blad_*.txt").Single(f => File.GetLastWriteTime(f) >= start);
        Assert.Contains("Błędy XML:", File.ReadAllText(plik));
    }

    [Fact]
    public void ASalespersonSavedWithoutCertificateFilesGetsTheCertificateErrorAndTheErrorIsLoggedOnClose()
    {
        KsefDane.Faktura(132);
        // The password is made by the salesperson form's own SzyfrujHaslo through reflection, so
        // the stored value has the program's format, and no certificate files are set up for
        // cert-132.
        string haslo = (string)Odbicie.Wywolaj(typeof(KSeF_ValraNex.Form_Handlowiec), "SzyfrujHaslo", "test", "cert-132");
        Baza.Wykonaj("insert into nex_wyp__sl_handlowcyCertyfikaty(rezhc_IdHandlowca,rezhc_HasloOnline,rezhc_idCertOnline,rezhc_HasloOffline,rezhc_idCertOffline) values(132,@h,'cert-132',@h,'cert-132')", ("@h", haslo));
        int bledow = (int)Baza.Wartosc("select count(*) from nex_wyp_dokumentyKsefBledy");

        string log = KsefDane.UruchomZBledem("wysylka", "132", "132");

        Assert.Contains("Błąd certyfikatu online użytkownika.", log);
        // The certificate error must reach the log as its own message, not as the text of a cast
        // exception.
        Assert.DoesNotContain("Specified cast", log);
        Assert.Equal(bledow + 1, Baza.Wartosc("select count(*) from nex_wyp_dokumentyKsefBledy"));
    }
}
