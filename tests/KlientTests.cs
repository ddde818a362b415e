using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>
/// The client window (Program.klientAdd), opened as the main window's menu opens it (new client, client of the
/// selected order edited), in the standalone ValraNex mode with the default edition (Standard, subscription expired),
/// and its side windows: data by NIP (GUS), the registration certificate's 2D code, vehicles, discounts.
/// Rows of this class: ids 17000-17999, symbols "KL…".
/// </summary>
[Collection("baza")]
public class KlientTests
{
    static readonly object Ustawienia = Odbicie.Ustawienia(typeof(Program.klientAdd).Assembly);

    public KlientTests()
    {
        Odbicie.Ustaw(Ustawienia, "connectString", Baza.Polaczenie);
        Odbicie.Ustaw(Ustawienia, "programWspolpraca", "Tryb samodzielny ValraNex");
        Odbicie.Ustaw(Ustawienia, "programWybranyPrzeznaczenie", "Samochody");
        // The edition and subscription as installed: Standard, subscription expired.
        Odbicie.Ustaw(Ustawienia, "programStandard", true);
        Odbicie.Ustaw(Ustawienia, "programAbonamentData", 20000101L);
        // The window's size as first installed (the window keeps the last one), wide enough for the information panels.
        Odbicie.Ustaw(Ustawienia, "OknoKlient", new Size(1000, 700));
        Odbicie.Ustaw(Ustawienia, "OknoKlientInformatory", false);
        // As Start.cs: the user starts with no permission denied.
        if (Odbicie.Pole(Ustawienia, "programUprawnieniaTabela") == null)
        {
            DataTable uprawnienia = new DataTable("uprawnienia");
            uprawnienia.Columns.Add("upr_id", typeof(string));
            Odbicie.Ustaw(Ustawienia, "programUprawnieniaTabela", uprawnienia);
        }
        lock (Okna.Komunikaty) Okna.Komunikaty.Clear();
        if (Baza.Wartosc("select count(*) from nex_wyp__kontrahenci where kh_id=17000").ToString() != "0") return;
        Baza.Wykonaj("insert into nex_wyp__kontrahenci (kh_id, kh_symbol, kh_nazwa, kh_nazwapelna, kh_nip, kh_kod) values " +
            "(17000, 'KL17000', 'Serwis', 'Serwis Opon Kowalczyk', '526-000-17-00', '00-170'), (17999, 'KL17999', 'Inny', 'Inny klient', '', '')");
    }

    static T Kontrolka<T>(Form okno, string nazwa) => (T)Odbicie.Pole(okno, nazwa);

    static void Kliknij(Form okno, string przycisk) => Kontrolka<Button>(okno, przycisk).PerformClick();

    static string Komunikaty()
    {
        lock (Okna.Komunikaty) return string.Join("\n", Okna.Komunikaty);
    }

    /// <summary>
    /// Opens the client window made by nowe() with ShowDialog, as the main window's menu does, and runs the steps one
    /// per timer tick while it is open; closes it after the last one (an add or edit closes it itself).
    /// </summary>
    static void Klient(Func<Program.klientAdd> nowe, params Action<Program.klientAdd>[] kroki)
    {
        Exception blad = null;
        Okna.Uruchom(() =>
        {
            Program.klientAdd okno = nowe();
            int krok = 0;
            bool zajety = false;
            System.Windows.Forms.Timer zegar = new() { Interval = 250 };
            zegar.Tick += (s, e) =>
            {
                if (zajety || !okno.Visible) return;
                zajety = true;
                try
                {
                    if (krok < kroki.Length && blad == null) kroki[krok++](okno);
                    else { zegar.Stop(); okno.Close(); }
                }
                catch (Exception ex) { blad = ex; }
                zajety = false;
            };
            zegar.Start();
            try { okno.ShowDialog(); } finally { zegar.Dispose(); }
        }, limitSekund: 60);
        if (blad != null) throw blad;
    }

    /// <summary>When a window of type T opens (a dialog of the step that follows), hands it to akcja; closes it if still open.</summary>
    static void PrzyOtwarciu<T>(Action<T> akcja) where T : Form
    {
        System.Windows.Forms.Timer zegar = new() { Interval = 250 };
        zegar.Tick += (s, e) =>
        {
            T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
            if (f == null) return;
            zegar.Dispose();
            try { akcja(f); } finally { if (f.Visible) f.Close(); }
        };
        zegar.Start();
    }

    /// <summary>The rows of a query, each as its values joined by spaces (decimals without trailing zeros).</summary>
    static string[] Wiersze(string sql)
    {
        DataTable t = new();
        using (System.Data.SqlClient.SqlDataAdapter a = new(sql, Baza.Polaczenie)) a.Fill(t);
        return t.Rows.Cast<DataRow>().Select(w => string.Join(" ", w.ItemArray.Select(v => v is decimal d ? d.ToString("0.##") : v.ToString()))).ToArray();
    }

    /// <summary>
    /// Sets a key of the appSettings that Program.exe.config holds, for this process: Mono reads the file once, and its
    /// RefreshSection reads nothing anew, so the key goes into the configuration it keeps.
    /// </summary>
    static void KluczAppSettings(string klucz, string wartosc)
    {
        Type menedzer = Type.GetType("System.Configuration.ConfigurationManager, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
        object ustawienia = Odbicie.Pole(Odbicie.Pole(Odbicie.Pole(Odbicie.Pole(menedzer, "configSystem"), "Configuration"), "AppSettings"), "Settings");
        Odbicie.Wywolaj(ustawienia, "Remove", klucz);
        Odbicie.Wywolaj(ustawienia, "Add", klucz, wartosc);
    }

    static int Liczba(string sql, params (string, object)[] parametry) => Convert.ToInt32(Baza.Wartosc(sql, parametry));

    [Fact]
    public void MainWindowMenuOpensTheClientWindowForANewClientAndForTheSelectedOrdersClient()
    {
        if (Liczba("select count(*) from nex_wyp_SerZlecenia where zl_id=17002") == 0)
            Baza.Wykonaj("insert into nex_wyp_SerZlecenia (zl_id, zl_nrpelny, zl_khid, zl_dataOtwarcia, zl_wartoscNetto, zl_wartoscBrutto) values (17002, 'KL/Z2', 17000, @data, 0, 0)", ("@data", DateTime.Today));
        string nowy = null, poprawiany = null;
        Action<Form> menu(string pozycja, Action<Program.klientAdd> akcja) => okno =>
        {
            PrzyOtwarciu(akcja);
            Kontrolka<ToolStripMenuItem>(okno, pozycja).PerformClick();
        };

        // The main window as OknoGlowneTests starts it (Program.exe's Main), one step per timer tick.
        Odbicie.Wywolaj(typeof(OknoGlowneTests), "OknoGlowne", (object)new Action<Form>[]
        {
            menu("nowyKlientToolStripMenuItem", k => nowy = Kontrolka<Button>(k, "btDodaj").Text + " | " + k.symbol.Text),
            okno => Odbicie.Wywolaj(typeof(OknoGlowneTests), "ZaznaczWiersz", okno, "dgvSerwisGt", "KL/Z2"),
            menu("poprawKlientaToolStripMenuItem", k => poprawiany = k.Text.Split('-')[0].Trim() + " | " + Kontrolka<Button>(k, "btDodaj").Text + " | " + k.symbol.Text + " | " + k.nazwapelna.Text)
        });

        Assert.Equal("Dodaj | ", nowy);
        Assert.Equal("Popraw klienta | Popraw | KL17000 | Serwis Opon Kowalczyk", poprawiany);
    }

    [Fact]
    public void NewClientIsAddedDuplicatesAreRefusedAndTheEditSavesAndShowsItsPanels()
    {
        Klient(() => new Program.klientAdd(), k =>
        {
            k.symbol.Text = "KL17A";
            k.nazwapelna.Text = "Jan Kowalski Usługi";
            k.nip.Text = "111-222-17-44";
            k.kod.Text = "00-171";
            k.miejscowosc.Text = "Warszawa";
            k.ulica.Text = "Polna";
            k.nrdom.Text = "1";
            Kliknij(k, "btDodaj");
        });
        Assert.Equal(1, Liczba("select count(*) from nex_wyp__kontrahenci where kh_symbol='KL17A'"));
        Assert.Equal("", Komunikaty());
        int id = Liczba("select kh_id from nex_wyp__kontrahenci where kh_symbol='KL17A'");
        Assert.Equal("Jan Kowalski Usługi|111-222-17-44|Polna|10", Baza.Wartosc("select kh_nazwapelna+'|'+kh_nip+'|'+kh_ulica+'|'+cast(kh_krajId as varchar(5)) from nex_wyp__kontrahenci where kh_id=@id", ("@id", id)));

        // A second client with the same symbol, the same NIP written otherwise, or (without NIP) the same name and
        // postal code is refused, each with its message; the answer to the NIP and name questions is No.
        Dictionary<string, string> komunikaty = new();
        Action<Program.klientAdd> proba(string symbol, string nip, string nazwa, string kod) => k =>
        {
            lock (Okna.Komunikaty) Okna.Komunikaty.Clear();
            k.symbol.Text = symbol;
            k.nip.Text = nip;
            k.nazwapelna.Text = nazwa;
            k.kod.Text = kod;
            Kliknij(k, "btDodaj");
            komunikaty[symbol] = Komunikaty();
        };
        Klient(() => new Program.klientAdd(),
            proba("KL17A", "", "Ktoś inny", ""),
            proba("KL17B", "1112221744", "Jan Kowalski", ""),
            proba("KL17C", "", "Jan  Kowalski Usługi ", "00-171 "));
        Assert.Contains("Istnieje kontrahent o takim Symbolu", komunikaty["KL17A"]);
        Assert.Contains("Istnieje kontrahent o takim nr NIP", komunikaty["KL17B"]);
        Assert.Contains("Istnieje kontrahent z o takiej nazwie", komunikaty["KL17C"]);
        Assert.Equal(0, Liczba("select count(*) from nex_wyp__kontrahenci where kh_symbol in ('KL17B', 'KL17C') or (kh_symbol='KL17A' and kh_id<>@id)", ("@id", id)));

        // The client's sale, order and vehicle for the information panels.
        Baza.Wykonaj("insert into nex_wyp_dokumenty (dok_id, dok_nrpelny, dok_mnem, dok_typ, dok_dataWystawienia, dok_khid, dok_wartoscNetto, dok_wartoscBrutto) values (17001, 'KL/FV1', 'FV', 10, @data, @id, 100, 123)", ("@data", DateTime.Today), ("@id", id));
        Baza.Wykonaj("insert into nex_wyp_dokumentyPozycje (dokp_id, dokp_dokid, dokp_lp, dokp_Nazwa, dokp_ilosc, dokp_cenaBruttoPo, dokp_rabat) values (17001, 17001, 1, 'Olej 5W30', 1, 123, 0)");
        Baza.Wykonaj("insert into nex_wyp_SerZlecenia (zl_id, zl_nrpelny, zl_khid, zl_dataOtwarcia, zl_wartoscTowaryB, zl_wartoscUslugiB) values (17001, 'KL/Z1', @id, @data, 40, 60)", ("@data", DateTime.Today), ("@id", id));
        Baza.Wykonaj("insert into nex_wyp_pojazdy (poj_id, poj_khid, poj_nrrej, poj_marka, poj_model) values (17001, @id, 'WX17001', 'Skoda', 'Fabia')", ("@id", id));

        string tytul = null, nip = null, sprzedaz = null, zlecenia = null, pojazdy = null, poZmianieSymbolu = null;
        Klient(() => new Program.klientAdd { edycja = true, khid = id.ToString() },
            k =>
            {
                tytul = k.Text;
                nip = k.nip.Text;
                Kliknij(k, "btOdswiez");
                sprzedaz = Kontrolka<Label>(k, "laSprzedaz").Text;
                zlecenia = Kontrolka<Label>(k, "laZlecenia").Text;
                pojazdy = Kontrolka<Label>(k, "laPojazdy").Text;
            },
            // Another client's symbol is refused on edit too; the client's own one is not.
            k =>
            {
                k.symbol.Text = "KL17000";
                Kliknij(k, "btDodaj");
                poZmianieSymbolu = Komunikaty();
                k.symbol.Text = "KL17A";
                k.ulica.Text = "Długa";
                k.nrlok.Text = "3";
                Kliknij(k, "btDodaj");
            });

        Assert.StartsWith("Popraw klienta", tytul);
        Assert.Equal("111-222-17-44", nip);
        Assert.Equal("Sprzedaż: 1, Średnio: 123,00 pln", sprzedaz);
        Assert.Equal("Zlecenia: 1, Średnio: 100,00 pln", zlecenia);
        Assert.Equal("Pojazdów: 1", pojazdy);
        Assert.Contains("Istnieje kontrahent o takim Symbolu", poZmianieSymbolu);
        Assert.Equal("KL17A|Długa|3|Jan Kowalski Usługi", Baza.Wartosc("select kh_symbol+'|'+kh_ulica+'|'+kh_nrlokalu+'|'+kh_nazwapelna from nex_wyp__kontrahenci where kh_id=@id", ("@id", id)));
        Assert.Equal(1, Liczba("select count(*) from nex_wyp__kontrahenci where kh_symbol='KL17A'"));
    }

    [Fact]
    public void DataByNipFillsTheFieldsFromTheRegisterThenTheExpiredSubscriptionWipesThem()
    {
        // The register's stand-in answers from the file that the appSettings key gusPlik names (by default gus.txt
        // beside the program, which here is the test host): the key points at the copy beside the tests.
        KluczAppSettings("gusPlik", Path.Combine(AppContext.BaseDirectory, "gus.txt"));
        List<string> wypelnione = new();
        string[] poOdmowie = null;
        Klient(() => new Program.klientAdd(), k =>
        {
            TextBox[] pola = { k.symbol, k.nazwapelna, k.ulica, k.nrdom, k.nrlok, k.kod, k.miejscowosc, k.nip, k.email, k.textTelefon };
            // The phone is filled last: what the fields hold then is what the register gave.
            k.textTelefon.TextChanged += (s, e) => { if (k.textTelefon.Text != "") wypelnione.AddRange(pola.Select(p => p.Text)); };
            k.nip.Text = "123-456-32-18";
            PrzyOtwarciu<Program.GUS>(g => Kontrolka<Button>(g, "btPobierz").PerformClick());
            Kliknij(k, "btGus");
            poOdmowie = pola.Select(p => p.Text).ToArray();
        });

        Assert.True(wypelnione.Count > 0, Komunikaty());
        Assert.Equal(new[] { "PRZYKŁADOWA FIRMA HANDLOWA SPÓŁKA Z OGRANICZONĄ ODPOWIEDZIALNOŚCIĄ".Substring(0, 50), "PRZYKŁADOWA FIRMA HANDLOWA SPÓŁKA Z OGRANICZONĄ ODPOWIEDZIALNOŚCIĄ",
            "ul. Marszałkowska", "100", "12", "00-026", "Warszawa", "1234563218", "biuro@przykladowa.example", "221234567" }, wypelnione);
        Assert.Contains("Abonament na ulepszenia wygasł", Komunikaty());
        Assert.All(poOdmowie, p => Assert.Equal("", p));
    }

    // The 2D code of a registration certificate (Base64 of the NRV2E-packed UTF-16 text, '|'-separated), made for the
    // test: owner (field 16) PRÓBNA FIRMA SPÓŁKA Z O.O., 00-950 WARSZAWA, ŚWIĘTOKRZYSKA 12/7 (fields 21-26).
    const string KodDowodu = "3AMAANtYAAJDAPkxAHwAQXIw2x4yAO4zADQqzRIKNt0ANSavBjgeU98AVEpSALdPEyDfAFAWVwCdSZ0eE1l2SgpmLhq9RUeWOxZvKlUATAC7LjION35aABjeAUQ354f/Ou8t2/t7Es4GowRO4E9ILyAWaxNLMrOGfjcWTgBKdwoDXkYeQg4bzRZ6TXYWkxBLswMC5uueZw4HOfOZHgqcBrfODgNgDkC2rlLThsC+zEu2zK4ezqYXZqI2bDJBARMGG4GaMAYgFk62BwQPtHMSCr9D5kM33oMXBi9iOeEHwQ/M+4bMbg7nF9dhWgHBw4OeW5iqOLdQBnM7O5yjzAqWCpcIlhJmpqJzhxNLNjkPkSdnixMCShbHvGUyKlzLWscv9j9qZyIbMwaeOROXg3cON1kSmYKHHBcuawRynAfOLqsE8jh7hHCDIIF2cgIKBJaaxkgdUhBac0MmMAZkmsJXwlPnj8M0I7UPQhJJJJJU/w==";

    [Fact]
    public void RegistrationCodeFromTheScannerFillsTheOwnersFields()
    {
        string[] zKodu = null, zKoduZeZnakamiCzytnika = null;
        Klient(() => new Program.klientAdd(),
            k =>
            {
                // The reader's button is PRO only; the scanner's input still reaches the hidden field.
                Kliknij(k, "btCzytnik");
                TextBox fz = Kontrolka<TextBox>(k, "fz");
                fz.Text = KodDowodu;
                Odbicie.Wywolaj(k, "fz_KeyUp", fz, new KeyEventArgs(Keys.Return));
                zKodu = new[] { k.symbol.Text, k.nazwapelna.Text, k.kod.Text, k.miejscowosc.Text, k.ulica.Text, k.nrdom.Text, k.nrlok.Text, fz.Text };
            },
            // A scanner's leading character and trailing characters are cut off until the code decodes.
            k =>
            {
                foreach (TextBox t in new[] { k.symbol, k.nazwapelna, k.kod, k.miejscowosc, k.ulica, k.nrdom, k.nrlok }) t.Text = "";
                TextBox fz = Kontrolka<TextBox>(k, "fz");
                fz.Text = "]" + KodDowodu + "E0T";
                Odbicie.Wywolaj(k, "fz_KeyUp", fz, new KeyEventArgs(Keys.Return));
                zKoduZeZnakamiCzytnika = new[] { k.symbol.Text, k.nazwapelna.Text, k.kod.Text, k.miejscowosc.Text, k.ulica.Text, k.nrdom.Text, k.nrlok.Text, fz.Text };
            });

        string[] oczekiwane = { "PRÓBNA FIRMA SPÓŁKA Z O.O.", "PRÓBNA FIRMA SPÓŁKA Z O.O.", "00-950", "WARSZAWA", "ŚWIĘTOKRZYSKA", "12", "7", "" };
        Assert.Contains("Opcja dostępna tylko w wersji PRO.", Komunikaty());
        Assert.Equal(oczekiwane, zKodu);
        Assert.Equal(oczekiwane, zKoduZeZnakamiCzytnika);
    }

    [Fact]
    public void VehiclesWindowListsTheClientsVehiclesAndSavesTheChanges()
    {
        Baza.Wykonaj("delete from nex_wyp_pojazdy where poj_id between 17100 and 17199 or poj_khid=17000");
        Baza.Wykonaj("insert into nex_wyp_pojazdy (poj_id, poj_khid, poj_nrrej, poj_marka, poj_model) values (17101, 17000, 'WX17101', 'Skoda', 'Fabia'), (17102, 17999, 'KR17102', 'Fiat', 'Panda')");
        List<string> lista = null;
        string pojazdow = null;

        Klient(() => new Program.klientAdd { edycja = true, khid = "17000" }, k =>
        {
            PrzyOtwarciu<Program.pojazdy>(p =>
            {
                DataTable tabela = Kontrolka<DataTable>(p, "tabela");
                lista = tabela.Rows.Cast<DataRow>().Select(r => r["poj_nrrej"] + " " + r["poj_marka"] + " " + r["poj_model"]).ToList();
                tabela.Rows[0]["poj_model"] = "Octavia";
                DataRow nowy = tabela.NewRow();
                nowy["poj_nrrej"] = "WX17103";
                nowy["poj_marka"] = "Toyota";
                nowy["poj_vin"] = "JTD17103";
                tabela.Rows.Add(nowy);
                tabela.Rows.Add(tabela.NewRow()); // an empty new row is not saved
                Kliknij(p, "btZapisz");
            });
            Kliknij(k, "btPojazdy");
            pojazdow = Kontrolka<Label>(k, "laPojazdy").Text;
        });

        Assert.Equal(new[] { "WX17101 Skoda Fabia" }, lista);
        Assert.Equal(new[] { "WX17101 Skoda Octavia ", "WX17103 Toyota  JTD17103" }, Wiersze("select poj_nrrej+' '+isnull(poj_marka,'')+' '+isnull(poj_model,'')+' '+isnull(poj_vin,'') from nex_wyp_pojazdy where poj_khid=17000 order by poj_nrrej"));
        Assert.Equal("KR17102 Fiat Panda", Baza.Wartosc("select poj_nrrej+' '+poj_marka+' '+poj_model from nex_wyp_pojazdy where poj_id=17102"));
        Assert.Equal("Pojazdów: 2", pojazdow);
        Assert.Equal("", Komunikaty());
    }

    [Fact]
    public void DiscountsWindowListsTheClientsDiscountsAndSavesThem()
    {
        if (Baza.Wartosc("select count(*) from nex_wyp__towary where tw_id=17001").ToString() == "0")
            Baza.Wykonaj("insert into nex_wyp__towary (tw_id, tw_rodzaj, tw_symbol, tw_nazwa) values (17001, 1, 'KL-OLEJ', 'Olej 5W30')");
        Baza.Wykonaj("delete from nex_wyp__kontrahenciRabat where khr_khid in (17000, 17999)");
        Baza.Wykonaj("insert into nex_wyp__kontrahenciRabat (khr_id, khr_khid, khr_twid, khr_rabat, khr_cenaNetto) values (17001, 17000, 0, 5, 0), (17002, 17999, 0, 7, 0)");
        List<string> lista = null;

        Klient(() => new Program.klientAdd { edycja = true, khid = "17000" }, k =>
        {
            PrzyOtwarciu<Program.kontrahenciRabat>(r =>
            {
                DataGridView dgv = Kontrolka<DataGridView>(r, "dgvRabaty");
                lista = dgv.Rows.Cast<DataGridViewRow>().Where(w => !w.IsNewRow).Select(w => string.Join(" | ", w.Cells.Cast<DataGridViewCell>().Select(c => $"{c.Value:0.##}"))).ToList();
                DataTable rabaty = Kontrolka<DataTable>(r, "rabaty");
                DataRow nowy = rabaty.NewRow();
                nowy["khr_twid"] = 17001m;
                nowy["khr_rabat"] = 10m;
                nowy["khr_cenaNetto"] = 99.5m;
                rabaty.Rows.Add(nowy);
                rabaty.Rows.Add(rabaty.NewRow()); // no discount and no price: not saved
                Kliknij(r, "btZapisz");
            });
            Kliknij(k, "btRabat");
        });

        Assert.Equal(new[] { "0 | 5 | 0" }, lista);
        Assert.Equal(new[] { "0 5 0", "17001 10 99,5" }, Wiersze("select khr_twid, khr_rabat, khr_cenaNetto from nex_wyp__kontrahenciRabat where khr_khid=17000 order by khr_twid"));
        Assert.Equal(1, Liczba("select count(*) from nex_wyp__kontrahenciRabat where khr_khid=17999 and khr_rabat=7"));
        Assert.Equal("", Komunikaty());
    }
}
