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
    public static void UruchomProgram<T>(string[] argumenty, Action<Form> poZamknieciu = null, int limitSekund = 120)
    {
        MethodInfo main = typeof(T).Assembly.EntryPoint;
        Uruchom(() => main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { argumenty }), poZamknieciu, limitSekund);
    }

    public static void Uruchom(Action start, Action<Form> poZamknieciu = null, int limitSekund = 120)
    {
        Exception blad = null;
        Thread watek = new Thread(() =>
        {
          try
          {
            HashSet<Form> znane = new();
            System.Windows.Forms.Timer zegar = new System.Windows.Forms.Timer { Interval = 200 };
            zegar.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm") ZamknijKomunikat(f);
                    else if (znane.Add(f)) f.FormClosing += (o, a) => poZamknieciu?.Invoke(f);
                }
            };
            zegar.Start();
            start();
            zegar.Dispose();
          }
          catch (Exception ex) { blad = ex is TargetInvocationException t ? t.InnerException : ex; }
        });
        watek.SetApartmentState(ApartmentState.STA);
        watek.Start();
        if (!watek.Join(TimeSpan.FromSeconds(limitSekund))) throw new TimeoutException("Program nie zakończył się w " + limitSekund + " s.");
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
