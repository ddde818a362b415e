using System.Reflection;

namespace Tests;

/// <summary>
/// Reaches the programs' own non-public members (settings, controls, handlers) by reflection, and loads the reminder
/// tool, whose assembly name (program) differs from the main program's (Program) only by case.
/// </summary>
public static class Odbicie
{
    const BindingFlags Wszystkie = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    public static readonly Lazy<Assembly> Przypominacz = new(() => Assembly.LoadFile(Path.Combine(Baza.Repo, "out", "SMSwysylka", "program.exe")));

    /// <summary>The value of a field or property of an object (or of a type, for static members).</summary>
    public static object Pole(object obiekt, string nazwa)
    {
        Type typ = obiekt as Type ?? obiekt.GetType();
        object cel = obiekt is Type ? null : obiekt;
        for (Type t = typ; t != null; t = t.BaseType)
        {
            if (t.GetField(nazwa, Wszystkie) is FieldInfo f) return f.GetValue(cel);
            if (t.GetProperty(nazwa, Wszystkie) is PropertyInfo p) return p.GetValue(cel);
        }
        throw new MissingMemberException(typ.FullName, nazwa);
    }

    public static void Ustaw(object obiekt, string nazwa, object wartosc)
    {
        Type typ = obiekt as Type ?? obiekt.GetType();
        object cel = obiekt is Type ? null : obiekt;
        for (Type t = typ; t != null; t = t.BaseType)
        {
            if (t.GetField(nazwa, Wszystkie) is FieldInfo f) { f.SetValue(cel, wartosc); return; }
            if (t.GetProperty(nazwa, Wszystkie) is PropertyInfo p) { p.SetValue(cel, wartosc); return; }
        }
        throw new MissingMemberException(typ.FullName, nazwa);
    }

    /// <summary>Calls a method (a handler, say) of an object by name.</summary>
    public static object Wywolaj(object obiekt, string nazwa, params object[] argumenty)
    {
        Type typ = obiekt as Type ?? obiekt.GetType();
        MethodInfo m = typ.GetMethods(Wszystkie).First(x => x.Name == nazwa && x.GetParameters().Length == argumenty.Length);
        try { return m.Invoke(obiekt is Type ? null : obiekt, argumenty); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    /// <summary>Settings.Default of a program's assembly (Program.Properties.Settings, program.Properties.Settings …).</summary>
    public static object Ustawienia(Assembly program) => Pole(program.GetTypes().First(t => t.Name == "Settings" && t.Namespace.EndsWith(".Properties")), "Default");
}
