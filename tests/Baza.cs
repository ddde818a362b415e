/*
 * Sets up one SQL Server database shared by the whole test run and gives tests small static
 * helpers around it. The constructor builds the database by running an external loader on the
 * schema, then writes the connection string beside the test binaries. Dispose clears pooled
 * connections and drops the database. Every field is static, so tests reach the connection string,
 * the repository root and the query helpers without holding the instance, which xUnit creates
 * through the "baza" collection.
 */
using System.Data.SqlClient;
using System.Diagnostics;
using Xunit;

namespace Tests;

/// <summary>
/// A fresh test database (valranex_test_&lt;process&gt;) on the SQL Server stand-in, loaded with database/schema.sql once per
/// run and dropped after it, and the settings of the programs pointed at it.
/// </summary>
public sealed class Baza : IDisposable
{
    /// <summary>
    /// The process id makes the name unique per run, so runs at the same time on one server don't
    /// share a database.
    /// </summary>
    public static readonly string Nazwa = "valranex_test_" + Process.GetCurrentProcess().Id;
    public static readonly string Polaczenie = $"Data Source=127.0.0.1,1433;Initial Catalog={Nazwa};User ID=sa;Password=valranex;Encrypt=False";
    public static readonly string Repo = Korzen(AppDomain.CurrentDomain.BaseDirectory);

    /// <summary>
    /// Walks up from the test binaries' folder until one holds ValraNex.sln. For example,
    /// /r/tests/bin/Debug/net8.0/ is trimmed to /r/tests/bin/Debug/net8.0, so its parent
    /// /r/tests/bin/Debug is tried next. Without TrimEnd, GetDirectoryName would only drop the
    /// trailing slash.
    /// </summary>
    static string Korzen(string folder) => File.Exists(Path.Combine(folder, "ValraNex.sln")) ? folder : Korzen(Path.GetDirectoryName(folder.TrimEnd('/')));

    public Baza()
    {
        // --fresh with the per-run name gives each run an empty database loaded from the schema. A
        // failure throws through Uruchom with the tool's output.
        Uruchom("dotnet", $"\"{Repo}/out/stubs/SqlServer/SqlServer.dll\" --load \"{Repo}/database/schema.sql\" --database {Nazwa} --fresh");
        // The file holds only the connection string followed by a newline.
        File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ustawienia.txt"), Polaczenie + "\n");
    }

    public void Dispose()
    {
        // Closes this process's pooled connections, which would otherwise stay open on the
        // database being dropped.
        SqlConnection.ClearAllPools();
        Uruchom("psql", $"-U postgres -qc \"drop database if exists {Nazwa} with (force)\"");
    }

    public static void Uruchom(string program, string argumenty)
    {
        using Process p = Process.Start(new ProcessStartInfo(program, argumenty) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        // Output and error are joined so a nonzero exit raises an exception that shows both,
        // together with the command line.
        string wyjscie = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
        p.WaitForExit();
        if (p.ExitCode != 0) throw new InvalidOperationException(program + " " + argumenty + ": " + wyjscie);
    }

    /// <summary>What the mail server stand-in has written to its log since the given length.</summary>
    public static string NowaPoczta(string log, long od)
    {
        using FileStream plik = new(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite) { Position = od };
        // FileShare.ReadWrite lets the log open while another process still writes it; starting at
        // od skips mail already logged.
        return new StreamReader(plik).ReadToEnd();
    }

    public static int Wykonaj(string sql, params (string, object)[] parametry)
    {
        using SqlConnection c = new SqlConnection(Polaczenie);
        c.Open();
        using SqlCommand k = new SqlCommand(sql, c);
        // A null value becomes DBNull so it reaches the server as SQL NULL. Each call opens and
        // closes its own connection.
        foreach ((string nazwa, object wartosc) in parametry) k.Parameters.AddWithValue(nazwa, wartosc ?? DBNull.Value);
        return k.ExecuteNonQuery();
    }

    public static object Wartosc(string sql, params (string, object)[] parametry)
    {
        using SqlConnection c = new SqlConnection(Polaczenie);
        c.Open();
        using SqlCommand k = new SqlCommand(sql, c);
        foreach ((string nazwa, object wartosc) in parametry) k.Parameters.AddWithValue(nazwa, wartosc ?? DBNull.Value);
        // Returns the first column of the first row, or null when no row comes back; a SQL NULL
        // arrives as DBNull.
        return k.ExecuteScalar();
    }
}

/// <summary>
/// Test classes marked [Collection("baza")] share one Baza, built before the first of them and
/// disposed after the last, and they don't run in parallel with each other.
/// </summary>
[CollectionDefinition("baza")]
public sealed class KolekcjaBazy : ICollectionFixture<Baza> { }
