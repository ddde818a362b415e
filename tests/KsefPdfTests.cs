/*
 * Runs the KSeF helper's pdfSprzedaz command on three invoices and reads each PDF back as text
 * through pdftotext. Invoice 121 is sent first, so it has a KSeF number, and its PDF is named
 * after that number in the helper's temp folder. Invoice 122 is marked offline, so its PDF is
 * named after the document id. Invoice 123 has neither, and the helper must refuse it with its
 * missing-data message.
 */
using System.Diagnostics;
using Xunit;

namespace Tests;

/// <summary>KSeF helper, `pdfSprzedaz &lt;document&gt;`: the invoice PDF of a sent and of an offline invoice.</summary>
[Collection("baza")]
public class KsefPdfTests
{
    static readonly string FolderTemp = Path.Combine(Path.GetTempPath(), "KSeF_ValraNex");

    /// <summary>
    /// The "-" output argument makes pdftotext write the text to standard output, which is read to
    /// the end before WaitForExit so a full pipe cannot stall the child.
    /// </summary>
    static string Tekst(string pdf)
    {
        using Process p = Process.Start(new ProcessStartInfo("pdftotext", $"-layout \"{pdf}\" -") { UseShellExecute = false, RedirectStandardOutput = true });
        string tekst = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return tekst;
    }

    [Fact]
    public void PdfOfASentInvoiceShowsItsDataAndKsefNumberAndOfAnOfflineOneItsOfflineMarks()
    {
        KsefDane.Faktura(121);
        KsefDane.Uruchom("wysylka", "121", "1");
        string nrKsef = (string)Baza.Wartosc("select dokks_NrKsef from nex_wyp_dokumentyKsef where dokks_IdDok=121");
        // The PDF is written, then handed to the system's viewer; Mono has none, and that failure is logged.
        string log = KsefDane.UruchomZBledem("pdfSprzedaz", "121");
        Assert.True(File.Exists(Path.Combine(FolderTemp, nrKsef + ".pdf")), log);
        string pdf = Tekst(Path.Combine(FolderTemp, nrKsef + ".pdf"));
        foreach (string s in new[] { "FV 121/12/2026", "Hurtownia Nabywca", "Olej silnikowy 5W30", "Wymiana oleju", "356", nrKsef })
            Assert.Contains(s, pdf);

        KsefDane.Faktura(122);
        KsefDane.Uruchom("offline", "122", "1");
        KsefDane.UruchomZBledem("pdfSprzedaz", "122");
        pdf = Tekst(Path.Combine(FolderTemp, "122.pdf"));
        Assert.Contains("FV 122/12/2026", pdf);
        Assert.Contains("OFFLINE", pdf);
        Assert.Contains("CERTYFIKAT", pdf);

        KsefDane.Faktura(123);
        Assert.Contains("W dokumencie brak wymaganych danych (Numer KSeF lub oznaczenie offline).", KsefDane.UruchomZBledem("pdfSprzedaz", "123"));
    }
}
