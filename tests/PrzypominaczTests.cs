/*
 * Drives the reminder tool's own window and Main through reflection against a test database,
 * seeding payers, templates and queued messages by SQL and then checking the grids, the message
 * boxes and the rows left in the database. Okno sets the tool's settings, opens Form1 on a UI
 * thread and runs a test's steps from the form's Shown event. GdyOtwarte must be armed before the
 * step that opens a modal dialog, because that step does not return until the dialog closes. Rows
 * are kept apart by payer ids in the 9001-9099 range and by a per-test idWiadomosci value or name
 * prefix.
 */
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>
/// The reminder tool (SMSwysylka/program.exe, namespace program): start with the main program's 17 arguments, the
/// connection test, the Subiekt GT debtor list, reminders from templates, the queues and the three ways of sending.
/// Payers 9001-9099; queue rows are told apart by their own idWiadomosci (the "only mine" boxes) or by name.
/// </summary>
[Collection("baza")]
public class PrzypominaczTests
{
    /// <summary>
    /// The text the tool writes as subject and body of a reminder that has no template for its
    /// overdue range; the last test queues it directly to check that such rows are marked and never
    /// sent.
    /// </summary>
    const string BrakSzablonu = "Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana";
    /// <summary>
    /// Build folder of the tool: the resolve handler below loads its libraries from here, and the
    /// start test hands program.exe from here to the child process.
    /// </summary>
    static readonly string Wyjscie = Path.Combine(Baza.Repo, "out", "SMSwysylka");

    /// <summary>
    /// Runs once before any test in the class, so the handler is in place before Okno loads
    /// program.exe.
    /// </summary>
    static PrzypominaczTests()
    {
        // program.exe is loaded by path, so its own libraries (AegisImplicitMail, SMSApi) come from its folder.
        AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
        {
            // Only the simple name of the requested assembly is kept, so a request for "Foo,
            // Version=…, Culture=neutral" looks for Foo.dll in Wyjscie; returning null lets the
            // normal failure happen when no such file exists.
            string plik = Path.Combine(Wyjscie, new AssemblyName(e.Name).Name + ".dll");
            return File.Exists(plik) ? Assembly.LoadFrom(plik) : null;
        };
    }

    /// <summary>Opens the tool's window on the test database (its Load does the first loads), runs the steps once it is shown, closes it.
    /// The settings are changed in memory only (the tool itself saves them when it stores grid widths: into the test host's user config).</summary>
    static void Okno(Action<Form> kroki, Action<object> ustawienia = null)
    {
        // The same loaded assembly is used by every window, so settings set below go to one shared
        // settings object.
        Assembly program = Odbicie.Przypominacz.Value;
        // Each default below is written on every call, so a value a previous test changed does not
        // carry over.
        object s = Odbicie.Ustawienia(program);
        Odbicie.Ustaw(s, "baza", Baza.Nazwa);
        Odbicie.Ustaw(s, "idWiadomosci", "");
        Odbicie.Ustaw(s, "wspolpraca", "Subiekt GT lub Rewizor GT");
        // Overdue window of 30 to 365 days; the debtor list tests pick due dates inside and
        // outside these bounds.
        Odbicie.Ustaw(s, "liczbadni_s", 30);
        Odbicie.Ustaw(s, "liczbadni_sDo", 365);
        Odbicie.Ustaw(s, "dotpay", "");
        Odbicie.Ustaw(s, "centrumSms", "0");
        // Runs after the defaults so a test's own values replace them.
        ustawienia?.Invoke(s);
        Exception blad = null;
        // Cleared so Komunikaty() in the steps and after Okno shows only this window's messages.
        lock (Okna.Komunikaty) Okna.Komunikaty.Clear();
        // The window and its message loop run inside Okna.Uruchom, which takes a 90-second limit.
        Okna.Uruchom(() =>
        {
            Form f = (Form)Activator.CreateInstance(program.GetType("program.Form1"));
            // Shown is used because the tool's Load has already filled the grids and lists by
            // then.
            f.Shown += (o, e) =>
            {
                // An assertion failure is kept instead of thrown so the window still closes and
                // the loop ends.
                try { kroki(f); }
                catch (Exception ex) { blad = ex; }
                finally { f.BeginInvoke(new Action(f.Close)); }
            };
            Application.Run(f);
        }, limitSekund: 90);
        // The failure is raised again on the test's thread, where xUnit reports it.
        if (blad != null) throw blad;
    }

    /// <summary>
    /// Reads a private field of the form by name (for example a grid or text box) and casts it to
    /// the expected control type.
    /// </summary>
    static T Pole<T>(Form f, string nazwa) => (T)Odbicie.Pole(f, nazwa);
    /// <summary>
    /// Calls an event handler method directly with a null sender and empty arguments, as a click
    /// would.
    /// </summary>
    static void Klik(Form f, string handler) => Odbicie.Wywolaj(f, handler, null, EventArgs.Empty);
    /// <summary>
    /// Copies the rows into a list, so later changes to the grid do not alter what the caller
    /// holds.
    /// </summary>
    static List<DataGridViewRow> Wiersze(Form f, string siatka) => Pole<DataGridView>(f, siatka).Rows.Cast<DataGridViewRow>().ToList();
    /// <summary>
    /// A copy taken under the lock, so asserting over it does not race with new messages being
    /// added.
    /// </summary>
    static List<string> Komunikaty() { lock (Okna.Komunikaty) return Okna.Komunikaty.ToList(); }

    /// <summary>While a modal window of the given type is open (a preview, the template editor …), hands it to the action once.</summary>
    static void GdyOtwarte(string typ, Action<Form> akcja)
    {
        // A Windows Forms timer ticks on the UI thread, and it keeps ticking inside a modal
        // dialog's message loop, which is how the action reaches a dialog the steps are blocked
        // on.
        System.Windows.Forms.Timer zegar = new() { Interval = 150 };
        zegar.Tick += (s, e) =>
        {
            // Matched by the short type name and visibility, so a dialog that exists but is not
            // shown yet waits for the next tick.
            Form okno = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == typ && x.Visible);
            if (okno == null) return;
            // Stopped before the action, so a tick cannot start the action a second time while it
            // shows message boxes or clicks buttons.
            zegar.Stop();
            akcja(okno);
            zegar.Dispose();
        };
        zegar.Start();
    }

    /// <summary>A Subiekt GT payer (kontrahent, address, main e-mail) with receivables due the given numbers of days ago.</summary>
    static void Platnik(int id, string symbol, string nazwa, string telefon, params (string numer, int dni, decimal kwota)[] naleznosci)
    {
        // Inserts the contractor, its address row and its main e-mail under the same id, so the
        // debtor list can join them.
        Baza.Wykonaj("insert into kh__Kontrahent (kh_id, kh_symbol, kh_Skype, kh_uwagi) values (@id, @s, '', '')", ("@id", id), ("@s", symbol));
        // The NIP is built from the id: payer 9001 gets 5269001; the address is fixed for every
        // payer.
        Baza.Wykonaj("insert into adr__Ewid (adr_Id, adr_Symbol, adr_NazwaPelna, adr_NIP, adr_Telefon, adr_Kod, adr_Miejscowosc, adr_Ulica, adr_NrDomu, adr_NrLokalu) values (@id, @s, @n, @nip, @t, '00-001', 'Warszawa', 'Prosta', '1', '')",
            ("@id", id), ("@s", symbol), ("@n", nazwa), ("@nip", "526" + id), ("@t", telefon));
        // The e-mail is the lower-cased symbol at a fixed domain: PT9L2 gives pt9l2 before the @.
        Baza.Wykonaj("insert into adr_Email (am_IdAdres, am_Email, am_Podstawowy) values (@id, @e, 1)", ("@id", id), ("@e", symbol.ToLower() + "@firma.example"));
        // Each receivable is due dni days ago and issued 30 days before that: dni 40 gives a due
        // date 40 days ago and an issue date 70 days ago; the amount fills all four value columns.
        foreach ((string numer, int dni, decimal kwota) in naleznosci)
            Baza.Wykonaj("insert into nz__Finanse (nzf_Typ, nzf_IdAdresu, nzf_Data, nzf_TerminPlatnosci, nzf_NumerPelny, nzf_IdWaluty, nzf_Wartosc, nzf_WartoscPierwotna, nzf_WartoscWaluta, nzf_WartoscPierwotnaWaluta) values (39, @id, @d, @t, @n, 'PLN', @k, @k, @k, @k)",
                ("@id", id), ("@d", DateTime.Today.AddDays(-dni - 30)), ("@t", DateTime.Today.AddDays(-dni)), ("@n", numer), ("@k", kwota));
    }

    /// <summary>A queued message as the tool stores it (id MAX+1, status N); returns its id.</summary>
    static int Wiadomosc(string typ, string moje, string nazwa, string adres, string temat, string tresc, string doZaplaty = "150,00")
    {
        // The id is the highest wia_id plus one, or 1 on an empty table, chosen in the same batch
        // as the insert; the id is returned by the final select.
        return Convert.ToInt32(Baza.Wartosc("declare @id numeric set @id = (select isnull(max(wia_id)+1,1) from nex_email_wiadomosci) " +
            "insert into nex_email_wiadomosci (wia_id, wia_typ, wia_status, wia_dataUtworzenia, wia_IloscProb, wia_nazwa, wia_miasto, wia_ulica, wia_email, wia_tel, wia_temat, wia_wiadomosc, wia_dozaplaty, wia_idWiadomosci, wia_dozaplatypierwotna) " +
            "values (@id, @typ, 'N', '20261201', 0, @nazwa, '00-001 Warszawa', 'Prosta 1', @email, @tel, @temat, @tresc, @kwota, @moje, @kwota) select @id",
            ("@typ", typ), ("@nazwa", nazwa), ("@email", typ == "E" ? adres : ""), ("@tel", typ == "S" ? adres : ""), ("@temat", temat), ("@tresc", tresc), ("@kwota", doZaplaty), ("@moje", moje)));
    }

    /// <summary>
    /// A template row with status 1, its overdue range dni to dniDo, a priority and an optional
    /// client symbol; ids follow the same MAX+1 scheme as messages.
    /// </summary>
    static int Szablon(string typ, string nazwa, int dni, int dniDo, int priorytet, string temat, string tresc, string klient = "")
    {
        return Convert.ToInt32(Baza.Wartosc("declare @id int set @id = (select isnull(max(sz_id)+1,1) from nex_email_szablony) " +
            "insert into nex_email_szablony (sz_id, sz_nazwa, sz_status, sz_typ, sz_klient, sz_dni, sz_dnido, sz_priorytet, sz_temat, sz_wiadomosc) values (@id, @n, 1, @typ, @klient, @od, @do, @p, @temat, @tresc) select @id",
            ("@n", nazwa), ("@klient", klient), ("@typ", typ), ("@od", dni), ("@do", dniDo), ("@p", priorytet), ("@temat", temat), ("@tresc", tresc)));
    }

    // ---------------------------------------------------------------------------------------------------------------
    // Start

    /// <summary>A small starter that runs program.exe's own Main in a process with the given arguments (the tool reads
    /// them from the command line, as otworzNewsNEX passes them) and prints what the window shows once it is open.</summary>
    const string Starter = @"using System; using System.Linq; using System.Reflection; using System.Windows.Forms; using System.Data;
static class Starter {
  [STAThread] static void Main() {
    Assembly program = Assembly.LoadFrom(Environment.GetEnvironmentVariable(""PRZYPOMINACZ""));
    Timer zegar = new Timer { Interval = 300 };
    zegar.Tick += (s, e) => {
      Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().FullName == ""program.Form1"");
      if (f == null || !f.Visible) return;
      zegar.Stop();
      Func<string, object> P = n => f.GetType().GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
      foreach (string n in new[] { ""txtserver1"", ""txtbaza"", ""checkBox1"", ""txtUser"", ""txtPassword"", ""cbWspolpraca"", ""lbNipPodmiotu"", ""textHasloSMS"", ""textECOsms"", ""cbCentrumSMS"", ""checktest"", ""lbIloscEmail"", ""demo"" }) {
        object c = P(n);
        Console.WriteLine(n + ""="" + (c is CheckBox ? ((CheckBox)c).Checked + (((CheckBox)c).Enabled ? """" : "" zablokowany"") : c is Control ? ((Control)c).Text : c));
      }
      foreach (string g in new[] { ""dgvWiadomosci"", ""dgvWiadomosciSMS"", ""dgvNaglowki"" })
        foreach (DataGridViewRow r in ((DataGridView)P(g)).Rows) Console.WriteLine(g + ""="" + r.Cells[""Nazwa""].Value);
      foreach (DataRowView r in ((ComboBox)P(""cbSzablony"")).Items) Console.WriteLine(""cbSzablony="" + r[""nazwa""]);
      f.Close();
    };
    zegar.Start();
    program.EntryPoint.Invoke(null, null);
  }
}";

    /// <summary>
    /// The child process prints "field=value" lines, so each assertion checks one control the tool
    /// filled from its arguments.
    /// </summary>
    [Fact]
    public void StartWithTheMainProgramsSeventeenArgumentsShowsItsSettingsAndQueues()
    {
        // One row in each queue and one overdue payer, so all three grids have something to show.
        Wiadomosc("E", "pt9-start", "Start PT9 e-mail", "start@firma.example", "Temat", "Tresc");
        Wiadomosc("S", "pt9-start", "Start PT9 SMS", "500600700", "Temat", "Tresc");
        Platnik(9001, "PT9S1", "Start PT9 platnik", "500100200", ("FS 1/PT9S", 40, 100m));

        // The order of wyslijEmail.otworzNewsNEX: connection string, server, database, Windows login, user, password,
        // user id, user password, program, ERP, NIP, SMS password, SMS sender, purpose, demo, SMS centre, full screen.
        string[] argumenty = { Baza.Polaczenie, "127.0.0.1,1433", Baza.Nazwa, "False", "sa", "valranex", "1", "", "SerwisGT",
            "Subiekt GT lub Rewizor GT", "5260000009", "hasloSMS9", "NEXSMS", "Serwis", "False", "1", "pelnyekran" };
        // A unique temporary folder, so parallel or repeated runs never share the compiled
        // starter.
        string katalog = Path.Combine(Path.GetTempPath(), "przypominacz-start-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(katalog);
        Task<string> wyjscie, bledy;
        try
        {
            File.WriteAllText(Path.Combine(katalog, "start.cs"), Starter);
            // The starter is compiled with mcs against the Forms, Drawing and Data assemblies it
            // uses, then run with mono.
            Baza.Uruchom("mcs", $"-out:\"{katalog}/start.exe\" -r:System.Windows.Forms.dll -r:System.Drawing.dll -r:System.Data.dll \"{katalog}/start.cs\"");
            // Each argument is wrapped in quotes, so the empty user password and values with
            // spaces stay one argument each.
            ProcessStartInfo start = new("mono", $"\"{katalog}/start.exe\" " + string.Join(" ", argumenty.Select(a => "\"" + a + "\"")))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            // The starter reads the path of program.exe from this variable before calling its
            // entry point.
            start.EnvironmentVariables["PRZYPOMINACZ"] = Path.Combine(Wyjscie, "program.exe");
            using Process p = Process.Start(start);
            // Both streams are read asynchronously before waiting, so a full output pipe cannot
            // stall the child while the test waits for it to exit.
            wyjscie = p.StandardOutput.ReadToEndAsync();
            bledy = p.StandardError.ReadToEndAsync();
            // After 60 seconds the child is killed and the test fails; the folder is still deleted
            // by the finally block.
            if (!p.WaitForExit(60000)) { p.Kill(); Assert.Fail("The tool did not close."); }
        }
        finally { Directory.Delete(katalog, true); }
        // Lines are split on \n with any trailing \r removed, so the exact "name=value"
        // comparisons work whatever line ending the child wrote.
        List<string> linie = wyjscie.Result.Split('\n').Select(l => l.TrimEnd('\r')).ToList();
        // Unlicensed: the window opens as a demo (otherwise it printed nothing or failed: the output says why).
        Assert.True(linie.Contains("demo=tak"), wyjscie.Result + bledy.Result);

        // Each value matches the argument in the same position of the list above.
        Assert.Contains("txtserver1=127.0.0.1,1433", linie);
        Assert.Contains("txtbaza=" + Baza.Nazwa, linie);
        Assert.Contains("checkBox1=False", linie);
        Assert.Contains("txtUser=sa", linie);
        Assert.Contains("txtPassword=valranex", linie);
        Assert.Contains("lbNipPodmiotu=5260000009", linie);
        Assert.Contains("textHasloSMS=hasloSMS9", linie);
        Assert.Contains("textECOsms=NEXSMS", linie);
        // The SMS centre argument "1" appears as the combo's text.
        Assert.Contains("cbCentrumSMS=1", linie);
        // E-mail only to the sender, which cannot be switched off.
        Assert.Contains("checktest=True zablokowany", linie);
        // The queues, the debtor list and the templates come from the database the arguments name.
        Assert.Contains("dgvWiadomosci=Start PT9 e-mail", linie);
        // The SMS grid shows the queued SMS row by its name.
        Assert.Contains("dgvWiadomosciSMS=Start PT9 SMS", linie);
        Assert.Contains("dgvNaglowki=Start PT9 platnik", linie);
        // The expected item name has a leading space and must match exactly.
        Assert.Contains("cbSzablony= Automat", linie);
    }

    [Fact]
    public void ConnectionTestSucceedsOnTheStandInAndFailsForAWrongDatabase()
    {
        Okno(f =>
        {
            // The message box text is caught in Komunikaty rather than shown.
            Klik(f, "txtPolacz_Click");
            Assert.Contains(Komunikaty(), k => k.Contains("Połączenie do serwera SQL zakończone sukcesem!"));
            // Cleared so the next checks see only the messages of the failed attempt.
            lock (Okna.Komunikaty) Okna.Komunikaty.Clear();
            Pole<TextBox>(f, "txtbaza").Text = "nie_ma_takiej_bazy";
            Klik(f, "txtPolacz_Click");
            Assert.Contains(Komunikaty(), k => k.Contains("Błąd połączenia ..."));
            Assert.DoesNotContain(Komunikaty(), k => k.Contains("sukcesem"));
            // The window closes with the database name Okno opened it with.
            Pole<TextBox>(f, "txtbaza").Text = Baza.Nazwa;
        });
    }

    // ---------------------------------------------------------------------------------------------------------------
    // Debtor list, reminders, templates, queues

    [Fact]
    public void DebtorListShowsThePayerWithinTheDaysWindowWithItsDocuments()
    {
        // Due 10 days ago, below the 30-day lower bound, so this payer must not be listed.
        Platnik(9011, "PT9L1", "Lista PT9 swiezy", "500100200", ("FS 1/PT9L", 10, 100m));
        // Due 60, 45 and 400 days ago; only the first two fall within 30 to 365, so the total is
        // 200 + 50.5 = 250.5 and the maximum is 60.
        Platnik(9012, "PT9L2", "Lista PT9 zalegly", "500100201", ("FS 2/PT9L", 60, 200m), ("FS 3/PT9L", 45, 50.5m), ("FS 4/PT9L", 400, 999m));
        Okno(f =>
        {
            // Days overdue 30 to 365 (from the settings); the search button runs the same handler.
            Pole<TextBox>(f, "textSzukajNAL").Text = "Lista PT9";
            // Both payers' names contain the search text, so the single row proves the days
            // window, not the search, drops the first.
            Klik(f, "btLista_Click");
            DataGridViewRow r = Assert.Single(Wiersze(f, "dgvNaglowki"));
            Assert.Equal("PT9L2", r.Cells["Symbol"].Value);
            Assert.Equal(250.5m, Convert.ToDecimal(r.Cells["Pozostało do zapłaty"].Value));
            Assert.Equal(60, Convert.ToInt32(r.Cells["MAX dni"].Value));
            Assert.Equal("pt9l2@firma.example", r.Cells["E-mail"].Value);
            // The list makes its first payer current and shows that payer's documents within the window, oldest first.
            Assert.Equal(new[] { "FS 2/PT9L (PLN)", "FS 3/PT9L (PLN)" }, Wiersze(f, "dgvPozycje").Select(d => d.Cells["Nr dokumentu"].Value.ToString()));
        });
    }

    [Fact]
    public void DebtorListInValraNexModeCountsPaymentsAgainstTheInvoices()
    {
        // In this mode payers and documents are read from the nex_wyp tables instead of the ones
        // Platnik fills.
        Baza.Wykonaj("insert into nex_wyp__kontrahenci (kh_id, kh_symbol, kh_nazwapelna, kh_nip, kh_email, kh_telefon, kh_miasto) values (9051, 'PT9V1', 'Samodzielny PT9', '5260009051', 'v1@firma.example', '500100240', 'Warszawa')");
        // Tuples of document id, number, days overdue, gross value and amount paid: 500 with 200
        // paid leaves 300, 100 with 100 paid leaves nothing, and 70 unpaid is only 10 days
        // overdue.
        foreach ((int id, string nr, int dni, decimal brutto, decimal zaplacono) in new[] { (990051, "1/PT9V", 60, 500m, 200m), (990052, "2/PT9V", 50, 100m, 100m), (990053, "3/PT9V", 10, 70m, 0m) })
        {
            Baza.Wykonaj("insert into nex_wyp_dokumenty (dok_id, dok_nrpelny, dok_mnem, dok_typ, dok_dataWystawienia, dok_khid, dok_wartoscBrutto, dok_zaplaconoPrzelewTermin) values (@id, @nr, 'FV', 10, @d, 9051, @b, @t)",
                ("@id", id), ("@nr", nr), ("@d", DateTime.Today.AddDays(-dni - 14)), ("@b", brutto), ("@t", DateTime.Today.AddDays(-dni)));
            // A settlement row is only added for a non-zero payment, with the document id reused
            // as its own id.
            if (zaplacono > 0) Baza.Wykonaj("insert into nex_wyp_rozliczenia (ro_id, ro_dokid, ro_typ, ro_kierunek, ro_splata) values (@id, @id2, 1, 1, @z)", ("@id", id), ("@id2", id), ("@z", zaplacono));
        }
        Okno(f =>
        {
            Pole<TextBox>(f, "textSzukajNAL").Text = "Samodzielny PT9";
            Klik(f, "btLista_Click");
            DataGridViewRow r = Assert.Single(Wiersze(f, "dgvNaglowki"));
            // Only the 300 left on the first invoice counts: the second is fully paid and the
            // third is outside the window.
            Assert.Equal(300m, Convert.ToDecimal(r.Cells["Pozostało do zapłaty"].Value));
            Assert.Equal(60, Convert.ToInt32(r.Cells["MAX dni"].Value));
            // The shown number joins the mnemonic and the number, "FV" and "1/PT9V".
            Assert.Equal(new[] { "FV 1/PT9V" }, Wiersze(f, "dgvPozycje").Select(d => d.Cells["Nr dokumentu"].Value.ToString()));
        }, s => Odbicie.Ustaw(s, "wspolpraca", "Tryb samodzielny ValraNex"));
    }

    [Fact]
    public void TwoRemindersFromATemplateAreQueuedPreviewedFilledInAndOneDeleted()
    {
        // Range 70 to 75 days covers both payers below, due 72 and 73 days ago; the body uses the
        // placeholders checked in the preview.
        Szablon("E", "PT9 wezwanie 70-75", 70, 75, 9000, "Wezwanie PT9 dla {Platnik}", "<p>Platnik: {Platnik}, razem {WartoscRazem}</p>{TabelaDokumentow}<p>{LinkDotpay}</p>");
        Platnik(9021, "PT9W1", "Wezwania PT9 jeden", "500100210", ("FS 1/PT9W", 72, 100m));
        Platnik(9022, "PT9W2", "Wezwania PT9 dwa", "500100211", ("FS 2/PT9W", 73, 300m));
        Okno(f =>
        {
            Pole<TextBox>(f, "textSzukajNAL").Text = "Wezwania PT9";
            Klik(f, "btLista_Click");
            // The link handler is called with null sender and arguments.
            Odbicie.Wywolaj(f, "liZaznacz_LinkClicked", null, null);
            // The two reminders this click queues carry the idWiadomosci "pt9-wez" set for this
            // test.
            Klik(f, "button1_Click");
            // With the box checked the grid shows only rows carrying this test's idWiadomosci.
            Pole<CheckBox>(f, "chMojeEmail").Checked = true;
            // Sorted by name, "dwa" comes before "jeden", so index 0 is the second payer and index
            // 1 the first.
            List<DataGridViewRow> kolejka = Wiersze(f, "dgvWiadomosci").OrderBy(w => w.Cells["Nazwa"].Value.ToString()).ToList();
            Assert.Equal(new[] { "Wezwanie PT9 dla Wezwania PT9 dwa", "Wezwanie PT9 dla Wezwania PT9 jeden" }, kolejka.Select(w => w.Cells["Temat"].Value.ToString()));
            Assert.Equal("pt9w2@firma.example", kolejka[0].Cells["E-mail"].Value);

            DataGridView siatka = Pole<DataGridView>(f, "dgvWiadomosci");
            DataGridViewRow jeden = kolejka[1];
            // The current cell is set to the row being double-clicked, as a real double-click
            // would leave it.
            siatka.CurrentCell = jeden.Cells["Nazwa"];
            string dokument = null, tytul = null;
            // Armed before the double-click, because the handler opens the preview modally and
            // only returns once it is closed.
            GdyOtwarte("Podgląd", okno => { dokument = (string)Odbicie.Pole(okno, "dokument"); tytul = okno.Text; okno.Close(); });
            Odbicie.Wywolaj(f, "dgvWiadomosci_CellDoubleClick", siatka, new DataGridViewCellEventArgs(jeden.Cells["Nazwa"].ColumnIndex, jeden.Index));
            Assert.Equal("E-mail: pt9w1@firma.example / Temat: Wezwanie PT9 dla Wezwania PT9 jeden", tytul);
            // Placeholders are filled in the preview: {WartoscRazem} becomes 100,00 with a decimal
            // comma for the 100 owed.
            Assert.Contains("<p>Platnik: Wezwania PT9 jeden, razem 100,00</p>", dokument);
            Assert.Contains("FS 1/PT9W (PLN)", dokument);
            // The link uses a decimal point, 100.00, and the document number with its currency as
            // the description.
            Assert.Contains("<p>ssl.dotpay.pl/t2/?id=123456&kwota=100.00&opis=FS 1/PT9W (PLN)</p>", dokument);

            // Only the row marked in the Wybrane column is deleted.
            jeden.Cells["Wybrane"].Value = true;
            Klik(f, "bt_usun_Click");
            Assert.Equal("Wezwania PT9 dwa", Assert.Single(Wiersze(f, "dgvWiadomosci")).Cells["Nazwa"].Value);
        }, s => { Odbicie.Ustaw(s, "idWiadomosci", "pt9-wez"); Odbicie.Ustaw(s, "dotpay", "123456"); });
        // The database keeps exactly one row with this idWiadomosci, so the delete reached the
        // table and not just the grid.
        Assert.Equal(1, Baza.Wartosc("select count(*) from nex_email_wiadomosci where wia_idWiadomosci='pt9-wez'"));
    }

    [Fact]
    public void TemplateAddedInTheEditorIsOfferedAndUsedWhenCreating()
    {
        Platnik(9031, "PT9T1", "Szablony PT9", "500100220", ("FS 1/PT9T", 50, 80m));
        Okno(f =>
        {
            // Armed before button2_Click below opens the template editor modally; all checks and
            // clicks here run while the editor is open.
            GdyOtwarte("szablony", okno =>
            {
                // The four buttons lie inside the window; saving without a name is refused.
                foreach (string przycisk in new[] { "btNowy", "btZapisz", "btUsun", "btZamknij" })
                    Assert.True(okno.ClientRectangle.Contains(Pole<Button>(okno, przycisk).Bounds), przycisk + " " + Pole<Button>(okno, przycisk).Bounds);
                // PerformClick runs each button's own handler inside the editor.
                Pole<Button>(okno, "btNowy").PerformClick();
                // A new template saved with no name only yields the warning.
                Pole<Button>(okno, "btZapisz").PerformClick();
                Assert.Contains(Komunikaty(), k => k.Contains("Podaj nazwę szablonu"));
                Pole<TextBox>(okno, "textNazwa").Text = "PT9 z edytora";
                Pole<ComboBox>(okno, "cbTyp").SelectedItem = "E";
                // A range of 50 to 50 days matches only a receivable due exactly 50 days ago, as
                // the payer's is.
                Pole<NumericUpDown>(okno, "nrDni").Value = 50;
                Pole<NumericUpDown>(okno, "nrDniDo").Value = 50;
                Pole<TextBox>(okno, "textTemat").Text = "Temat z edytora PT9";
                Pole<TextBox>(okno, "textWiadomosc").Text = "<p>Tresc z edytora {Platnik}</p>";
                Pole<Button>(okno, "btZapisz").PerformClick();
                Pole<Button>(okno, "btZamknij").PerformClick();
            });
            // Returns once the editor has been closed by the action above.
            Klik(f, "button2_Click");
            ComboBox lista = Pole<ComboBox>(f, "cbSzablony");
            // Assert.Single also proves the saved template is offered exactly once in the list.
            lista.SelectedItem = Assert.Single(lista.Items.Cast<DataRowView>(), r => r["nazwa"].ToString() == "PT9 z edytora");

            Pole<TextBox>(f, "textSzukajNAL").Text = "Szablony PT9";
            Klik(f, "btLista_Click");
            // Creates a reminder for the listed payer from the template chosen in the combo.
            Klik(f, "button3_Click");
            Pole<CheckBox>(f, "chMojeEmail").Checked = true;
            DataGridViewRow r = Assert.Single(Wiersze(f, "dgvWiadomosci"));
            Assert.Equal("Temat z edytora PT9", r.Cells["Temat"].Value);
            // The queue stores the body with its placeholder still unfilled; filling happens in
            // preview and sending.
            Assert.Equal("<p>Tresc z edytora {Platnik}</p>", r.Cells["wia_wiadomosc"].Value);
        }, s => Odbicie.Ustaw(s, "idWiadomosci", "pt9-sz"));
        // Blank messages are ignored; any other message than the name warning fails the test.
        Assert.DoesNotContain(Komunikaty(), k => k.Trim() != "" && !k.Contains("Podaj nazwę szablonu"));
    }

    [Fact]
    public void DoubleClickOnAPayerCreatesAnSmsFromTheClientsOwnTemplateBeforeAGeneralOne()
    {
        // The general template matches only 40 days and has priority 9500; the client's own one
        // covers 0 to 9999 with priority 0 and client symbol PT9K1.
        Szablon("S", "PT9 SMS ogolny", 40, 40, 9500, "Ogolny", "Ogolny SMS {Platnik}");
        Szablon("S", "PT9 SMS klienta", 0, 9999, 0, "Klienta", "SMS dla klienta {Platnik}", "PT9K1");
        // Due 40 days ago, so both templates match this payer.
        Platnik(9041, "PT9K1", "Klient PT9 wlasny", "500100230", ("FS 1/PT9K", 40, 60m));
        Okno(f =>
        {
            Pole<TextBox>(f, "textSzukajNAL").Text = "Klient PT9";
            Klik(f, "btLista_Click");
            // The dialog asks for e-mail or SMS; pressing its SMS button picks the SMS templates.
            GdyOtwarte("emailczySMS", okno => Pole<Button>(okno, "btSMS").PerformClick());
            // Column 2 of the first row, which is the only payer the search left.
            Odbicie.Wywolaj(f, "dgvNaglowki_CellDoubleClick", Pole<DataGridView>(f, "dgvNaglowki"), new DataGridViewCellEventArgs(2, 0));
            Pole<CheckBox>(f, "chMojeSMS").Checked = true;
            DataGridViewRow r = Assert.Single(Wiersze(f, "dgvWiadomosciSMS"), w => w.Cells["Nazwa"].Value.ToString() == "Klient PT9 wlasny");
            // The client's own template wins even though the general one also matches and has the
            // higher priority number.
            Assert.Equal("SMS dla klienta {Platnik}", r.Cells["wia_wiadomosc"].Value);
            Assert.Equal("500100230", r.Cells["Telefon"].Value);
        }, s => Odbicie.Ustaw(s, "idWiadomosci", "pt9-klient"));
    }

    [Fact]
    public void EmptySearchShowsAllQueuedMessagesAndATextOnlyTheMatching()
    {
        // Two e-mails and one SMS share this test's idWiadomosci, so the "only mine" boxes limit
        // the grids to them.
        Wiadomosc("E", "pt9-szuk", "Alfa PT9 szukaj", "alfa@firma.example", "T", "W");
        Wiadomosc("E", "pt9-szuk", "Beta PT9 szukaj", "beta@firma.example", "T", "W");
        Wiadomosc("S", "pt9-szuk", "Gamma PT9 szukaj", "500600701", "T", "W");
        // A due entry of the workshop's SMS schedule is listed with the SMS queue.
        Baza.Wykonaj("declare @id int set @id = (select isnull(max(hs_id)+1,1) from nex_wyp_harmonogramSMS) " +
            "insert into nex_wyp_harmonogramSMS (hs_id, hs_status, hs_dodano, hs_dataWysylki, hs_prob, hs_klientNazwa, hs_klientpojazd, hs_telefon, hs_wiadomosc) values (@id, 'N', @d, @termin, 0, 'Delta PT9 szukaj', 'WA 12345', '500600702', 'Przeglad')",
            ("@d", DateTime.Now.AddDays(-2)), ("@termin", DateTime.Now.AddDays(-1).ToString("yyyyMMddHHmm")));
        Okno(f =>
        {
            Pole<CheckBox>(f, "chMojeEmail").Checked = true;
            Pole<TextBox>(f, "textSzukajEmail").Text = "Alfa";
            Klik(f, "btSzukajEmail_Click");
            // A search text keeps only names containing it.
            Assert.Equal(new[] { "Alfa PT9 szukaj" }, Wiersze(f, "dgvWiadomosci").Select(r => r.Cells["Nazwa"].Value.ToString()));
            Pole<TextBox>(f, "textSzukajEmail").Text = "";
            Klik(f, "btSzukajEmail_Click");
            // Sorted first because the test does not rely on the grid's row order.
            Assert.Equal(new[] { "Alfa PT9 szukaj", "Beta PT9 szukaj" }, Wiersze(f, "dgvWiadomosci").Select(r => r.Cells["Nazwa"].Value.ToString()).OrderBy(n => n));

            Pole<TextBox>(f, "textSzukajSMS").Text = "Gamma";
            Klik(f, "btSzukajSMS_Click");
            Assert.Equal(new[] { "Gamma PT9 szukaj" }, Wiersze(f, "dgvWiadomosciSMS").Select(r => r.Cells["Nazwa"].Value.ToString()));
            Pole<TextBox>(f, "textSzukajSMS").Text = "";
            Klik(f, "btSzukajSMS_Click");
            List<string> sms = Wiersze(f, "dgvWiadomosciSMS").Select(r => r.Cells["Nazwa"].Value.ToString()).ToList();
            Assert.Contains("Gamma PT9 szukaj", sms);
            // A schedule entry is shown as the client's name followed by the vehicle.
            Assert.Contains("Delta PT9 szukaj WA 12345", sms);
            // The count label matches the number of rows, schedule entries included.
            Assert.Equal(sms.Count.ToString(), Pole<Label>(f, "lbIloscSMS").Text);
        }, s => Odbicie.Ustaw(s, "idWiadomosci", "pt9-szuk"));
    }

    [Fact]
    public void SmsQueueFoldersSplitTheScheduleByDueTimeAndPreviewAndDeleteReachBothTables()
    {
        // The body has two placeholders, filled from the row's amount and name in the preview
        // below.
        int nowy = Wiadomosc("S", "pt9-fold", "Folder PT9 nowy", "500600703", "Przypomnienie", "Zaplac {WartoscRazem} zl, {Platnik}");
        int wyslany = Wiadomosc("S", "pt9-fold", "Folder PT9 wyslany", "500600704", "Przypomnienie", "Tresc");
        // Status W puts this row in the sent folder instead of the waiting one.
        Baza.Wykonaj("update nex_email_wiadomosci set wia_status='W' where wia_id=@id", ("@id", wyslany));
        // Inserts a schedule entry with the given send time and returns its id; names share the
        // "Folder PT9" prefix for the search.
        int harmonogram(string kto, DateTime termin) => Convert.ToInt32(Baza.Wartosc("declare @id int set @id = (select isnull(max(hs_id)+1,1) from nex_wyp_harmonogramSMS) " +
            "insert into nex_wyp_harmonogramSMS (hs_id, hs_status, hs_dodano, hs_dataWysylki, hs_prob, hs_klientNazwa, hs_klientpojazd, hs_telefon, hs_wiadomosc) values (@id, 'N', @d, @termin, 0, @kto, 'PT9', '500600705', 'Przeglad') select @id",
            ("@d", DateTime.Now.AddDays(-3)), ("@termin", termin.ToString("yyyyMMddHHmm")), ("@kto", kto)));
        // Due yesterday, so it is listed with the waiting messages; the other entry is two days
        // ahead.
        int teraz = harmonogram("Folder PT9 termin minal", DateTime.Now.AddDays(-1));
        harmonogram("Folder PT9 termin przyszly", DateTime.Now.AddDays(2));
        Okno(f =>
        {
            // Set once, the search narrows every folder below to this test's rows.
            Pole<TextBox>(f, "textSzukajSMS").Text = "Folder PT9";
            // Clicks a folder button and returns the names it shows, sorted.
            List<string> Folder(string przycisk)
            {
                Klik(f, przycisk);
                return Wiersze(f, "dgvWiadomosciSMS").Select(r => r.Cells["Nazwa"].Value.ToString()).OrderBy(n => n).ToList();
            }
            // Waiting: the new message and the schedule entry whose time has passed.
            Assert.Equal(new[] { "Folder PT9 nowy", "Folder PT9 termin minal PT9" }, Folder("button11_Click"));
            Assert.Equal(new[] { "Folder PT9 wyslany" }, Folder("button10_Click"));
            // Future: only the schedule entry not yet due.
            Assert.Equal(new[] { "Folder PT9 termin przyszly PT9" }, Folder("button7_Click"));
            // This folder shows the new, due and sent rows but not the future schedule entry.
            Assert.Equal(new[] { "Folder PT9 nowy", "Folder PT9 termin minal PT9", "Folder PT9 wyslany" }, Folder("button9_Click"));

            // Back to the waiting folder, so the preview and the delete act on its two rows.
            Folder("button11_Click");
            DataGridView siatka = Pole<DataGridView>(f, "dgvWiadomosciSMS");
            DataGridViewRow sms = Wiersze(f, "dgvWiadomosciSMS").Single(r => r.Cells["Nazwa"].Value.ToString() == "Folder PT9 nowy");
            siatka.CurrentCell = sms.Cells["Nazwa"];
            string dokument = null;
            GdyOtwarte("Podgląd", okno => { dokument = (string)Odbicie.Pole(okno, "dokument"); okno.Close(); });
            Odbicie.Wywolaj(f, "dgvWiadomosciSMS_CellDoubleClick", siatka, new DataGridViewCellEventArgs(sms.Cells["Nazwa"].ColumnIndex, sms.Index));
            // {WartoscRazem} becomes 150,00, the default amount, and {Platnik} the row's name.
            Assert.Equal("Zaplac 150,00 zl, Folder PT9 nowy", dokument);

            // Marks all rows of the waiting folder before the delete.
            Odbicie.Wywolaj(f, "linkLabel1_LinkClicked", null, null);
            Klik(f, "button12_Click");
            Assert.Empty(Wiersze(f, "dgvWiadomosciSMS"));
        });
        // The delete removed the queued SMS from the message table and the due entry from the
        // schedule table.
        Assert.Equal(0, Baza.Wartosc("select count(*) from nex_email_wiadomosci where wia_id=@id", ("@id", nowy)));
        Assert.Equal(0, Baza.Wartosc("select count(*) from nex_wyp_harmonogramSMS where hs_id=@id", ("@id", teraz)));
        // The sent message was in another folder and remains.
        Assert.Equal(1, Baza.Wartosc("select count(*) from nex_email_wiadomosci where wia_id=@id", ("@id", wyslany)));
    }

    // ---------------------------------------------------------------------------------------------------------------
    // Sending

    static void Poczta(object s)
    {
        // Points sending at a local SMTP server on port 2525 with a fixed sender address, no
        // password, no authorisation and no copy of each message.
        Odbicie.Ustaw(s, "user2", "127.0.0.1");
        Odbicie.Ustaw(s, "server3", "2525");
        Odbicie.Ustaw(s, "server2", "wezwania@localhost");
        Odbicie.Ustaw(s, "password2", "");
        Odbicie.Ustaw(s, "baza2", "");
        Odbicie.Ustaw(s, "autoryzacja2", false);
        Odbicie.Ustaw(s, "kopiaWiadomosci", false);
    }

    [Fact]
    public void TwoQueuedEmailsArriveAtTheSmtpSinkAndAreMarkedSent()
    {
        // A random eight-character mark in the subjects picks this run's mails out of a log other
        // runs also write to.
        string znak = Guid.NewGuid().ToString("N").Substring(0, 8);
        int pierwszy = Wiadomosc("E", "pt9-mail", "Mail PT9 pierwszy", "pierwszy@firma.example", "Wezwanie PT9 " + znak + " 1", "<p>Dla {Platnik}: {WartoscRazem} zl, nr {Nr}</p>", "150,00");
        int drugi = Wiadomosc("E", "pt9-mail", "Mail PT9 drugi", "drugi@firma.example", "Wezwanie PT9 " + znak + " 2", "<p>Dla {Platnik}: {WartoscRazem} zl, nr {Nr}</p>", "75,50");
        string log = Path.Combine(Baza.Repo, "out", "logs", "smtp.log");
        // Only log content written after this length is read, so older mail in the log is ignored.
        long przed = File.Exists(log) ? new FileInfo(log).Length : 0;

        Okno(f =>
        {
            Pole<CheckBox>(f, "chMojeEmail").Checked = true;
            // Sends every row shown, so the "only mine" box limits the send to this test's two
            // messages.
            Klik(f, "btWyslij_Click");
            Assert.Empty(Wiersze(f, "dgvWiadomosci"));
            // The settings' test message, with no login: it is sent from the configured address.
            Klik(f, "button4_Click");
        }, s => { Poczta(s); Odbicie.Ustaw(s, "idWiadomosci", "pt9-mail"); });

        string przyszlo = "";
        // Polls up to 50 times at 100 ms, about five seconds, until the second subject appears.
        for (int i = 0; i < 50 && !przyszlo.Contains("Wezwanie PT9 " + znak + " 2"); i++)
        {
            Thread.Sleep(100);
            przyszlo = Baza.NowaPoczta(log, przed);
        }
        Assert.Contains("Subject: Wezwanie PT9 " + znak + " 1", przyszlo);
        Assert.Contains("Subject: Wezwanie PT9 " + znak + " 2", przyszlo);
        // {Nr} is filled with the message id, so each body names its own row.
        Assert.Contains("<p>Dla Mail PT9 pierwszy: 150,00 zl, nr " + pierwszy + "</p>", przyszlo);
        Assert.Contains("<p>Dla Mail PT9 drugi: 75,50 zl, nr " + drugi + "</p>", przyszlo);
        // Three senders: the two reminders plus the settings test message from button4.
        Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(przyszlo, "From: wezwania@localhost").Count);
        // Unlicensed test mode: to the sender's own address only.
        Assert.Contains("To: wezwania@localhost", przyszlo);
        // The real recipient addresses never appear in the mail.
        Assert.DoesNotContain("pierwszy@firma.example", przyszlo);
        foreach (int id in new[] { pierwszy, drugi })
        {
            // Each sent row is marked W with one try and today's send date.
            Assert.Equal("W", Baza.Wartosc("select wia_status from nex_email_wiadomosci where wia_id=@id", ("@id", id)));
            Assert.Equal(1, Baza.Wartosc("select wia_IloscProb from nex_email_wiadomosci where wia_id=@id", ("@id", id)));
            Assert.Equal(DateTime.Today, Convert.ToDateTime(Baza.Wartosc("select wia_dataWyslania from nex_email_wiadomosci where wia_id=@id", ("@id", id))).Date);
        }
    }

    [Fact]
    public void SmsThroughSmsApiIsRecordedByTheGatewayAndMarkedSent()
    {
        // The amount is the default 150,00, which the sent text must show.
        int id = Wiadomosc("S", "pt9-api", "Api PT9 odbiorca", "600100200", "Przypomnienie", "Zaplac {WartoscRazem} zl, {Platnik}");
        // A unique file for this run, passed by environment variable to the SMS gateway, which
        // records each sent message in it.
        string plik = Path.Combine(Path.GetTempPath(), "pt9-smsapi-" + Guid.NewGuid().ToString("N") + ".txt");
        // Cleared in finally so later tests do not inherit the file.
        Environment.SetEnvironmentVariable("SMSAPI_STANDIN_FILE", plik);
        try
        {
            Okno(f =>
            {
                Pole<TextBox>(f, "textLoginSMS").Text = "pt9";
                Pole<TextBox>(f, "textHasloSMS").Text = "tajne";
                Pole<TextBox>(f, "textECOsms").Text = "NEXTEST";
                // The test phone, which receives the message instead of the recipient's 600100200.
                Pole<TextBox>(f, "textTelSMS").Text = "500600700";
                Pole<CheckBox>(f, "chMojeSMS").Checked = true;
                Pole<TextBox>(f, "textSzukajSMS").Text = "Api PT9";
                Klik(f, "btWyslijSMS_Click");
            }, s => Odbicie.Ustaw(s, "idWiadomosci", "pt9-api"));
        }
        finally { Environment.SetEnvironmentVariable("SMSAPI_STANDIN_FILE", null); }

        // Unlicensed test mode: to the test phone only.
        string[] wyslane = File.ReadAllLines(plik);
        File.Delete(plik);
        string[] pola = Assert.Single(wyslane).Split('\t');
        // The first field is skipped; the rest are login, phone, sender and filled text, with the
        // login typed as "pt9" recorded as "nexpt9".
        Assert.Equal(new[] { "nexpt9", "500600700", "NEXTEST", "Zaplac 150,00 zl, Api PT9 odbiorca" }, pola.Skip(1));
        Assert.Equal("W", Baza.Wartosc("select wia_status from nex_email_wiadomosci where wia_id=@id", ("@id", id)));
        Assert.Equal(1, Baza.Wartosc("select wia_IloscProb from nex_email_wiadomosci where wia_id=@id", ("@id", id)));
    }

    [Fact]
    public void SmsThroughTheOwnCentreLandsOnItsFtpServerAndTakesOneFromTheBalance()
    {
        // The centre's folder: a balance file per account under klienci and queued SMS files under
        // dowyslania.
        string centrum = Path.Combine(Baza.Repo, "out", "smscentrum", "smsCentrum");
        // The account file name joins "pt9c" with the password "tajne9" set in the settings below;
        // it starts at 1000.
        string konto = Path.Combine(centrum, "klienci", "pt9ctajne9.txt");
        File.WriteAllText(konto, "1000");
        // Files left by earlier runs for this phone and login are removed, so the single-file
        // assertion holds.
        foreach (string stary in Directory.GetFiles(Path.Combine(centrum, "dowyslania"), "500600700.pt9c.*")) File.Delete(stary);
        int id = Wiadomosc("S", "pt9-ftp", "Centrum PT9 odbiorca", "600100201", "Przypomnienie", "Zaplac {WartoscRazem} zl, {Platnik}");

        Okno(f =>
        {
            Pole<TextBox>(f, "textLoginSMS").Text = "nexpt9c";
            Pole<TextBox>(f, "textTelSMS").Text = "500600700";
            Pole<CheckBox>(f, "chMojeSMS").Checked = true;
            Pole<TextBox>(f, "textSzukajSMS").Text = "Centrum PT9";
            Klik(f, "btWyslijSMS_Click");
        }, s => { Odbicie.Ustaw(s, "idWiadomosci", "pt9-ftp"); Odbicie.Ustaw(s, "centrumSms", "1"); Odbicie.Ustaw(s, "hasloSMS", "tajne9"); });

        // The file is named phone.login.time.N and holds the text (UTF-16); the account is one SMS lighter.
        string sms = Assert.Single(Directory.GetFiles(Path.Combine(centrum, "dowyslania"), "500600700.pt9c.*.N"));
        // The file is read as UTF-16, with the placeholders already filled.
        Assert.Equal("Zaplac 150,00 zl, Centrum PT9 odbiorca", File.ReadAllText(sms, Encoding.Unicode));
        // Balance 1000 minus one SMS leaves 999.
        Assert.Equal("999", File.ReadAllText(konto).Trim());
        Assert.Equal("W", Baza.Wartosc("select wia_status from nex_email_wiadomosci where wia_id=@id", ("@id", id)));
    }

    [Fact]
    public void ReminderWithoutATemplateIsMarkedAndNotSent()
    {
        // Both queues get a row whose subject and body are the no-template text.
        int email = Wiadomosc("E", "pt9-brak", "Brak PT9 mail", "brak@firma.example", BrakSzablonu, BrakSzablonu);
        int sms = Wiadomosc("S", "pt9-brak", "Brak PT9 sms", "600100202", BrakSzablonu, BrakSzablonu);
        Okno(f =>
        {
            Pole<CheckBox>(f, "chMojeEmail").Checked = true;
            // Such a row is shown with a MistyRose background.
            Assert.Equal(System.Drawing.Color.MistyRose, Assert.Single(Wiersze(f, "dgvWiadomosci")).DefaultCellStyle.BackColor);
            Klik(f, "btWyslij_Click");
            Pole<CheckBox>(f, "chMojeSMS").Checked = true;
            Pole<TextBox>(f, "textSzukajSMS").Text = "Brak PT9";
            Klik(f, "btWyslijSMS_Click");
            // Both rows stay queued after both send buttons.
            Assert.Single(Wiersze(f, "dgvWiadomosci"));
            Assert.Single(Wiersze(f, "dgvWiadomosciSMS"));
        }, s => { Poczta(s); Odbicie.Ustaw(s, "idWiadomosci", "pt9-brak"); });
        foreach (int id in new[] { email, sms })
        {
            // Status stays N and the try count stays 0, so neither send was attempted.
            Assert.Equal("N", Baza.Wartosc("select wia_status from nex_email_wiadomosci where wia_id=@id", ("@id", id)));
            Assert.Equal(0, Baza.Wartosc("select wia_IloscProb from nex_email_wiadomosci where wia_id=@id", ("@id", id)));
        }
    }
}
