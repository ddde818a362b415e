using System.Reflection;
using System.Windows.Forms;

namespace Tests;

/// <summary>
/// Starts a program through its own Main on an STA thread, as the user starts it, hands each window it opens to the
/// test when that window closes, and answers the message boxes it shows, recording their texts.
/// </summary>
public static class Okna
{
    public static List<string> Komunikaty { get; } = new();

    /// <summary>Runs Main of the assembly of <typeparamref name="T"/> with the arguments; returns when it ends.</summary>
    public static void UruchomProgram<T>(string[] argumenty, Action<Form> poZamknieciu = null, int limitSekund = 120, Func<Form, bool> zamknij = null)
    {
        MethodInfo main = typeof(T).Assembly.EntryPoint;
        Uruchom(() => main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { argumenty }), poZamknieciu, limitSekund, zamknij);
    }

    // One UI thread for the whole test run: Mono's WindowsFormsSynchronizationContext posts to a control made on the
    // first UI thread, so every program runs its message loop on that same thread, one after another.
    private static readonly System.Collections.Concurrent.BlockingCollection<Action> Kolejka = new();
    private static readonly Thread WatekUI = UtworzWatekUI();

    private static Thread UtworzWatekUI()
    {
        Thread watek = new Thread(() => { foreach (Action a in Kolejka.GetConsumingEnumerable()) a(); }) { IsBackground = true };
        watek.SetApartmentState(ApartmentState.STA);
        watek.Start();
        return watek;
    }

    /// <param name="zamknij">Closes, as the user would, each open window for which it answers true.</param>
    public static void Uruchom(Action start, Action<Form> poZamknieciu = null, int limitSekund = 120, Func<Form, bool> zamknij = null)
    {
        Exception blad = null;
        ManualResetEventSlim koniec = new();
        Kolejka.Add(() =>
        {
            System.Windows.Forms.Timer zegar = null;
            try
            {
                HashSet<Form> znane = new(), zamykane = new();
                zegar = new System.Windows.Forms.Timer { Interval = 200 };
                zegar.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f.GetType().Name == "MessageBoxForm") ZamknijKomunikat(f);
                        else if (znane.Add(f)) f.FormClosing += (o, a) => poZamknieciu?.Invoke(f);
                        // Closed after this tick: a message box the closing shows needs the ticks that follow.
                        else if (zamknij != null && !zamykane.Contains(f) && zamknij(f) && zamykane.Add(f)) f.BeginInvoke(new Action(f.Close));
                    }
                };
                zegar.Start();
                start();
            }
            catch (Exception ex) { blad = ex is TargetInvocationException t ? t.InnerException : ex; }
            finally { zegar?.Dispose(); koniec.Set(); }
        });
        if (!koniec.Wait(TimeSpan.FromSeconds(limitSekund)))
        {
            // What the windows still open show (the KSeF helper's log, or the titles) goes into the message.
            string okna = string.Join(" | ", Application.OpenForms.Cast<Form>().ToList().Select(f => f.GetType().GetMethod("GetLog")?.Invoke(f, null) ?? f.Text));
            throw new TimeoutException("Program nie zakończył się w " + limitSekund + " s: " + okna);
        }
        if (blad != null) throw blad;
    }

    /// <summary>Closes a message box (Mono shows it as a form), keeping its text.</summary>
    private static void ZamknijKomunikat(Form f)
    {
        IEnumerable<object> teksty = f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
            .Where(p => p.FieldType == typeof(string)).Select(p => p.GetValue(f));
        lock (Komunikaty) Komunikaty.Add(string.Join(" ", teksty) + " " + f.Text);
        f.DialogResult = DialogResult.OK;
        f.Close();
    }
}
