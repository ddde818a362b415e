/*
 * Turns invoice or UPO XML into PDF bytes by running a JavaScript bridge inside a V8 engine. The
 * constructor runs the bridge script, which is the embedded resource unless one is passed in, and
 * keeps its KsefPdf.generate function. Each public generate method ends in GenerateAsync, which
 * passes the XML, a type name and a JSON options string, awaits the script's result and
 * base64-decodes it. A semaphore lets one call use the engine at a time. Dispose frees the engine
 * and lock, and later generate calls throw.
 */
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.ClearScript;
using Microsoft.ClearScript.JavaScript;
using Microsoft.ClearScript.V8;

namespace KsefPdf;

public sealed class KsefPdfGenerator : IDisposable
{
    /// <summary>
    /// Matches ten digits, eight digits, twelve hex characters and two hex characters, joined by
    /// dashes; IgnoreCase also accepts lowercase hex.
    /// </summary>
    private static readonly Regex KsefNumberRegex = new(
        @"^\d{10}-\d{8}-[0-9A-F]{12}-[0-9A-F]{2}$",
        RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

    /// <summary>
    /// Null properties, such as an unset Qr2Code, are left out of the JSON instead of being written
    /// as null.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new()
    {
        DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
    };

    private readonly V8ScriptEngine _engine;
    private readonly ScriptObject _generate;
    /// <summary>
    /// A count of one serialises script calls.
    /// </summary>
    private readonly SemaphoreSlim _lock = new(1, 1);
    private bool _disposed;
    private const string BridgeResourceName = "ksef-pdf-bridge.js";

    public KsefPdfGenerator(string? bridgeScript = null)
    {
        bridgeScript ??= LoadEmbeddedBridge();

        // EnableTaskPromiseConversion lets a promise returned by the bridge arrive as a .NET Task.
        _engine = new V8ScriptEngine(V8ScriptEngineFlags.DisableGlobalMembers
            | V8ScriptEngineFlags.EnableTaskPromiseConversion);

        _engine.Execute(new DocumentInfo(BridgeResourceName), bridgeScript);
        // The function is fetched once here and reused by every call.
        _generate = (ScriptObject)_engine.Evaluate("KsefPdf.generate");
    }

    public Task<byte[]> GenerateInvoiceAsync(
        string xml,
        KsefInvoiceData data,
        CancellationToken ct = default)
    {
        if (data == null) throw new ArgumentNullException(nameof(data));
        // QrCode is required, while the other fields may be null.
        if (string.IsNullOrWhiteSpace(data.QrCode))
            throw new ArgumentException("QrCode jest wymagany.", nameof(data));

        var json = JsonSerializer.Serialize(
            new { nrKSeF = data.NrKSeF, acquisitionDate = data.AcquisitionDate, qrCode = data.QrCode, qr2Code = data.Qr2Code },
            JsonOptions);

        return GenerateAsync(xml, "invoice", json, ct);
    }

    public Task<byte[]> GenerateUpoAsync(string xml, CancellationToken ct = default) =>
        GenerateAsync(xml, "upo", "{}", ct);
    
    public Task<byte[]> GenerateInvoiceFromFileAsync(
        string invoiceXmlPath,
        KsefInvoiceData data,
        CancellationToken ct = default) =>
        GenerateInvoiceAsync(ReadXmlFile(invoiceXmlPath), data, ct);

    public Task<byte[]> GenerateUpoFromFileAsync(string xmlPath, CancellationToken ct = default) =>
        GenerateUpoAsync(ReadXmlFile(xmlPath), ct);

    public static string? TryGetKsefNumberFromFileName(string path)
    {
        var candidate = Path.GetFileNameWithoutExtension(path);
        // Only the name without its extension is tested, so "a/b.xml" is checked as "b".
        return KsefNumberRegex.IsMatch(candidate) ? candidate : null;
    }

    public static string ReadXmlFile(string path) => DecodeXml(File.ReadAllBytes(path));

    public static string DecodeXml(byte[] bytes)
    {
        // A '<' paired with a zero byte marks UTF-16 text without a BOM: 3C 00 is little-endian
        // and 00 3C is big-endian.
        if (bytes.Length >= 2)
        {
            if (bytes[0] == 0x3C && bytes[1] == 0x00)
                return Encoding.Unicode.GetString(bytes);           // UTF-16 LE
            if (bytes[0] == 0x00 && bytes[1] == 0x3C)
                return Encoding.BigEndianUnicode.GetString(bytes);  // UTF-16 BE
        }
        // Otherwise a BOM, if present, picks the encoding, and UTF-8 is used without one.
        using var reader = new StreamReader(
            new MemoryStream(bytes), new UTF8Encoding(false), detectEncodingFromByteOrderMarks: true);
        return reader.ReadToEnd();
    }

    private async Task<byte[]> GenerateAsync(
        string xml, string type, string json, CancellationToken ct)
    {
        if (_disposed) throw new ObjectDisposedException(GetType().FullName);
        if (string.IsNullOrEmpty(xml)) throw new ArgumentException("Value cannot be null or empty.", nameof(xml));

        // The token is honoured only while waiting for the lock, not during the script run.
        await _lock.WaitAsync(ct).ConfigureAwait(false);
        try
        {
            var result = _generate.Invoke(asConstructor: false, xml, type, json);
            // With promise conversion the result is usually a Task already, and ToTask adapts any
            // other script value.
            var task = result as Task<object?> ?? result.ToTask();
            var b64 = (string?)await task.ConfigureAwait(false);
            return Convert.FromBase64String(b64!);
        }
        catch (ScriptEngineException ex)
        {
            // Only script errors are wrapped, so base64 format errors pass through unchanged.
            throw new KsefPdfException($"Błąd generowania PDF ({type}): {ex.Message}", ex);
        }
        finally
        {
            // Released in finally so a failing script does not block later calls.
            _lock.Release();
        }
    }

    private static string LoadEmbeddedBridge()
    {
        var asm = typeof(KsefPdfGenerator).Assembly;
        using var stream = asm.GetManifestResourceStream(BridgeResourceName)
            ?? throw new InvalidOperationException(
                $"Brak zasobu {BridgeResourceName} w {asm.GetName().Name}. " +
                $"Sprawdź EmbeddedResource w .csproj.");
        using var reader = new StreamReader(stream, Encoding.UTF8);
        return reader.ReadToEnd();
    }

    public void Dispose()
    {
        // Repeat calls do nothing.
        if (_disposed) return;
        _disposed = true;
        _engine.Dispose();
        _lock.Dispose();
    }
}
