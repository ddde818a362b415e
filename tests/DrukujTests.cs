/*
 * Drives the program's print window inside the test process, on a Windows Forms UI thread run by
 * Okna, and checks what it produces. The constructor saves and overrides program settings through
 * reflection and, once per database, seeds a client, a vehicle, orders, invoices, a receipt and a
 * reservation; Dispose puts the settings back. Each test opens the window through Wydruk or
 * through the real main window. Before the step that blocks in a modal loop, it arms a polling
 * timer (PrzyWydruku, PrzyOtwarciu), since only such a timer can act inside that loop. Results are
 * kept in locals on the UI thread and asserted after the window has closed.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>
/// Print window (Program.Drukuj) opened as the main window opens it: the chosen template filled with the document's
/// data (the HTML it writes to the temp folder), "save as PDF", the fiscal receipt on the printer stand-in, and the
/// e-mail of the printed document (slownikiEmail, wyslijEmailEdycja). Rows of this class: ids 14000-14999, numbers
/// "DR/…".
/// </summary>
[Collection("baza")]
public class DrukujTests : IDisposable
{
    /// <summary>
    /// The program's settings object, got through Odbicie from the assembly holding Program.Drukuj.
    /// Its fields are read and set by name, and being static it is the same object for every test
    /// of the class.
    /// </summary>
    static readonly object Ustawienia = Odbicie.Ustawienia(typeof(Program.Drukuj).Assembly);
    /// <summary>
    /// Read once, so the dates seeded in the constructor and those built in the asserts come from
    /// the same day even if a run crosses midnight.
    /// </summary>
    static readonly DateTime Dzis = DateTime.Today;
    /// <summary>
    /// A per-run file name. The constructor passes it in POSNET_PLIK, and the fiscal test reads the
    /// printer's lines back from it.
    /// </summary>
    static readonly string PlikDrukarki = Path.Combine(Path.GetTempPath(), "drukuj_posnet_" + Baza.Nazwa + ".txt");

    // Settings a test changes in this process (never saved); put back after each test.
    static readonly string[] Zmieniane = { "programStandard", "SubiektNIP", "QRkodNazwaPodmiotu", "QRkodNrRachunku", "DfDrukarka", "DfFiskalizujPA", "DfFiskalizujPAAutomat", "DfVatA", "DfCom", "DfKodowanie", "programUzytkownikId", "programUzytkownikNazwiskoImie", "programWybranyPrzeznaczenie" };
    /// <summary>
    /// Values of Zmieniane before this test. xUnit builds a new instance for every test, so each
    /// test restores its own snapshot.
    /// </summary>
    readonly Dictionary<string, object> poprzednie = new();

    public DrukujTests()
    {
        // The snapshot has to come before any Ustaw call, otherwise Dispose would put back this
        // test's own values.
        foreach (string nazwa in Zmieniane) poprzednie[nazwa] = Odbicie.Pole(Ustawienia, nazwa);
        // Set on every test and never restored, since all tests of the collection use the one
        // database.
        Odbicie.Ustaw(Ustawienia, "connectString", Baza.Polaczenie);
        // Only when no permissions table is loaded, an empty one with just an upr_id column is
        // set. It stays afterwards because it isn't in Zmieniane.
        if (Odbicie.Pole(Ustawienia, "programUprawnieniaTabela") == null)
        {
            DataTable uprawnienia = new DataTable();
            uprawnienia.Columns.Add("upr_id");
            Odbicie.Ustaw(Ustawienia, "programUprawnieniaTabela", uprawnienia);
        }
        // Each test starts in the standard edition. The PDF and e-mail tests set false where they
        // need what the standard edition refuses.
        Odbicie.Ustaw(Ustawienia, "programStandard", true);
        Odbicie.Ustaw(Ustawienia, "programWybranyPrzeznaczenie", "Samochody");
        Odbicie.Ustaw(Ustawienia, "SubiektNIP", "5213456789");
        Odbicie.Ustaw(Ustawienia, "QRkodNazwaPodmiotu", "Warsztat Test");
        Odbicie.Ustaw(Ustawienia, "QRkodNrRachunku", "PL61109010140000071219812874");
        Environment.SetEnvironmentVariable("POSNET_PLIK", PlikDrukarki);
        // Messages left by an earlier test would otherwise show up in this test's Komunikaty
        // checks. The lock matches the one taken wherever the list is read.
        lock (Okna.Komunikaty) Okna.Komunikaty.Clear();
        // The rows stay in the shared database, and client 14000 marks that they are already
        // there. So only the first test of a run seeds, and later tests don't insert the same ids
        // twice.
        if (Baza.Wartosc("select count(*) from nex_wyp__kontrahenci where kh_id=14000").ToString() != "0") return;

        Baza.Wykonaj(@"insert into nex_wyp__kontrahenci (kh_id, kh_symbol, kh_nazwa, kh_nazwapelna, kh_kod, kh_miasto, kh_ulica, kh_nrdomu, kh_nip, kh_email, kh_krajId)
            values (14000, 'DR', 'Firma Drukowa', 'Firma Drukowa Sp. z o.o.', '00-950', 'Warszawa', 'Prosta', '12', '5260250274', 'klient@drukuj.example', 10)");
        Baza.Wykonaj("insert into nex_wyp__towary (tw_id, tw_rodzaj, tw_symbol, tw_nazwa, tw_jm, tw_vatid) values (14001, 1, 'DR-OLEJ', 'Olej silnikowy 5W30', 'l', 1000), (14002, 2, 'DR-USL', 'Wymiana oleju', 'usł.', 1000)");
        Baza.Wykonaj("insert into nex_wyp_pojazdy (poj_id, poj_khid, poj_nrrej, poj_vin, poj_marka, poj_model) values (14003, 14000, 'WX14003', 'JTDKB20U503456789', 'Toyota', 'Corolla')");
        Baza.Wykonaj("insert into nex_wyp__sl_zlecStatus (zlecs_id, zlecs_symbol, zlecs_nazwa, zlecs_nazwa2) values (14000, 'O', 'Otwarte', '')");
        Baza.Wykonaj("insert into nex_wyp__sl_zlecRodzaj (zlecr_id, zlecr_symbol, zlecr_nazwa, zlecr_nazwa2) values (14000, 'S', 'Serwis', '')");
        // A service order with two lines, an invoice with two lines, a receipt with one line, an invoice without lines.
        Baza.Wykonaj(@"insert into nex_wyp_SerZlecenia (zl_id, zl_nr, zl_nrpelny, zl_khid, zl_pojid, zl_status, zl_rodzaj, zl_dataOtwarcia, zl_wartoscUslugiN, zl_wartoscUslugiB, zl_wartoscTowaryN, zl_wartoscTowaryB, zl_wartoscNetto, zl_wartoscBrutto, zl_telefon, zl_email, zl_mechanik)
            values (14010, 14010, 'DR/Z1', 14000, 14003, 14000, 14000, @data, 100, 123, 200, 246, 300, 369, '600-100 200', 'zlecenie@drukuj.example', 'Adam Nowak'),
                   (14060, 14060, 'DR/Z2', 14000, 14003, 14000, 14000, @data, 0, 0, 0, 0, 0, 0, '', '', '')", ("@data", Dzis));
        // Line values are quantity times net price: 5 × 40 = 200 net and 246 gross at 1.23. With
        // the 100/123 service line they add up to the header's 300/369.
        Baza.Wykonaj(@"insert into nex_wyp_SerZleceniaPozycje (zlp_id, zlp_zlid, zlp_lp, zlp_twid, zlp_rodzaj, zlp_ilosc, zlp_cenaNetto, zlp_vat, zlp_cenaBrutto, zlp_rabat, zlp_cenaNettoPo, zlp_cenaBruttoPo, zlp_mechanik, zlp_wartoscNetto, zlp_wartoscBrutto)
            values (14011, 14010, 1, 14001, 'T', 5, 40, 1.23, 49.2, 0, 40, 49.2, 'Adam Nowak', 200, 246), (14012, 14010, 2, 14002, 'U', 1, 100, 1.23, 123, 0, 100, 123, 'Adam Nowak', 100, 123)");
        // DR/FV1 and DR/PA1 repeat the order's figures, the first with both lines and the second
        // with the goods line only. DR/FV2 gets zero totals and no lines at all.
        Dokument(14020, "DR/FV1", 10, 300, 369, "przelew");
        Pozycje(14020, (14021, 14001, "T", 5, 40), (14022, 14002, "U", 1, 100));
        Dokument(14030, "DR/PA1", 15, 200, 246, "gotówka");
        Pozycje(14030, (14031, 14001, "T", 5, 40));
        Dokument(14040, "DR/FV2", 10, 0, 0, "gotówka");
        // A reservation of the vehicle for two days, with one extra item; its header is read by rez_nr, its lines by rez_id.
        Baza.Wykonaj(@"insert into nex_wyp__rezerwacje (rez_id, rez_nr, rez_nrpelny, rez_pojazd, rez_platnikid, rez_data_wpisu, rez_start, rez_stop, rez_stopOdbior, rez_dni, rez_cenaNettoPo, rez_cenaBruttoPo,
            rez_wartoscNettoPo, rez_wartoscBruttoPo, rez_wartoscNettoPoRazem, rez_wartoscBruttoPoRazem, rez_dozaplaty, rez_zadatek, rez_kaucja, rez_tel, rez_mWydania, rez_mOdbioru, rez_handlowiec)
            values (14050, 14050, 'DR/R1', 14003, 14000, @data, @od, @do, @do, 2, 121.95, 150, 243.90, 300, 260.16, 320, 220, 100, 500, '600100200', 'Warszawa', 'Kraków', 'Jan Kowalski')",
            ("@data", Dzis), ("@od", Dzis.ToString("yyyyMMdd") + "0900"), ("@do", Dzis.AddDays(2).ToString("yyyyMMdd") + "1700"));
        // One item line for reservation 14050. The main test expects its value as 20,00, from a
        // price of 10,00, Czas 2 and Ilość 1.
        Baza.Wykonaj("insert into nex_wyp__rezerwacjePozycje (rezp_rezid, rezp_lp, rezp_Nazwa, rezp_rodzaj, rezp_licz, rezp_czas, rezp_ilosc, rezp_cenaBruttoPo) values (14050, 1, 'Fotelik dziecięcy', 'T', 1, 2, 1, 10)");
    }

    public void Dispose()
    {
        // Writes back every saved value, nulls included. Seeded rows and the template and mailbox
        // rows that tests update stay as the tests left them.
        foreach (KeyValuePair<string, object> p in poprzednie) Odbicie.Ustaw(Ustawienia, p.Key, p.Value);
    }

    static void Dokument(int id, string numer, int typ, decimal netto, decimal brutto, string forma)
    {
        // One header for client 14000, issued today, with payment due in 14 days and dok_DF 0; the
        // fiscal test expects dok_DF to turn true.
        Baza.Wykonaj(@"insert into nex_wyp_dokumenty (dok_id, dok_nrpelny, dok_typ, dok_podtyp, dok_rodzaj, dok_dataWystawienia, dok_dataOtrzymania, dok_khid, dok_email, dok_wartoscTowaryN, dok_wartoscTowaryB, dok_wartoscNetto, dok_wartoscBrutto, dok_zaplaconoForma, dok_zaplaconoPrzelewTermin, dok_handlowiec, dok_DF)
            values (@id, @nr, @typ, 0, 1, @data, @data, 14000, 'faktury@drukuj.example', @netto, @brutto, @netto, @brutto, @forma, @termin, 'Jan Kowalski', 0)",
            ("@id", id), ("@nr", numer), ("@typ", typ), ("@data", Dzis), ("@netto", netto), ("@brutto", brutto), ("@forma", forma), ("@termin", Dzis.AddDays(14)));
        // One VAT register row at rate id 1000, with the tax as gross less net: 369 − 300 = 69. It
        // is skipped for a zero gross total, so DR/FV2 has none.
        if (brutto != 0) Baza.Wykonaj("insert into nex_wyp_rejVat (rvat_dokid, rvat_vatId, rvat_netto, rvat_vat, rvat_brutto) values (@id, 1000, @netto, @vat, @brutto)", ("@id", id), ("@netto", netto), ("@vat", brutto - netto), ("@brutto", brutto));
    }

    static void Pozycje(int dokId, params (int id, int towar, string rodzaj, decimal ilosc, decimal cena)[] pozycje)
    {
        int lp = 1;
        foreach (var p in pozycje)
            Baza.Wykonaj(@"insert into nex_wyp_dokumentyPozycje (dokp_id, dokp_dokid, dokp_lp, dokp_twid, dokp_rodzaj, dokp_ilosc, dokp_cenaNetto, dokp_vat, dokp_cenaBrutto, dokp_rabat, dokp_cenaNettoPo, dokp_cenaBruttoPo, dokp_wartoscNetto, dokp_wartoscBrutto, dokp_vatid, dokp_Material)
                values (@id, @dok, @lp, @tw, @r, @ilosc, @cena, 1.23, @cenaB, 0, @cena, @cenaB, @wartosc, @wartoscB, 1000, '')",
                ("@id", p.id), ("@dok", dokId), ("@lp", lp++), ("@tw", p.towar), ("@r", p.rodzaj), ("@ilosc", p.ilosc), ("@cena", p.cena), ("@cenaB", p.cena * 1.23m), ("@wartosc", p.ilosc * p.cena), ("@wartoscB", p.ilosc * p.cena * 1.23m));
    }

    static string Komunikaty()
    {
        // Joins the messages Okna has collected, one per line, under the same lock the tests use
        // to clear the list.
        lock (Okna.Komunikaty) return string.Join("\n", Okna.Komunikaty);
    }

    /// <summary>
    /// Reads a control from a form's field by name and casts it; a field holding another type
    /// throws InvalidCastException here.
    /// </summary>
    static T Kontrolka<T>(Form okno, string nazwa) => (T)Odbicie.Pole(okno, nazwa);

    /// <summary>The page the print window wrote to the temp folder for its print type (what its browser shows).</summary>
    static string Strona(string rodzaj)
    {
        // A slash in the print type becomes an underscore in the file name. A missing file gives
        // "", so an assert reports the page text instead of an exception being thrown. Tests
        // delete these pages first, so an earlier run's file isn't read in place of this run's.
        string plik = Path.Combine(Path.GetTempPath(), rodzaj.Replace("/", "_") + ".html");
        return File.Exists(plik) ? File.ReadAllText(plik) : "";
    }

    /// <summary>
    /// When the print window has finished loading (shown, its "Generuję wydruk" box closed), hands it to akcja on the
    /// UI thread, then closes it.
    /// </summary>
    static void PrzyWydruku(Action<Program.Drukuj> akcja)
    {
        // A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal loop
        // of ShowDialog, which blocks the code that armed it.
        System.Windows.Forms.Timer zegar = new() { Interval = 250 };
        zegar.Tick += (s, e) =>
        {
            // Takes the first visible print window. Until it has been shown and no MessageBoxForm
            // is open, the tick just returns and waits for the next one.
            Program.Drukuj f = Application.OpenForms.OfType<Program.Drukuj>().FirstOrDefault(x => x.Visible);
            // Shown comes after Load (Mono's Form keeps it in shown_raised): the page is rendered, the template chosen.
            if (f == null || !(bool)Odbicie.Pole(f, "shown_raised") || Application.OpenForms.Cast<Form>().Any(x => x.GetType().Name == "MessageBoxForm")) return;
            // Disposed before akcja runs, because akcja may click buttons that open dialogs with
            // their own loops. A live timer would tick in those loops and hand the same window
            // over again.
            zegar.Dispose();
            // The finally closes the window even when akcja throws, so ShowDialog returns and the
            // test doesn't hang.
            try { akcja(f); } finally { if (!f.IsDisposed) f.Close(); }
        };
        zegar.Start();
    }

    /// <summary>Opens the print window as the main window's print handlers do (print type and id), then ShowDialog.</summary>
    static void Wydruk(string rodzaj, string id, Action<Program.Drukuj> akcja)
    {
        // An exception from akcja is caught on the UI thread, kept here and rethrown on the test's
        // thread once Okna.Uruchom has returned.
        Exception blad = null;
        Okna.Uruchom(() =>
        {
            // Armed before ShowDialog, because ShowDialog returns only when the window is closed,
            // and this timer is what closes it.
            PrzyWydruku(f => { try { akcja(f); } catch (Exception ex) { blad = ex; } });
            Program.Drukuj wydruk = new Program.Drukuj();
            // Print type and record id are both set before ShowDialog, so they are in place when
            // the window loads.
            wydruk.rodzajWydruku = rodzaj;
            wydruk.id = id;
            wydruk.ShowDialog();
        }, limitSekund: 60);
        if (blad != null) throw blad;
    }

    /// <summary>
    /// Runs the program's real entry point and steps its main window through the print menu items,
    /// collecting each page the print window writes.
    /// </summary>
    [Fact]
    public void MainWindowPrintsTheOrderInvoiceReceiptAndReservationWithTheShippedTemplates()
    {
        // Deletes the last run's pages, so each variable holds only what this run's print window
        // wrote.
        foreach (string rodzaj in new[] { "Zlecenie serwisowe - klient", "Sprzedaż - Faktura VAT", "Sprzedaż - Paragon", "Rezerwacja" })
            File.Delete(Path.Combine(Path.GetTempPath(), rodzaj + ".html"));
        string zlecenie = null, faktura = null, wzorzec = null, paragon = null, rezerwacja = null;
        Exception blad = null;

        Okna.Uruchom(() =>
        {
            // krok counts steps, one per tick. zajety stops a tick from starting a step while
            // another step is still inside a modal print window, whose loop keeps ticking this
            // timer.
            int krok = 0;
            bool zajety = false;
            System.Windows.Forms.Timer zegar = new() { Interval = 250 };
            zegar.Tick += (s, e) =>
            {
                Form okno = Application.OpenForms.OfType<Program.Form1>().FirstOrDefault();
                // No step runs until the main window exists and its wczytuje flag is false, so a
                // grid is filled before a row is picked from it.
                if (zajety || okno == null || (bool)Odbicie.Pole(okno, "wczytuje")) return;
                zajety = true;
                try
                {
                    // Steps 1 and 4 only switch tabs. The row in the new tab is chosen on a later
                    // tick, which again waits on wczytuje.
                    switch (krok++)
                    {
                        case 0:
                            Zaznacz(okno, "dgvSerwisGt", "DR/Z1");
                            // The print-window handler is armed before the click, because the
                            // click doesn't return until that window closes.
                            PrzyWydruku(f => zlecenie = Strona(f.rodzajWydruku));
                            Kontrolka<ToolStripMenuItem>(okno, "drukujZlecenieToolStripMenuItem").PerformClick();
                            break;
                        case 1:
                            Kontrolka<TabControl>(okno, "tabZlecenia").SelectedTab = Kontrolka<TabPage>(okno, "tabPageSprzedaz");
                            break;
                        case 2:
                            Zaznacz(okno, "dgvSprzedazFV", "DR/FV1");
                            PrzyWydruku(f => { faktura = Strona(f.rodzajWydruku); wzorzec = Kontrolka<ComboBox>(f, "cbWzorceWydrukow").Text; });
                            Kontrolka<ToolStripMenuItem>(okno, "drukujDokumentToolStripMenuItem").PerformClick();
                            break;
                        case 3:
                            Zaznacz(okno, "dgvSprzedazFV", "DR/PA1");
                            PrzyWydruku(f => paragon = Strona(f.rodzajWydruku));
                            Kontrolka<ToolStripMenuItem>(okno, "drukujDokumentToolStripMenuItem").PerformClick();
                            break;
                        case 4:
                            Kontrolka<TabControl>(okno, "tabZlecenia").SelectedTab = Kontrolka<TabPage>(okno, "tabPageWypozyczalnia");
                            break;
                        case 5:
                            Zaznacz(okno, "dgvZleceniaLista", "DR/R1");
                            PrzyWydruku(f => rezerwacja = Strona(f.rodzajWydruku));
                            Kontrolka<ToolStripMenuItem>(okno, "drukujRezerwacjeToolStripMenuItem").PerformClick();
                            break;
                        // After step 5, closing the main window ends the program's run.
                        default:
                            zegar.Stop();
                            okno.Close();
                            break;
                    }
                }
                catch (Exception ex) { blad = ex; zegar.Stop(); okno.Close(); }
                // Reset after a failing step too, although by then the timer has stopped.
                zajety = false;
            };
            zegar.Start();
            // The program's Main is invoked with no arguments on this UI thread. The timer is
            // disposed however Main ends.
            try { typeof(Program.Form1).Assembly.EntryPoint.Invoke(null, null); }
            finally { zegar.Dispose(); }
        }, limitSekund: 90);
        if (blad != null) throw blad;

        // Invoice: its default template, number, buyer, lines, VAT table, total, amount in words, payment QR, footer.
        Assert.Equal("Sprzedaż - Faktura VAT", wzorzec);
        Assert.Contains("Faktura VAT nr DR/FV1", faktura);
        Assert.Contains("Nabywca: <B>Firma Drukowa</B>, Prosta 12, 00-950 Warszawa, NIP: 5260250274", faktura);
        Assert.Contains(">Olej silnikowy 5W30<", faktura);
        Assert.Contains(">200,00<BR>246,00<", faktura);
        Assert.Contains(">Wymiana oleju<", faktura);
        // The VAT summary row: rate 23%, then the net total 300,00.
        Assert.Contains(">23%</FONT></TD><TD style=\"border:1px solid black;\" align=right><FONT face=\"Arial Narrow, sans-serif\" size=2>300,00<", faktura);
        Assert.Contains("Razem do zapłaty: <B>369,00 zł</B><br>Słownie: trzysta sześćdziesiąt dziewięć złotych, zero groszy", faktura);
        // The QR text is read from the image itself and must carry the account number and the
        // company name set in the constructor.
        Assert.Contains("|PL|61109010140000071219812874|036900|Warsztat Test|", KodQR(faktura));
        // The footer carries the SubiektNIP set in the constructor.
        Assert.Contains("Licencja dla NIP: 5213456789", faktura);
        // Order: number, client, vehicle, both lines, total and the total in words.
        Assert.Contains("Zlecenie serwisowe nr DR/Z1", zlecenie);
        Assert.Contains("Klient: <B>Firma Drukowa</B>, Prosta 12, 00-950 Warszawa, tel. 600-100 200", zlecenie);
        Assert.Contains("Pojazd: WX14003 Toyota Corolla", zlecenie);
        Assert.Contains(">Olej silnikowy 5W30<", zlecenie);
        Assert.Contains(">200,00<BR>246,00<", zlecenie);
        Assert.Contains(">Wymiana oleju<", zlecenie);
        Assert.Contains(">100,00<BR>123,00<", zlecenie);
        Assert.Contains("Razem brutto: 369,00<br>Słownie: trzysta sześćdziesiąt dziewięć złotych, zero groszy", zlecenie);
        // Receipt: its number, line and total, no payment QR.
        Assert.Contains("Paragon nr DR/PA1", paragon);
        Assert.Contains(">Olej silnikowy 5W30<", paragon);
        Assert.Contains("Razem do zapłaty: <B>246,00 zł</B><br>Słownie: dwieście czterdzieści sześć złotych, zero groszy", paragon);
        // The receipt page holds no PNG at all, so it has no QR.
        Assert.DoesNotContain("data:image/png", paragon);
        // Reservation: number, hirer, vehicle, dates, the vehicle and item lines, totals in words.
        Assert.Contains("Rezerwacja nr DR/R1", rezerwacja);
        Assert.Contains("Najemca: <B>Firma Drukowa</B>, Prosta 12, 00-950 Warszawa, NIP: 5260250274, tel. 600100200", rezerwacja);
        // Dates appear as the current culture's default date-and-time string cut to 16 characters;
        // under pl-PL, "dd.MM.yyyy HH:mm:ss" becomes "dd.MM.yyyy HH:mm". The 9:00 and 17:00 come
        // from the 0900 and 1700 suffixes seeded for start and stop.
        Assert.Contains("Wydanie: " + Dzis.AddHours(9).ToString().Remove(16) + " Warszawa<br>Zwrot: " + Dzis.AddDays(2).AddHours(17).ToString().Remove(16) + " Kraków", rezerwacja);
        Assert.Contains("WX14003<br> Nr: JTDKB20U503456789", rezerwacja);
        // The item line with its column formats: price and value n2, Czas n0, Ilość n3.
        Assert.Contains("Fotelik dziecięcy Towar 10,00 2 1,000 20,00", System.Text.RegularExpressions.Regex.Replace(rezerwacja, @"(\s*<[^>]+>\s*)+", " "));
        Assert.Contains("Razem brutto: 320,00<br>Słownie: trzysta dwadzieścia złotych, zero groszy", rezerwacja);
        Assert.Contains("Do zapłaty: <B>220,00</B><br>Słownie: dwieście dwadzieścia złotych, zero groszy", rezerwacja);
        // Only the loading box's text may have been shown; any other message fails the test.
        Assert.Equal("", Komunikaty().Replace("Generuję wydruk", "").Trim());
    }

    static void Zaznacz(Form okno, string tabela, string numer)
    {
        DataGridView g = Kontrolka<DataGridView>(okno, tabela);
        // Making the Numer cell of the matching row current selects that row for the menu item
        // that follows. First throws when the grid has no such row, for example before it is
        // loaded.
        g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Numer"].Value?.ToString() == numer).Cells["Numer"];
    }

    /// <summary>The text of the first QR code image (base64 PNG) in the page, read with zbarimg.</summary>
    static string KodQR(string strona)
    {
        // Takes the base64 text of the first PNG data URI up to its closing quote and writes it to
        // a per-run PNG. zbarimg then prints the decoded text, with --raw -q leaving only that
        // text, which the test matches with Contains.
        int od = strona.IndexOf("data:image/png;base64,");
        Assert.True(od >= 0, "no QR code image on the page");
        od += "data:image/png;base64,".Length;
        string plik = Path.Combine(Path.GetTempPath(), "drukuj_qr_" + Baza.Nazwa + ".png");
        File.WriteAllBytes(plik, Convert.FromBase64String(strona.Substring(od, strona.IndexOf('"', od) - od)));
        return Wyjscie("zbarimg", "--raw -q \"" + plik + "\"");
    }

    static string Wyjscie(string program, string argumenty)
    {
        using System.Diagnostics.Process p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(program, argumenty) { UseShellExecute = false, RedirectStandardOutput = true });
        // Unlike Baza.Uruchom, this doesn't capture standard error or check the exit code. It
        // returns standard output, read in full before waiting for exit.
        string wyjscie = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return wyjscie;
    }

    /// <summary>When a window of type T is shown (a dialog of the step that follows), hands it to akcja.</summary>
    static System.Windows.Forms.Timer PrzyOtwarciu<T>(Func<T, bool> pasuje, Action<T> akcja) where T : Form
    {
        // Polls every 250 ms on the UI thread until a visible T for which pasuje holds appears,
        // then disposes itself and runs akcja once. The timer is returned so a caller can stop it
        // when no window ever turns up.
        System.Windows.Forms.Timer zegar = new() { Interval = 250 };
        zegar.Tick += (s, e) =>
        {
            T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && pasuje(x));
            if (f == null) return;
            zegar.Dispose();
            // A window that akcja has already closed, for example with a Save or Send click, isn't
            // closed again.
            try { akcja(f); } finally { if (!f.IsDisposed && f.Visible) f.Close(); }
        };
        zegar.Start();
        return zegar;
    }

    /// <summary>
    /// PerformClick runs the handler at once. Dialogs it opens run their own loops, and the armed
    /// timers act inside them.
    /// </summary>
    static void Kliknij(Form okno, string przycisk) => Kontrolka<Button>(okno, przycisk).PerformClick();

    [Fact]
    public void PublishingAnOrderUploadsItsPageToTheWebHostAndAnOrderWithoutAPhoneIsRefused()
    {
        // The expected name joins order 14010 with the order's phone reduced to digits.
        string plik = Path.Combine(Baza.Repo, "out", "zlecenia", "zl14010600100200.html");
        File.Delete(plik);
        string opublikowane = null, bezTelefonu = null;

        Wydruk("Zlecenie serwisowe - klient", "14010", f => { Kliknij(f, "btPublikacja"); opublikowane = Komunikaty(); });
        // The list is cleared before the second click, so bezTelefonu holds only the outcome for
        // order 14060, whose phone is empty.
        Wydruk("Zlecenie serwisowe - klient", "14060", f => { lock (Okna.Komunikaty) Okna.Komunikaty.Clear(); Kliknij(f, "btPublikacja"); bezTelefonu = Komunikaty(); });

        Assert.Contains("Opublikowano pod adresem: http://www.zlecenia.example/zlecenia/zl14010600100200.html", opublikowane);
        // The published page is read back from disk and must carry the same order content as the
        // print.
        string strona = File.ReadAllText(plik);
        Assert.Contains("Zlecenie serwisowe nr DR/Z1", strona);
        Assert.Contains("Klient: <B>Firma Drukowa</B>", strona);
        Assert.Contains(">Olej silnikowy 5W30<", strona);
        Assert.Contains("Telefon z zleceniu jest wymagany do publikacji", bezTelefonu);
    }

    [Fact]
    public void SaveAsPdfWritesTheInvoiceToTheChosenFile()
    {
        // The standard edition refuses saving as PDF, so this test switches it off.
        Odbicie.Ustaw(Ustawienia, "programStandard", false);
        string pdf = Path.Combine(Path.GetTempPath(), "drukuj_" + Baza.Nazwa + ".pdf");
        File.Delete(pdf);
        string tytul = null;

        Wydruk("Sprzedaż - Faktura VAT", "14020", f =>
        {
            // The save dialog (Mono's own file dialog): the file name typed in, then Save.
            PrzyOtwarciu<Form>(d => d.GetType().Name == "DialogForm", d =>
            {
                // The dialog form's owner field holds the FileDialog. Its file name box and Save
                // button are reached through their private field names.
                FileDialog dialog = (FileDialog)Odbicie.Pole(d, "owner");
                tytul = dialog.Title;
                ((ComboBox)Odbicie.Pole(dialog, "fileNameComboBox")).Text = pdf;
                ((Button)Odbicie.Pole(dialog, "openSaveButton")).PerformClick();
            });
            // The dialog handler was armed first, because this click waits inside the save dialog.
            Kliknij(f, "btDoPdf");
        });

        Assert.Equal("Select PDFFile", tytul);
        Assert.True(File.Exists(pdf), "no PDF written");
        // With "-", pdftotext writes to standard output. Splitting on spaces and newlines and
        // joining with single spaces lets phrases broken across PDF lines match.
        string tekst = string.Join(" ", Wyjscie("pdftotext", "\"" + pdf + "\" -").Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        Assert.Contains("Faktura VAT nr DR/FV1", tekst);
        Assert.Contains("Nabywca: Firma Drukowa, Prosta 12, 00-950 Warszawa, NIP: 5260250274", tekst);
        // The 0,00 after the unit matches the zero rabat seeded for the line, and the quantity
        // shows three decimals.
        Assert.Contains("1 DR-OLEJ Olej silnikowy 5W30 5,000 l 0,00 23% 40,00 49,20 200,00 246,00", tekst);
        Assert.Contains("2 DR-USL Wymiana oleju 1,000 usł. 0,00 23% 100,00 123,00 100,00 123,00", tekst);
        Assert.Contains("Razem do zapłaty: 369,00 zł Słownie: trzysta sześćdziesiąt dziewięć złotych, zero groszy", tekst);
        // The on-screen footer is cut out of the page before conversion (the PDF gets its own).
        Assert.DoesNotContain("Wydruk z programu", tekst);
    }

    [Fact]
    public void FiscalReceiptGoesToThePrinterLineByLineAndMarksTheDocument()
    {
        // These settings turn on fiscal printing of receipts with automatic ticking. DfCom 1 shows
        // up as COM1 in the printer's lines, and with DfKodowanie empty the port line is expected
        // to name CP1250.
        Odbicie.Ustaw(Ustawienia, "DfDrukarka", "Posnet Thermal lub zgodne z protokołem Thermal");
        Odbicie.Ustaw(Ustawienia, "DfFiskalizujPA", true);
        Odbicie.Ustaw(Ustawienia, "DfFiskalizujPAAutomat", true);
        Odbicie.Ustaw(Ustawienia, "DfVatA", "23%");
        Odbicie.Ustaw(Ustawienia, "DfCom", 1);
        Odbicie.Ustaw(Ustawienia, "DfKodowanie", "");
        Odbicie.Ustaw(Ustawienia, "programUzytkownikNazwiskoImie", "Kowalski Jan");
        // Deleted so the file holds only this test's lines.
        File.Delete(PlikDrukarki);
        bool zaznaczone = false, zaznaczonePonownie = true;

        // The receipt template set to print no copies (paper printing is not there under Mono): Print only fiscalises.
        Baza.Wykonaj("update nex_wyp__sl_wzorceWydrukow set rezw_kopii=0 where rezw_rodzaj=N'Sprzedaż - Paragon'");
        // Print with chFiskalizuj ticked sends the receipt line by line; the goods line carries a
        // gross price of 49.20 and a value of 246.00 from the seeded receipt.
        Wydruk("Sprzedaż - Paragon", "14030", f =>
        {
            zaznaczone = Kontrolka<CheckBox>(f, "chFiskalizuj").Checked;
            Kliknij(f, "btDrukuj");
        });
        // Drops the first tab-separated field of each line, leaving the port and the command as
        // listed below. A line with no tab stays whole, since IndexOf gives -1 and Substring(0)
        // keeps everything.
        string[] paragon = File.ReadAllLines(PlikDrukarki).Select(l => l.Substring(l.IndexOf('\t') + 1)).ToArray();
        // A receipt already fiscalised is not ticked again.
        Wydruk("Sprzedaż - Paragon", "14030", f => zaznaczonePonownie = Kontrolka<CheckBox>(f, "chFiskalizuj").Checked);

        // On the first opening dok_DF is still 0, and the box must come up ticked.
        Assert.True(zaznaczone);
        Assert.Equal(new[]
        {
            "COM1\tPORT 9600 None 8 One kodowanie CP1250",
            "COM1\tOBSLUGA BLEDOW 2",
            "COM1\tPARAGON START\tFiskalny\tlinii: 1\tDR/PA1 - KJ",
            "COM1\tPOZYCJA\t1\tOlej silnikowy 5W30\tl\t5\tA\t49.20\trabat 0\t246.00",
            "COM1\tPARAGON KONIEC\tsuma 246.00\tkasjer KJ\tDR/PA1 - KJ",
            "COM1\tPORT ZAMKNIETY",
        }, paragon);
        // Once the receipt is fiscalised, the flag column comes back as a bool true.
        Assert.Equal(true, Baza.Wartosc("select dok_DF from nex_wyp_dokumenty where dok_id=14030"));
        // The second opening sees dok_DF set and leaves the box unticked.
        Assert.False(zaznaczonePonownie);
        Assert.Equal("", Komunikaty().Replace("Generuję wydruk", "").Trim());
    }

    [Fact]
    public void DocumentWithoutLinesPrintsTheEmptyTable()
    {
        // The old page is removed, so the assert reads the one written for DR/FV2.
        File.Delete(Path.Combine(Path.GetTempPath(), "Sprzedaż - Faktura VAT.html"));
        string strona = null;

        Wydruk("Sprzedaż - Faktura VAT", "14040", f => strona = Strona(f.rodzajWydruku));

        // The lines table: its header row, then the end of the table.
        Assert.Contains("Faktura VAT nr DR/FV2", strona);
        // The header row's last cell must be followed by the table's end, with only whitespace
        // between, so the table has no line rows.
        Assert.Matches("<B>Nazwa</B>.*<B>Wartość<BR>Netto/<br>Brutto</B></FONT></TD></TR>\\s*</TBODY></TABLE>", strona);
    }

    [Fact]
    public void StandardEditionRefusesTheProChoices()
    {
        // Starts true, so if the window is never handed over the assert fails.
        bool wzorzecZmienny = true;
        List<string> okna = new();
        string pdf = null, email = null;

        Wydruk("Sprzedaż - Faktura VAT", "14020", f =>
        {
            wzorzecZmienny = Kontrolka<ComboBox>(f, "cbWzorceWydrukow").Enabled;
            // Records the title of any file dialog that opens; in the standard edition none
            // should.
            System.Windows.Forms.Timer zapisz = PrzyOtwarciu<Form>(d => d.GetType().Name == "DialogForm", d => okna.Add(d.Text));
            lock (Okna.Komunikaty) Okna.Komunikaty.Clear();
            Kliknij(f, "btDoPdf");
            pdf = Komunikaty();
            lock (Okna.Komunikaty) Okna.Komunikaty.Clear();
            Kliknij(f, "btEmail");
            email = Komunikaty();
            // No dialog is expected, so without this the timer would keep ticking after the window
            // closes.
            zapisz.Dispose();
        });

        Assert.False(wzorzecZmienny);
        Assert.Contains("Opcja dostępna tylko w wersji PRO.", pdf);
        Assert.Contains("Opcja dostępna tylko w wersji PRO.", email);
        Assert.Empty(okna);
    }

    [Fact]
    public void EmailAsksForTheMailboxThenTheStandardEditionSendsNothingAndBehindItTheMailServerTakesTheInvoice()
    {
        // The mailbox row is stored under this user id and read back below by rezhe_idh='14000'.
        Odbicie.Ustaw(Ustawienia, "programUzytkownikId", "14000");
        // The template's subject and body carry {rNr}, which the asserts expect replaced with the
        // document number DR/FV1. The update stays in the shared database.
        Baza.Wykonaj("update nex_wyp__sl_wzorceWydrukow set rezw_nazwaEmail='Faktura {rNr}', rezw_nazwaEmailTresc=N'Dzień dobry, w załączeniu faktura {rNr}.' where rezw_rodzaj=N'Sprzedaż - Faktura VAT'");
        string smtp = Path.Combine(Baza.Repo, "out", "logs", "smtp.log");
        // Log length before the test, or 0 when there is no log yet, so NowaPoczta reads only what
        // is appended afterwards.
        long smtpPrzed = File.Exists(smtp) ? new FileInfo(smtp).Length : 0;
        string skrzynka = null, doKogo = null, temat = null, dokument = null, komunikaty = null, wyslano = null, zleHaslo = null, poczta = null, pocztaPo = null, zapisana = null;

        Wydruk("Sprzedaż - Faktura VAT", "14020", f =>
        {
            // No mailbox yet: the settings window, filled in and saved.
            PrzyOtwarciu<Program.slownikiEmail>(d => true, d =>
            {
                skrzynka = d.Text;
                Kontrolka<TextBox>(d, "textNadawca").Text = "warsztat@drukuj.example";
                Kontrolka<TextBox>(d, "textSerwer").Text = "127.0.0.1";
                Kontrolka<TextBox>(d, "textPort").Text = "2525";
                Kontrolka<TextBox>(d, "textUser").Text = "warsztat";
                Kontrolka<TextBox>(d, "textHaslo").Text = "tajne";
                Kliknij(d, "btZapisz");
            });
            // On the first confirm no mailbox is stored for the user, so the settings window opens
            // and the armed handler fills it and saves it.
            Kliknij(f, "btPotwierdz");
            // Next try: the message editor with the client's address and the printed document; Send.
            PrzyOtwarciu<Program.wyslijEmailEdycja>(d => true, d =>
            {
                doKogo = Kontrolka<TextBox>(d, "textDo").Text;
                temat = Kontrolka<TextBox>(d, "textTemat").Text;
                dokument = d.dokument;
                Kliknij(d, "btWyslij");
            });
            // Cleared so komunikaty holds only this send's outcome.
            lock (Okna.Komunikaty) Okna.Komunikaty.Clear();
            Kliknij(f, "btPotwierdz");
            komunikaty = Komunikaty();
            // Behind the edition check (the test's own settings): sent with the mail server's account, then refused with a wrong password.
            zapisana = string.Join("|", Baza.Wartosc("select rezhe_serwer + '|' + cast(rezhe_port as varchar(10)) + '|' + rezhe_nadawca + '|' + rezhe_haslo from nex_wyp__sl_handlowcyEmail where rezhe_idh='14000'"));
            // From here on the PRO edition is set, so the same print window sends through the
            // saved mailbox.
            Odbicie.Ustaw(Ustawienia, "programStandard", false);
            // Each attempt arms a handler that clicks Send in the editor, then confirms and
            // returns only the messages of that attempt.
            string Wyslij()
            {
                PrzyOtwarciu<Program.wyslijEmailEdycja>(d => true, d => Kliknij(d, "btWyslij"));
                lock (Okna.Komunikaty) Okna.Komunikaty.Clear();
                Kliknij(f, "btPotwierdz");
                return Komunikaty();
            }
            wyslano = Wyslij();
            poczta = Baza.NowaPoczta(smtp, smtpPrzed);
            // A wrong password makes the second send fail. pocztaPo equal to poczta then shows
            // that nothing new reached the log.
            Baza.Wykonaj("update nex_wyp__sl_handlowcyEmail set rezhe_haslo='zle' where rezhe_idh='14000'");
            zleHaslo = Wyslij();
            pocztaPo = Baza.NowaPoczta(smtp, smtpPrzed);
        });

        Assert.NotNull(skrzynka);
        Assert.Equal("127.0.0.1|2525|warsztat@drukuj.example|tajne", zapisana);
        // The recipient box lists each address followed by "; ".
        Assert.Equal("faktury@drukuj.example; ", doKogo);
        Assert.Equal("Faktura DR/FV1", temat);
        Assert.StartsWith("Dzień dobry, w załączeniu faktura DR/FV1.", dokument);
        Assert.Contains("Faktura VAT nr DR/FV1", dokument);
        Assert.Contains("NIE wysłano maila\r\nOpcja dostępna tylko w wersji PRO.", komunikaty);
        Assert.Contains("Wysłano wiadomość\r\nDo: faktury@drukuj.example\r\n", wyslano);
        // One message, to the client, with the template's subject and the printed document.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(poczta, "MESSAGE FOLLOWS"));
        // The message starts after the log's first blank line; MimeKit parses everything from
        // there as one message.
        MimeKit.MimeMessage wiadomosc = MimeKit.MimeMessage.Load(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(poczta.Substring(poczta.IndexOf("\n\n") + 2))));
        Assert.Equal("faktury@drukuj.example", wiadomosc.To.ToString());
        Assert.Equal("Faktura DR/FV1", wiadomosc.Subject);
        Assert.StartsWith("Dzień dobry, w załączeniu faktura DR/FV1.", wiadomosc.HtmlBody);
        Assert.Contains("Faktura VAT nr DR/FV1", wiadomosc.HtmlBody);
        Assert.Contains("Błąd podczas wysyłania e-maila: ", zleHaslo);
        Assert.Equal(poczta, pocztaPo);
    }
}
