using System.Windows.Forms;

namespace Tests;

/// <summary>
/// Runs a window of the programs as they run it (Application.Run on an STA thread) and answers the message boxes it
/// shows, recording their texts.
/// </summary>
public static class Okna
{
    public static List<string> Komunikaty { get; } = new();

    public static void Uruchom(Func<Form> utworz, Action<Form> poZamknieciu = null, int limitSekund = 120)
    {
        Exception blad = null;
        Thread watek = new Thread(() =>
        {
            try
            {
                Form okno = utworz();
                okno.FormClosed += (s, e) => poZamknieciu?.Invoke(okno);
                System.Windows.Forms.Timer zegar = new System.Windows.Forms.Timer { Interval = 200 };
                zegar.Tick += (s, e) => ZamknijKomunikaty();
                zegar.Start();
                Application.Run(okno);
                zegar.Dispose();
            }
            catch (Exception ex) { blad = ex; }
        });
        watek.SetApartmentState(ApartmentState.STA);
        watek.Start();
        if (!watek.Join(TimeSpan.FromSeconds(limitSekund))) throw new TimeoutException("Okno nie zamknęło się w " + limitSekund + " s.");
        if (blad != null) throw blad;
    }

    /// <summary>Closes every open message box (Mono shows them as forms), keeping its text.</summary>
    public static void ZamknijKomunikaty()
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
        {
            if (f.GetType().Name == "MessageBoxForm")
            {
                IEnumerable<object> teksty = f.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Where(p => p.FieldType == typeof(string)).Select(p => p.GetValue(f));
                lock (Komunikaty) Komunikaty.Add(string.Join(" ", teksty) + " " + f.Text);
                f.DialogResult = DialogResult.OK;
                f.Close();
            }
        }
    }
}
