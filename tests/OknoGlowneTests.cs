/*
 * Exercises the main program's Form1 by invoking Program.exe's entry point on Okna's shared UI
 * thread and feeding it a list of steps, one per timer tick, once the window has finished loading.
 * Each test seeds its own rows with ids 12000-12999 through Baza and drives controls found by name
 * through Odbicie reflection: combo boxes, tabs, grids, menu items and buttons. What a step reads
 * goes into locals that are asserted after the window has closed. Okna answers message boxes and
 * collects their texts, and settings a test changes are restored in finally blocks.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>
/// Main window of the main program (Program.Form1), started through Program.exe's own Main: the order, reservation
/// and sales lists, and its menu items (KSeF, product card, fiscal daily report). Rows of this class: ids 12000-12999,
/// numbers "OG/…".
/// </summary>
[Collection("baza")]
public class OknoGlowneTests
{
    /// <summary>
    /// Settings.Default of the main program's assembly, fetched once, and the same static object
    /// the started program uses, since it runs in this process.
    /// </summary>
    static readonly object Ustawienia = Odbicie.Ustawienia(typeof(Program.Form1).Assembly);
    static readonly DateTime Dzis = DateTime.Today;
    /// <summary>
    /// Midnight on the first day of the current month, the reference for dates that must fall just
    /// inside or just outside the month.
    /// </summary>
    static readonly DateTime PoczatekMiesiaca = new DateTime(Dzis.Year, Dzis.Month, 1);

    public OknoGlowneTests()
    {
        // xUnit creates a new instance for each test, so the connection setting and the collected
        // message texts are reset before every test.
        Odbicie.Ustaw(Ustawienia, "connectString", Baza.Polaczenie);
        lock (Okna.Komunikaty) Okna.Komunikaty.Clear();
        // Contractor 12000 and vehicles 12001 and 12002 are shared by every test of the class, and
        // the count check inserts them only once per database.
        if (Baza.Wartosc("select count(*) from nex_wyp__kontrahenci where kh_id=12000").ToString() == "0")
        {
            Baza.Wykonaj("insert into nex_wyp__kontrahenci (kh_id, kh_symbol, kh_nazwa) values (12000, 'OG', 'Jan Nowak')");
            Baza.Wykonaj("insert into nex_wyp_pojazdy (poj_id, poj_nrrej, poj_marka, poj_model) values (12001, 'WA12001', 'Skoda', 'Octavia'), (12002, 'KR12002', 'Fiat', 'Panda')");
        }
    }

    /// <summary>
    /// Starts the main program through its Main (as Program.exe starts); once the window has loaded its lists, runs
    /// the steps one per timer tick, so the window handles its messages between them, then closes the window.
    /// </summary>
    static void OknoGlowne(params Action<Form>[] kroki)
    {
        Exception blad = null;
        // The whole program runs inside Okna.Uruchom's action on the UI thread, so this timer
        // ticks on that thread while Main's message loop runs.
        Okna.Uruchom(() =>
        {
            int krok = 0;
            // Guards against reentry: a step that opens a dialog or message box runs a nested
            // message loop, in which further ticks still fire.
            bool zajety = false;
            System.Windows.Forms.Timer zegar = new() { Interval = 250 };
            zegar.Tick += (s, e) =>
            {
                Form okno = Application.OpenForms.OfType<Program.Form1>().FirstOrDefault();
                // Steps wait until Form1 is open and its wczytuje field is false, so none of them
                // runs against half-loaded lists.
                if (zajety || okno == null || (bool)Odbicie.Pole(okno, "wczytuje")) return;
                zajety = true;
                try
                {
                    // Runs one step per tick. After the last step, or once a step has thrown, the
                    // next tick stops the timer and closes the window, and Okna.Uruchom allows
                    // Main up to 90 s to return.
                    if (krok < kroki.Length && blad == null) kroki[krok++](okno);
                    else { zegar.Stop(); okno.Close(); }
                }
                catch (Exception ex) { blad = ex; }
                zajety = false;
            };
            zegar.Start();
            // Invoked with null arguments, which works only for a parameterless Main.
            try { typeof(Program.Form1).Assembly.EntryPoint.Invoke(null, null); }
            finally { zegar.Dispose(); }
        }, limitSekund: 90);
        // A step's exception is caught on the UI thread and rethrown here on the test thread once
        // the program has ended.
        if (blad != null) throw blad;
    }

    /// <summary>When a window of type T opens (a dialog of the step that follows), hands it to akcja, then closes it.</summary>
    static void PrzyOtwarciu<T>(Action<T> akcja) where T : Form
    {
        // Must be set up before the click that opens the dialog, because the dialog blocks that
        // step and only this timer, ticking in the dialog's loop, can reach it.
        System.Windows.Forms.Timer zegar = new() { Interval = 250 };
        zegar.Tick += (s, e) =>
        {
            // Only a visible form counts, so the dialog is handled once it is shown and not while
            // it is still being built.
            T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
            if (f == null) return;
            // Disposed before akcja runs, so no later tick handles the same dialog again.
            zegar.Dispose();
            // The dialog is closed even when akcja throws, which lets the blocked click return.
            try { akcja(f); } finally { f.Close(); }
        };
        zegar.Start();
    }

    /// <summary>
    /// Controls are non-public fields of the form, read by name, and a wrong name throws
    /// MissingMemberException.
    /// </summary>
    static T Kontrolka<T>(Form okno, string nazwa) => (T)Odbicie.Pole(okno, nazwa);

    /// <summary>
    /// The text must match an entry exactly, spacing included, since "-  miesiąc" has two spaces.
    /// </summary>
    static void Wybierz(Form okno, string combo, string pozycja) => Kontrolka<ComboBox>(okno, combo).SelectedItem = pozycja;

    static void Zakladka(Form okno, string nazwa) => Kontrolka<TabControl>(okno, "tabZlecenia").SelectedTab = Kontrolka<TabPage>(okno, nazwa);

    static void Kliknij(Form okno, string nazwa)
    {
        object k = Odbicie.Pole(okno, nazwa);
        // Menu items are ToolStripItems; anything else is cast to Button, so another control type
        // fails here.
        if (k is ToolStripItem t) t.PerformClick(); else ((Button)k).PerformClick();
    }

    /// <summary>The numbers of this class's rows in a list, in the order shown.</summary>
    static List<string> Numery(Form okno, string tabela, string prefiks) =>
        Kontrolka<DataGridView>(okno, tabela).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Numer"].Value?.ToString() ?? "").Where(n => n.StartsWith(prefiks)).ToList();

    static void ZaznaczWiersz(Form okno, string tabela, string numer)
    {
        DataGridView g = Kontrolka<DataGridView>(okno, tabela);
        // Setting CurrentCell makes the row current as a click would, so handlers tied to the
        // current row run; First throws if the number is not listed.
        g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Numer"].Value?.ToString() == numer).Cells["Numer"];
    }

    static string Komunikaty()
    {
        lock (Okna.Komunikaty) return string.Join("\n", Okna.Komunikaty);
    }

    /// <summary>
    /// Every order belongs to contractor 12000 and vehicle 12001 with net 100 and gross 123, and
    /// only the id, number and opening date vary.
    /// </summary>
    static void Zlecenie(int id, string numer, DateTime data) =>
        Baza.Wykonaj("insert into nex_wyp_SerZlecenia (zl_id, zl_nrpelny, zl_khid, zl_pojid, zl_dataOtwarcia, zl_wartoscNetto, zl_wartoscBrutto) values (@id, @nr, 12000, 12001, @data, 100, 123)",
            ("@id", id), ("@nr", numer), ("@data", data));

    /// <summary>
    /// Start and stop are stored as twelve-digit yyyyMMddHHmm text, and rez_nr reuses the id.
    /// </summary>
    static void Rezerwacja(int id, string numer, DateTime od, DateTime @do) =>
        Baza.Wykonaj("insert into nex_wyp__rezerwacje (rez_id, rez_nr, rez_nrpelny, rez_pojazd, rez_platnikid, rez_start, rez_stop, rez_dozaplaty) values (@id, @id, @nr, 12002, 12000, @od, @do, 300)",
            ("@id", id), ("@nr", numer), ("@od", od.ToString("yyyyMMddHHmm")), ("@do", @do.ToString("yyyyMMddHHmm")));

    /// <summary>
    /// Documents are dated today with net 100 and gross 123 for contractor 12000; the mnemonic and
    /// type decide which list shows them.
    /// </summary>
    static void Dokument(int id, string mnem, int typ, string numer) =>
        Baza.Wykonaj("insert into nex_wyp_dokumenty (dok_id, dok_nrpelny, dok_mnem, dok_typ, dok_rodzaj, dok_dataWystawienia, dok_khid, dok_wartoscNetto, dok_wartoscBrutto) values (@id, @nr, @mnem, @typ, 1, @data, 12000, 100, 123)",
            ("@id", id), ("@nr", numer), ("@mnem", mnem), ("@typ", typ), ("@data", Dzis));

    /// <summary>
    /// Helper programs where the main program looks for them, in a folder beside its start folder, copied from the
    /// build output: the KSeF helper (its settings file pointed at the test database), the fiscal printers' stand-in.
    /// </summary>
    static void Programy(string start, params string[] katalogi)
    {
        foreach (string katalog in katalogi)
        {
            // Each listed folder is copied from the build output under out into the same-named
            // folder beside the start folder.
            string zrodlo = Path.Combine(Baza.Repo, "out", katalog), cel = Path.Combine(start, katalog);
            Directory.CreateDirectory(cel);
            foreach (string plik in Directory.GetFiles(zrodlo).Where(p => !p.EndsWith(".log") && !p.EndsWith("ustawienia.txt")))
            {
                string kopia = Path.Combine(cel, Path.GetFileName(plik));
                // Copies only files that are missing or whose modification time differs, so
                // repeated runs reuse earlier copies.
                if (!File.Exists(kopia) || File.GetLastWriteTimeUtc(kopia) != File.GetLastWriteTimeUtc(plik)) File.Copy(plik, kopia, true);
            }
            // The ksef copy gets its own ustawienia.txt, holding only the test connection string
            // and a newline.
            if (katalog == "ksef") File.WriteAllText(Path.Combine(cel, "ustawienia.txt"), Baza.Polaczenie + "\n");
        }
    }

    [Fact]
    public void OrderRangeCurrentMonthAndAnyListTheOrdersOfThoseDays()
    {
        // At 18:00 on the last day of the current month, so it is inside the month.
        Zlecenie(12001, "OG/Z1", PoczatekMiesiaca.AddMonths(1).AddDays(-1).AddHours(18));
        // Twelve hours before the month starts, at noon on the last day of the previous month, so
        // only an open range lists it.
        Zlecenie(12002, "OG/Z2", PoczatekMiesiaca.AddHours(-12));
        // Far in the past, so it appears only under Dowolny.
        Zlecenie(12003, "OG/Z3", new DateTime(2015, 3, 10));
        List<string> naStarcie = null, dowolny = null, biezacyMiesiac = null;

        OknoGlowne(
            okno => naStarcie = Numery(okno, "dgvSerwisGt", "OG/Z"),
            okno => Wybierz(okno, "cbZlecZakresDat", "Dowolny"),
            okno => dowolny = Numery(okno, "dgvSerwisGt", "OG/Z"),
            okno => Wybierz(okno, "cbZlecZakresDat", "Bieżący miesiąc"),
            okno => biezacyMiesiac = Numery(okno, "dgvSerwisGt", "OG/Z"));

        // The window opens with the current month's range, so only Z1 is listed.
        Assert.Equal(new[] { "OG/Z1" }, naStarcie);
        // Under Dowolny all three are listed, oldest opening date first.
        Assert.Equal(new[] { "OG/Z3", "OG/Z2", "OG/Z1" }, dowolny);
        Assert.Equal(new[] { "OG/Z1" }, biezacyMiesiac);
        // Empty means no message box appeared during the whole run.
        Assert.Equal("", Komunikaty());
    }

    [Fact]
    public void ReservationRangeAndMonthShiftListTheReservationsAndTheCurrentOnesItems()
    {
        // R1 spans the first three days of this month.
        Rezerwacja(12001, "OG/R1", PoczatekMiesiaca.AddHours(9), PoczatekMiesiaca.AddDays(2).AddHours(17));
        // R2 lies five to seven days into next month, so only "+ miesiąc" brings it in.
        Rezerwacja(12002, "OG/R2", PoczatekMiesiaca.AddMonths(1).AddDays(4).AddHours(9), PoczatekMiesiaca.AddMonths(1).AddDays(6).AddHours(17));
        // R1's single item, which dgvRezerwacjaPozycje must list once R1 is the current row.
        Baza.Wykonaj("insert into nex_wyp__rezerwacjePozycje (rezp_rezid, rezp_lp, rezp_Nazwa, rezp_rodzaj, rezp_licz, rezp_czas, rezp_ilosc, rezp_cenaBruttoPo) values (12001, 1, 'Fotelik', 'T', 1, 3, 1, 10)");
        List<string> biezacy = null, nastepny = null, poprzedni = null, pozycje = null, pojazdy = null;

        OknoGlowne(
            okno => Zakladka(okno, "tabPageWypozyczalnia"),
            okno =>
            {
                biezacy = Numery(okno, "dgvZleceniaLista", "OG/R");
                ZaznaczWiersz(okno, "dgvZleceniaLista", "OG/R1");
            },
            okno =>
            {
                pozycje = Kontrolka<DataGridView>(okno, "dgvRezerwacjaPozycje").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Nazwa"].Value.ToString()).ToList();
                Wybierz(okno, "cbRezZakres", "+ miesiąc");
            },
            okno =>
            {
                nastepny = Numery(okno, "dgvZleceniaLista", "OG/R");
                // After the shift the calendar's owners must include R2's vehicle, shown as plate,
                // make and model.
                pojazdy = Kontrolka<DevComponents.DotNetBar.Schedule.CalendarView>(okno, "calendarView1").DisplayedOwners.ToList();
                // Going back one month from next month returns to the current one, where only R1
                // lies.
                Wybierz(okno, "cbRezZakres", "-  miesiąc");
            },
            okno => poprzedni = Numery(okno, "dgvZleceniaLista", "OG/R"));

        Assert.Equal(new[] { "OG/R1" }, biezacy);
        Assert.Equal(new[] { "Fotelik" }, pozycje);
        Assert.Equal(new[] { "OG/R2" }, nastepny);
        Assert.Contains("KR12002 Fiat Panda", pojazdy);
        Assert.Equal(new[] { "OG/R1" }, poprzedni);
        Assert.Equal("", Komunikaty());
    }

    [Fact]
    public void MonthShiftCoversTheWholeMonthItLandsOn()
    {
        // March 31st: after "Luty br." + 1 month and after "Kwiecień br." - 1 month the range is the whole of March.
        DateTime ostatniMarca = new DateTime(Dzis.Year, 3, 31);
        // A two-hour reservation on the last day of March, so each shifted range must reach that
        // month's final day.
        Rezerwacja(12031, "OG/M1", ostatniMarca.AddHours(10), ostatniMarca.AddHours(12));
        List<string> zLutego = null, zKwietnia = null;

        OknoGlowne(
            okno => Zakladka(okno, "tabPageWypozyczalnia"),
            okno => Wybierz(okno, "cbRezZakres", "Luty br."),
            okno => Wybierz(okno, "cbRezZakres", "+ miesiąc"),
            okno => zLutego = Numery(okno, "dgvZleceniaLista", "OG/M"),
            okno => Wybierz(okno, "cbRezZakres", "Kwiecień br."),
            okno => Wybierz(okno, "cbRezZakres", "-  miesiąc"),
            okno => zKwietnia = Numery(okno, "dgvZleceniaLista", "OG/M"));

        Assert.Equal(new[] { "OG/M1" }, zLutego);
        Assert.Equal(new[] { "OG/M1" }, zKwietnia);
    }

    [Fact]
    public void SalesListShowsTheSalesDocumentsOnly()
    {
        Dokument(12001, "FV", 10, "OG/S-FV1");
        Dokument(12002, "PA", 15, "OG/S-PA1");
        // FV and PA must be listed and FZ left out, as asserted below.
        Dokument(12003, "FZ", 1010, "OG/S-FZ1");
        List<string> numery = null;
        string brutto = null;

        OknoGlowne(
            okno => Zakladka(okno, "tabPageSprzedaz"),
            okno =>
            {
                numery = Numery(okno, "dgvSprzedazFV", "OG/S");
                // FormattedValue applies the column's formatting, giving the text for gross 123.
                brutto = Kontrolka<DataGridView>(okno, "dgvSprzedazFV").Rows.Cast<DataGridViewRow>().First(r => r.Cells["Numer"].Value.ToString() == "OG/S-FV1").Cells["Razem brutto"].FormattedValue.ToString();
            });

        Assert.Equal(new[] { "OG/S-FV1", "OG/S-PA1" }, numery);
        Assert.Equal("123,00", brutto);
    }

    [Fact]
    public void KsefCheckRunsTheHelpersTestOnTheDatabase()
    {
        // The program starts the helper from AppContext.BaseDirectory\ksef (here the tests' folder).
        Programy(AppContext.BaseDirectory, "ksef");
        // A database at version 3 lacks the error table: the helper makes it at start (a new one makes all tables).
        if (Baza.Wartosc("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME='nex_wyp_dokumentyKsefBledy'").ToString() != "0")
        {
            // Dropping the table and setting version 3 returns the database to the state the
            // helper upgrades from, whatever earlier tests left.
            Baza.Wykonaj("drop table nex_wyp_dokumentyKsefBledy");
            Baza.Wykonaj("update nex_wyp_ustawienia set us_wartosc4='3' where us_id=2000");
        }

        OknoGlowne(okno => Kliknij(okno, "inicjalizujSprawdzKSeFToolStripMenuItem"));

        // Version 4 and the recreated table show that the helper ran against the test database
        // named in its ustawienia.txt.
        Assert.Equal("4", Baza.Wartosc("select us_wartosc4 from nex_wyp_ustawienia where us_id=2000"));
        Assert.Equal("1", Baza.Wartosc("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME='nex_wyp_dokumentyKsefBledy'").ToString());
        Assert.Equal("", Komunikaty());
    }

    [Fact]
    public void KsefSendAndOfflineQrAreRefusedWithoutSubscriptionOtherTypesAndLockedDocuments()
    {
        Dokument(12011, "FV", 10, "OG/FV11");
        Dokument(12012, "PA", 15, "OG/PA11");
        Dokument(12013, "FV", 10, "OG/FV12");
        // A nex_wyp_zdok row for document 12013 held by another user and computer is the lock that
        // OG/FV12 must hit.
        Baza.Wykonaj("insert into nex_wyp_zdok (zd_uzytkownik, zd_komp, zd_program, zd_dokid, zd_czas) values ('Nowak Anna', 'KASA2', 'SerwisGT', '12013', @czas)", ("@czas", DateTime.Now));
        Dictionary<string, string> komunikaty = new();
        // Each step clears the collected texts first, so each dictionary entry, keyed by row and
        // button name, holds only that click's messages.
        Action<Form> przycisk(string wiersz, string nazwa) => okno =>
        {
            lock (Okna.Komunikaty) Okna.Komunikaty.Clear();
            ZaznaczWiersz(okno, "dgvSprzedazFV", wiersz);
            Kliknij(okno, nazwa);
            komunikaty[wiersz + " " + nazwa] = Komunikaty();
        };

        OknoGlowne(
            okno => Zakladka(okno, "tabPageSprzedaz"),
            przycisk("OG/FV11", "KsefWyslijOnline"),
            przycisk("OG/FV11", "ksefOffline"),
            przycisk("OG/FV11", "ribbonButton179"),
            przycisk("OG/PA11", "KsefWyslijOnline"),
            przycisk("OG/PA11", "ksefOffline"),
            przycisk("OG/FV12", "KsefWyslijOnline"));

        foreach (string przyciskFV in new[] { "KsefWyslijOnline", "ksefOffline", "ribbonButton179" })
            Assert.Contains("Opcja dostępna dla posiadaczy aktualnego abonamentu.", komunikaty["OG/FV11 " + przyciskFV]);
        foreach (string przyciskPA in new[] { "KsefWyslijOnline", "ksefOffline" })
            Assert.Contains("Do KSeF wysyłamy dokumenty typu: FV, FVkr, FVp i FVM.", komunikaty["OG/PA11 " + przyciskPA]);
        // A document open in another window stays locked: the send stops at the lock, before the subscription check.
        Assert.Contains("Dokument zablokowany przez", komunikaty["OG/FV12 KsefWyslijOnline"]);
        Assert.DoesNotContain("abonamentu", komunikaty["OG/FV12 KsefWyslijOnline"]);
        // The lock row is still there after the refused send.
        Assert.Equal("1", Baza.Wartosc("select count(*) from nex_wyp_zdok where zd_dokid='12013'").ToString());
    }

    [Fact]
    public void ProductCardShowsTheSelectedOrdersItemsAndNeedsItsPermission()
    {
        Zlecenie(12021, "OG/K1", Dzis);
        Zlecenie(12022, "OG/K2", Dzis);
        // K2 has two items, gross 123 and 2 x 40 = 80, 203 in all, which laRazem must show; K1's
        // item must not appear on K2's card.
        Baza.Wykonaj("insert into nex_wyp_SerZleceniaPozycje (zlp_id, zlp_zlid, zlp_lp, zlp_twid, zlp_rodzaj, zlp_nazwa, zlp_ilosc, zlp_cenaBruttoPo, zlp_wartoscBrutto) values " +
            "(12021, 12021, 1, 0, 'J', 'Mycie', 1, 50, 50), (12022, 12022, 1, 0, 'J', 'Wymiana oleju', 1, 123, 123), (12023, 12022, 2, 0, 'J', 'Wymiana filtra', 2, 40, 80)");
        string tytul = null, razem = null;
        List<string> pozycje = null;
        DataTable uprawnienia = null;

        try
        {
            OknoGlowne(
                okno =>
                {
                    ZaznaczWiersz(okno, "dgvSerwisGt", "OG/K2");
                    // Set up before the click below, so its timer is already running when the card
                    // opens.
                    PrzyOtwarciu<Program.zlecenieBB>(karta =>
                    {
                        tytul = karta.Text;
                        pozycje = Kontrolka<DataGridView>(karta, "dgvPozycje").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Nazwa"].Value.ToString()).ToList();
                        razem = Kontrolka<Label>(karta, "laRazem").Text;
                    });
                    Kliknij(okno, "kartaProduktowToolStripMenuItem");
                },
                // A user denied permission 91200002 gets no card.
                okno =>
                {
                    // The program's permission table is read from the shared settings; adding a
                    // row with the id denies that permission for the rest of the run.
                    uprawnienia = (DataTable)Odbicie.Pole(Ustawienia, "programUprawnieniaTabela");
                    uprawnienia.Rows.Add("91200002");
                    Kliknij(okno, "kartaProduktowToolStripMenuItem");
                });
        }
        finally
        {
            // The added row is removed even when the run fails, because the settings object
            // outlives this test, and the null check covers a run that never reached the second
            // step.
            foreach (DataRow r in uprawnienia?.Select("upr_id='91200002'") ?? new DataRow[0]) uprawnienia.Rows.Remove(r);
        }

        Assert.Equal("Karta produktów zlecenia OG/K2", tytul);
        Assert.Equal(new[] { "Wymiana oleju", "Wymiana filtra" }, pozycje);
        Assert.Contains("203,00", razem);
        Assert.Contains("Nie masz uprawnień do tej czynności", Komunikaty());
    }

    [Fact]
    public void FiscalDailyReportRunsThePrintersProgramWithTheConnectionRdOneAndInitials()
    {
        // The program starts the printers' programs from Application.StartupPath (here the test host's folder): they
        // are put there for this test only.
        string start = Application.StartupPath;
        // Only folders that were absent before the test are remembered, so the finally block
        // deletes what this test created and leaves existing folders.
        string[] katalogi = new[] { "drNovitus", "drPosnet" }.Where(k => !Directory.Exists(Path.Combine(start, k))).ToArray();
        Programy(start, "drNovitus", "drPosnet");
        string novitus = Path.Combine(start, "drNovitus", "novitus.log"), posnet = Path.Combine(start, "drPosnet", "Posnet.log");
        File.Delete(novitus);
        // Old logs are deleted so that each log holds only this run's line, which Single below
        // requires.
        File.Delete(posnet);
        // The original values are kept for the finally block, because Ustawienia is shared by
        // every test of the class.
        object drukarka = Odbicie.Pole(Ustawienia, "DfDrukarka"), uzytkownik = Odbicie.Pole(Ustawienia, "programUzytkownikNazwiskoImie");
        string[] novitusLog, posnetLog;
        try
        {
            // The initials go to the printer without Polish letters.
            Odbicie.Ustaw(Ustawienia, "programUzytkownikNazwiskoImie", "Łoś Żaneta");
            // With no printer chosen, the first click must only show a message; each of the two
            // later clicks must run one printer's program.
            Odbicie.Ustaw(Ustawienia, "DfDrukarka", "Wybierz drukarkę fiskalną");
            OknoGlowne(
                okno => Kliknij(okno, "raportDobowyFiskalnyToolStripMenuItem"),
                okno => Odbicie.Ustaw(Ustawienia, "DfDrukarka", "Novitus XML online"),
                okno => Kliknij(okno, "raportDobowyFiskalnyToolStripMenuItem"),
                okno => Odbicie.Ustaw(Ustawienia, "DfDrukarka", "Posnet online"),
                okno => Kliknij(okno, "raportDobowyFiskalnyToolStripMenuItem"));
            novitusLog = File.ReadAllLines(novitus);
            posnetLog = File.ReadAllLines(posnet);
        }
        finally
        {
            Odbicie.Ustaw(Ustawienia, "DfDrukarka", drukarka);
            Odbicie.Ustaw(Ustawienia, "programUzytkownikNazwiskoImie", uzytkownik);
            foreach (string k in katalogi) Directory.Delete(Path.Combine(start, k), true);
        }

        // Each printer program must log a command line ending with the quoted connection string,
        // RD, 1 and the initials LZ from "Łoś Żaneta".
        string argumenty = "\"" + Baza.Polaczenie + "\" \"RD\" \"1\" \"LZ\"";
        Assert.EndsWith(argumenty, novitusLog.Single());
        Assert.EndsWith(argumenty, posnetLog.Single());
        // With no printer chosen in the settings, nothing is started.
        Assert.Contains("Nie wybrano drukarki fiskalnej w ustawieniach programu", Komunikaty());
    }
}
