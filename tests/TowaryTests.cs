using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>
/// Products (issue 18): the product list Towary as the main window opens it, its bulk operations, BazarNEX, and the
/// product options window towarOpcje. Products 18001–18009.
/// </summary>
[Collection("baza")]
public class TowaryTests
{
    static readonly object Ustawienia = Odbicie.Ustawienia(typeof(Program.Towary).Assembly);

    public TowaryTests()
    {
        Odbicie.Ustaw(Ustawienia, "connectString", Baza.Polaczenie);
        Odbicie.Ustaw(Ustawienia, "programWspolpraca", "Tryb samodzielny ValraNex");
        Odbicie.Ustaw(Ustawienia, "programStandard", true);
        Baza.Wykonaj("delete from nex_wyp__towary where tw_id between 18001 and 18009");
        Baza.Wykonaj("delete from nex_wyp__towaryParametry where twp_twid between 18001 and 18009");
        Baza.Wykonaj("delete from nex_wyp__towaryParametryMag where twpm_twid between 18001 and 18009");
        Baza.Wykonaj("delete from v_stan where st_twId between 18001 and 18009");
        for (int i = 1; i <= 6; i++)
            Baza.Wykonaj("insert into nex_wyp__towary (tw_id, tw_rodzaj, tw_symbol, tw_nazwa, tw_jm, tw_cenaNetto, tw_cenaBrutto, tw_vatid, tw_aktywny, tw_del) values (@id, 1, @symbol, @nazwa, 'szt.', 10, 12.3, 1000, 1, 0)",
                ("@id", 18000 + i), ("@symbol", "T18-" + i), ("@nazwa", "Towar osiemnasty " + i));
    }

    /// <summary>Answers Yes to the program's questions and runs <paramref name="akcja"/> on a window of type T once it shows.</summary>
    static EventHandler Pomocnik<T>(Action<T> akcja) where T : Form
    {
        bool zrobione = false;
        return (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    string tekst = string.Join(" ", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(p => p.FieldType == typeof(string)).Select(p => p.GetValue(f)));
                    if (tekst.Contains("Dokonać zmian") || tekst.Contains("Czy zmienić"))
                    {
                        f.DialogResult = DialogResult.Yes;
                        f.Close();
                    }
                }
                else if (f is T okno && !zrobione && okno.Visible)
                {
                    zrobione = true;
                    akcja(okno);
                }
            }
        };
    }

    /// <summary>Opens Towary as the main window does, runs the steps on it, and closes it.</summary>
    static void NaLiscie(Action<Program.Towary> kroki, EventHandler pomocnik = null)
    {
        Okna.Uruchom(() =>
        {
            if (pomocnik != null) Application.Idle += pomocnik;
            Program.Towary f = new Program.Towary();
            try
            {
                f.Show();
                kroki(f);
            }
            finally
            {
                if (pomocnik != null) Application.Idle -= pomocnik;
                f.Close();
            }
        }, limitSekund: 60);
    }

    static DataGridView Lista(Program.Towary f) => (DataGridView)Odbicie.Pole(f, "dgvKH");

    static List<string> Symbole(Program.Towary f) =>
        Lista(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Symbol"].Value.ToString()).Where(s => s.StartsWith("T18-")).ToList();

    static void Zaznacz(Program.Towary f, params int[] id)
    {
        DataGridView dgv = Lista(f);
        List<DataGridViewRow> wiersze = dgv.Rows.Cast<DataGridViewRow>().Where(r => id.Contains(Convert.ToInt32(r.Cells["tw_id"].Value))).ToList();
        dgv.CurrentCell = wiersze[0].Cells["Symbol"];
        dgv.ClearSelection();
        foreach (DataGridViewRow r in wiersze) r.Selected = true;
    }

    [Fact]
    public void ListaPokazujeISzukaTowary()
    {
        Baza.Wykonaj("update nex_wyp__towary set tw_del = 1 where tw_id between 18004 and 18006");
        NaLiscie(f =>
        {
            Odbicie.Ustaw(Odbicie.Pole(f, "textSzukaj"), "Text", "T18-");
            Odbicie.Wywolaj(f, "button3_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "T18-1", "T18-2", "T18-3" }, Symbole(f));

            Odbicie.Ustaw(Odbicie.Pole(f, "textSzukaj"), "Text", "osiemnasty 2");
            Odbicie.Wywolaj(f, "button3_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "T18-2" }, Symbole(f));
        });
    }

    [Fact]
    public void OpcjeTowaruZapisaneWracajaPoPonownymOtwarciu()
    {
        void Otworz(Program.Towary f, Action<Program.towarOpcje> naOknie)
        {
            EventHandler pomocnik = Pomocnik(naOknie);
            Application.Idle += pomocnik;
            try
            {
                Zaznacz(f, 18002);
                Odbicie.Wywolaj(f, "tBtOpcje_Click", null, EventArgs.Empty);
            }
            finally { Application.Idle -= pomocnik; }
        }
        Dictionary<string, object> odczyt = new();
        string[] pola = { "chWymuszajOpis", "chHaldlowiecProwizja", "chKomunikatOkno", "chLiczCzasRezerwacji" };
        NaLiscie(f =>
        {
            Odbicie.Ustaw(Odbicie.Pole(f, "textSzukaj"), "Text", "T18-");
            Odbicie.Wywolaj(f, "button3_Click", null, EventArgs.Empty);
            Otworz(f, o =>
            {
                foreach (string p in pola) ((CheckBox)Odbicie.Pole(o, p)).Checked = true;
                ((TextBox)Odbicie.Pole(o, "textTwPole3")).Text = "pole trzecie";
                o.textKodyInne.Text = "EAN 590123";
                o.textUwagi.Text = "uwagi osiemnaste";
                o.textKomunikat.Text = "Sprawdź numer seryjny";
                ((ComboBox)Odbicie.Pole(o, "cbBazar")).Text = "Wszyscy";
                ((NumericUpDown)Odbicie.Pole(o, "nrPodatekRyczalt")).Value = 8.5m;
                ((NumericUpDown)Odbicie.Pole(o, "nrMin")).Value = 2;
                ((NumericUpDown)Odbicie.Pole(o, "nrMax")).Value = 12.5m;
                o.btZapisz.PerformClick();
            });
            Otworz(f, o =>
            {
                foreach (string p in pola) odczyt[p] = ((CheckBox)Odbicie.Pole(o, p)).Checked;
                odczyt["chWymuszajOpisUkryty"] = ((CheckBox)Odbicie.Pole(o, "chWymuszajOpisUkryty")).Checked;
                odczyt["pole3"] = ((TextBox)Odbicie.Pole(o, "textTwPole3")).Text;
                odczyt["kody"] = o.textKodyInne.Text;
                odczyt["uwagi"] = o.textUwagi.Text;
                odczyt["komunikat"] = o.textKomunikat.Text;
                odczyt["bazar"] = ((ComboBox)Odbicie.Pole(o, "cbBazar")).Text;
                odczyt["podatek"] = ((NumericUpDown)Odbicie.Pole(o, "nrPodatekRyczalt")).Value;
                odczyt["min"] = ((NumericUpDown)Odbicie.Pole(o, "nrMin")).Value;
                odczyt["max"] = ((NumericUpDown)Odbicie.Pole(o, "nrMax")).Value;
                o.Close();
            });
        });
        foreach (string p in pola) Assert.True((bool)odczyt[p], p);
        Assert.False((bool)odczyt["chWymuszajOpisUkryty"]);
        Assert.Equal("pole trzecie", odczyt["pole3"]);
        Assert.Equal("EAN 590123", odczyt["kody"]);
        Assert.Equal("uwagi osiemnaste", odczyt["uwagi"]);
        Assert.Equal("Sprawdź numer seryjny", odczyt["komunikat"]);
        Assert.Equal("Wszyscy", odczyt["bazar"]);
        Assert.Equal(8.5m, odczyt["podatek"]);
        Assert.Equal(2m, odczyt["min"]);
        Assert.Equal(12.5m, odczyt["max"]);
        Assert.Equal(1, Convert.ToInt32(Baza.Wartosc("select count(*) from nex_wyp__towaryParametry where twp_twid = 18002")));
    }

    [Fact]
    public void KomunikatZbiorczyZapisanyDlaDwochZaznaczonychTowarow()
    {
        // One product already has its parameters row (update), the other has none (insert).
        Baza.Wykonaj("insert into nex_wyp__towaryParametry (twp_twid, twp_bazar, twp_komunikat) values (18001, 'Grupa', 'stary')");
        Okna.Komunikaty.Clear();
        NaLiscie(f =>
        {
            Odbicie.Ustaw(Odbicie.Pole(f, "textSzukaj"), "Text", "T18-");
            Odbicie.Wywolaj(f, "button3_Click", null, EventArgs.Empty);
            Zaznacz(f, 18001, 18003);
            Odbicie.Wywolaj(f, "zmieńKomunikatToolStripMenuItem_Click", null, EventArgs.Empty);
        }, Pomocnik<Program.towaryZbiorczeText>(o =>
        {
            o.textKomunikat.Text = "Towar na zamówienie";
            o.chKomunikatOkno.Checked = true;
            o.DialogResult = DialogResult.OK;
        }));
        Assert.Contains(Okna.Komunikaty, k => k.Contains("Zmieniono w 2 rekordach."));
        foreach (int id in new[] { 18001, 18003 })
        {
            Assert.Equal("Towar na zamówienie", Baza.Wartosc("select twp_komunikat from nex_wyp__towaryParametry where twp_twid = @id", ("@id", id)));
            Assert.Equal(true, Baza.Wartosc("select twp_komunikatOkno from nex_wyp__towaryParametry where twp_twid = @id", ("@id", id)));
        }
        Assert.Equal("Grupa", Baza.Wartosc("select twp_bazar from nex_wyp__towaryParametry where twp_twid = 18001"));
        Assert.Equal(0, Convert.ToInt32(Baza.Wartosc("select count(*) from nex_wyp__towaryParametry where twp_twid = 18002")));
    }

    [Fact]
    public void DeaktywacjaPomijaTowarZeStanem()
    {
        Baza.Wykonaj("insert into v_stan (st_twId, st_stan, st_mag) values (18004, 0, 'MAG'), (18005, 5, 'MAG')");
        Okna.Komunikaty.Clear();
        NaLiscie(f =>
        {
            Odbicie.Ustaw(Odbicie.Pole(f, "textSzukaj"), "Text", "T18-");
            Odbicie.Wywolaj(f, "button3_Click", null, EventArgs.Empty);
            Zaznacz(f, 18004, 18005, 18006);
            Odbicie.Wywolaj(f, "ustawJakoNieaktywnyToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "T18-1", "T18-2", "T18-3", "T18-5" }, Symbole(f));

            // The one product selected alone, with stock: refused with the warehouse named.
            Zaznacz(f, 18005);
            Odbicie.Wywolaj(f, "ustawJakoNieaktywnyToolStripMenuItem_Click", null, EventArgs.Empty);
        }, Pomocnik<Form>(_ => { }));
        Assert.Contains(Okna.Komunikaty, k => k.Contains("Deaktywowano: 2 z 3"));
        Assert.Contains(Okna.Komunikaty, k => k.Contains("Towar T18-5 posiada stan na magazynie: MAG"));
        Assert.Equal(false, Baza.Wartosc("select tw_aktywny from nex_wyp__towary where tw_id = 18004"));
        Assert.Equal(true, Baza.Wartosc("select tw_aktywny from nex_wyp__towary where tw_id = 18005"));
        Assert.Equal(false, Baza.Wartosc("select tw_aktywny from nex_wyp__towary where tw_id = 18006"));
    }

    [Fact]
    public void BazarNexWStandardzieToOpcjaPro()
    {
        Odbicie.Ustaw(Ustawienia, "SubiektNIP", "1180000018");
        Baza.Wykonaj("delete from nex_wyp__BazarNex where baz_nip = '1180000018'");
        string podpowiedz = null;
        bool przyciskWolny = false;
        Okna.Komunikaty.Clear();
        try
        {
            NaLiscie(f =>
            {
                // Without the BazarNEX settings the settings window opens first; they are saved there.
                Odbicie.Wywolaj(f, "tBtBazarSynch_Click", null, EventArgs.Empty);
                Assert.Equal("Sklep 18", Baza.Wartosc("select baz_komp from nex_wyp__BazarNex where baz_nip = '1180000018'"));

                Odbicie.Wywolaj(f, "tBtBazarSynch_Click", null, EventArgs.Empty);
                podpowiedz = Podpowiedz();
                przyciskWolny = ((ToolStripButton)Odbicie.Pole(f, "tBtBazarSynch")).Enabled;
            }, Pomocnik<Program.bazarUstawienia>(o =>
            {
                ((TextBox)o.Controls.OfType<TextBox>().First()).Text = "Sklep 18";
                o.Controls.OfType<Button>().First(b => b.Text == "Zapisz").PerformClick();
            }));
        }
        finally { Odbicie.Ustaw(Ustawienia, "SubiektNIP", ""); }
        Assert.Contains(Okna.Komunikaty, k => k.Contains("Wypełnij ustawienia dla BazarNEX"));
        Assert.Equal("BazarNEX jest opcją dla wykupionych licencji w wersji PRO. ", podpowiedz);
        Assert.True(przyciskWolny);
    }

    /// <summary>The text of the balloon tool tip on the screen (Mono shows it in a window of its own).</summary>
    static string Podpowiedz()
    {
        Type hwnd = typeof(Control).Assembly.GetType("System.Windows.Forms.Hwnd");
        System.Collections.IDictionary okna = (System.Collections.IDictionary)hwnd.GetField("windows", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        lock (okna)
        {
            foreach (object h in okna.Values)
            {
                Control c = Control.FromHandle((IntPtr)hwnd.GetProperty("Handle").GetValue(h));
                if (c != null && c.GetType().Name.Contains("ToolTip") && c.Visible) return c.Text;
            }
        }
        return null;
    }
}
