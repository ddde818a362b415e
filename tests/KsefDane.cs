namespace Tests;

/// <summary>
/// Data the KSeF helper's jobs start from: the company (kh_id=0), a buyer, a sales invoice with two lines, and
/// salesperson 1's certificates (tests/dane/certyfikat.pfx, password "test").
/// </summary>
public static class KsefDane
{
    public const string NipFirmy = "5261040828";
    static bool gotowe;

    public static void Firma()
    {
        if (gotowe) return;
        gotowe = true;
        Environment.SetEnvironmentVariable("KSEF_STANDIN_DIR", Path.Combine(Baza.Repo, "out", Baza.Nazwa + "-ksef"));
        Baza.Wykonaj("update nex_wyp__kontrahenci set kh_nazwa='Warsztat Testowy',kh_nazwapelna='Warsztat Testowy Sp. z o.o.',kh_ulica='Długa',kh_nrdomu='5',kh_kod='00-950'," +
            "kh_miasto='Warszawa',kh_nip=@nip,kh_bankNumer='12 1020 1026 0000 1202 0300 0000' where kh_id=0", ("@nip", NipFirmy));
        Baza.Wykonaj("insert into nex_wyp__kontrahenci(kh_id,kh_symbol,kh_nazwa,kh_nazwapelna,kh_ulica,kh_nrdomu,kh_kod,kh_miasto,kh_nip) " +
            "values(901,'NABYWCA','Nabywca','Hurtownia Nabywca S.A.','Krakowska','10','30-001','Kraków','7740001454')");
        Baza.Wykonaj("insert into nex_wyp__towary(tw_id,tw_rodzaj,tw_symbol,tw_nazwa,tw_jm,tw_vatid) values(901,1,'OLEJ','Olej silnikowy 5W30','szt.',1000),(902,2,'USL','Wymiana oleju','usł.',1001)");
        // The helper makes its own KSeF tables at its first start.
        if ((int)Baza.Wartosc("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME='nex_wyp__sl_handlowcyCertyfikaty'") == 0) Uruchom("test", "1");
        byte[] pfx = File.ReadAllBytes(Path.Combine(Baza.Repo, "tests", "dane", "certyfikat.pfx"));
        string haslo = (string)Odbicie.Wywolaj(typeof(KSeF_ValraNex.Form_Handlowiec), "SzyfrujHaslo", "test", "cert-1");
        Baza.Wykonaj("insert into nex_wyp__sl_handlowcyCertyfikaty values(1,@c,@h,'cert-1',@c,@h,'cert-1')", ("@c", pfx), ("@h", haslo));
    }

    /// <summary>A sales invoice FV dok_id with a 23% and an 8% line, as the sales window stores it.</summary>
    public static void Faktura(int dokId, string magazyn = "MAG", bool offline = false)
    {
        Firma();
        Baza.Wykonaj("insert into nex_wyp_dokumenty(dok_id,dok_nrpelny,dok_mnem,dok_typ,dok_nrroz,dok_dataWystawienia,dok_dataOtrzymania,dok_miejsceWystawienia,dok_khid," +
            "dok_wartoscNetto,dok_wartoscBrutto,dok_zaplaconoForma,dok_zaplaconoPrzelewTermin,dok_OfflineKSeF) values(@id,@nr,'FV',10,@mag,@data,@data,'Warszawa',901,300,356,'Przelew 7 dni',@termin,@off)",
            ("@id", dokId), ("@nr", dokId + "/12/2026"), ("@mag", magazyn), ("@data", DateTime.Today), ("@termin", DateTime.Today.AddDays(7)), ("@off", offline));
        Baza.Wykonaj("insert into nex_wyp_dokumentyPozycje(dokp_id,dokp_dokid,dokp_lp,dokp_twid,dokp_nazwa,dokp_ilosc,dokp_cenaNettoPo,dokp_cenaBruttoPo,dokp_wartoscNetto,dokp_wartoscBrutto,dokp_vatid) " +
            "values(@id*10+1,@id,1,901,'Olej silnikowy 5W30',2,100,123,200,246,1000),(@id*10+2,@id,2,902,'Wymiana oleju',1,100,108,100,108,1001)", ("@id", dokId));
    }

    /// <summary>Runs the KSeF helper through its own Main and returns its log.</summary>
    public static string Uruchom(params string[] argumenty) => Uruchom(false, argumenty);

    /// <summary>The same, for a job that ends in an error: the window then stays open, and is closed once the error is logged.</summary>
    public static string UruchomZBledem(params string[] argumenty) => Uruchom(true, argumenty);

    static string Uruchom(bool zBledem, string[] argumenty)
    {
        Firma();
        string log = null;
        Okna.UruchomProgram<KSeF_ValraNex.Form1>(argumenty, f => log = ((KSeF_ValraNex.Form1)f).GetLog(),
            zamknij: f => zBledem && f is KSeF_ValraNex.Form1 && (bool)Odbicie.Pole(f, "WystapilKomunikatBledu") && f.ControlBox);
        return log;
    }
}
