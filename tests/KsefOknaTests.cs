/*
 * Drives the KSeF helper's two windows through the zamknij callback of Okna.UruchomProgram. The
 * callback sees each open window on every tick, acts on it, and returns true to have it closed.
 * Actions that open message boxes go through BeginInvoke so that later ticks can answer them. The
 * first test checks that loading certificates for salesperson 3 turns a failed test 3 into a
 * passed one. The second test lists the company's purchase invoices, saves the selected one's XML
 * or PDF, and checks the one log file written.
 */
using System.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>KSeF helper, `handlowiec &lt;salesperson&gt;` and `listaDokumentow` / `listaDokumentowPDF`: its two windows.</summary>
[Collection("baza")]
public class KsefOknaTests
{
    static readonly string FolderTemp = Path.Combine(Path.GetTempPath(), "KSeF_ValraNex");

    [Fact]
    public void CertificatesLoadedForASalespersonMakeItsTestPass()
    {
        KsefDane.Firma();
        // Firma stores certificates only for salesperson 1, so salesperson 3 fails at this point.
        Assert.Contains("Test 3 niezaliczony", KsefDane.Uruchom("test", "3"));

        // Separates the first visible tick, which fills and saves, from the later ticks, which
        // only wait for the confirmation.
        bool zapisane = false;
        Okna.UruchomProgram<KSeF_ValraNex.Form1>(new[] { "handlowiec", "3" }, zamknij: f =>
        {
            if (f is not KSeF_ValraNex.Form_Handlowiec || !f.Visible) return false;
            // Returns true, closing the window, once a message starting "Zapisano certyfikaty" has
            // been logged.
            if (zapisane) return Okna.Komunikaty.Contains("Zapisano certyfikaty handlowca.", StringComparer.Ordinal) || Okna.Komunikaty.Any(k => k.StartsWith("Zapisano certyfikaty"));
            zapisane = true;
            byte[] pfx = File.ReadAllBytes(Path.Combine(Baza.Repo, "tests", "dane", "certyfikat.pfx"));
            ((byte[][])Odbicie.Pole(f, "certyfikat"))[0] = pfx;
            ((byte[][])Odbicie.Pole(f, "certyfikat"))[1] = pfx;
            foreach (TextBox t in (TextBox[])Odbicie.Pole(f, "textId")) t.Text = "cert-3";
            foreach (TextBox t in (TextBox[])Odbicie.Pole(f, "textHaslo")) t.Text = "test";
            // Saving shows a message box: pressed after this tick, so that the following ticks answer it.
            f.BeginInvoke(new Action(() => Odbicie.Wywolaj(f, "Zapisz")));
            return false;
        });

        Assert.Contains("Test 3 zaliczony", KsefDane.Uruchom("test", "3"));
        // The stored password is read back by the helper's own DecryptString.
        string haslo = (string)Baza.Wartosc("select rezhc_HasloOnline from nex_wyp__sl_handlowcyCertyfikaty where rezhc_IdHandlowca=3");
        Assert.Equal("test", Odbicie.Wywolaj(new KSeF_ValraNex.Form1(), "DecryptString", haslo, "cert-3"));
    }

    [Fact]
    public void PurchaseInvoicesOfTheCompanyAreListedAndTheChosenOnesXmlAndPdfSaved()
    {
        // Two invoices the company received: sent to KSeF with the company itself as the buyer.
        KsefDane.Firma();
        // Client 903 carries the company's own NIP. Pointing the invoices at it makes them
        // invoices the company received.
        Baza.Wykonaj("insert into nex_wyp__kontrahenci(kh_id,kh_symbol,kh_nazwapelna,kh_ulica,kh_nrdomu,kh_kod,kh_miasto,kh_nip) values(903,'MY','Warsztat Testowy Sp. z o.o.','Długa','5','00-950','Warszawa',@nip)", ("@nip", KsefDane.NipFirmy));
        foreach (int id in new[] { 141, 142 })
        {
            KsefDane.Faktura(id);
            Baza.Wykonaj("update nex_wyp_dokumenty set dok_khid=903 where dok_id=@id", ("@id", id));
            KsefDane.Uruchom("wysylka", id.ToString(), "1");
        }
        string[] numery = { (string)Baza.Wartosc("select dokks_NrKsef from nex_wyp_dokumentyKsef where dokks_IdDok=141"), (string)Baza.Wartosc("select dokks_NrKsef from nex_wyp_dokumentyKsef where dokks_IdDok=142") };

        string[] logi = Directory.Exists(FolderTemp) ? Directory.GetFiles(FolderTemp, "log_*") : new string[0];
        foreach (string tryb in new[] { "listaDokumentow", "listaDokumentowPDF" })
        {
            int krok = 0;
            List<string> lista = null;
            Okna.UruchomProgram<KSeF_ValraNex.Form1>(new[] { tryb, "x", "1" }, zamknij: f =>
            {
                // With "Zapisz log" ticked the helper saves its log and stays open: closed once the file is there.
                if (f is KSeF_ValraNex.Form1) return tryb == "listaDokumentow" && krok == 2 && Directory.GetFiles(FolderTemp, "log_*").Length > logi.Length;
                if (f is not KSeF_ValraNex.Form_Zakupy || !f.Visible) return false;
                DataGridView dgv = (DataGridView)Odbicie.Pole(f, "dgvFaktury");
                // Step 0 schedules Pobierz to run after this callback returns and keeps the window
                // open.
                if (krok == 0) { krok = 1; f.BeginInvoke(new Action(() => Odbicie.Wywolaj(f, "Pobierz"))); return false; }
                // Step 1 waits on later ticks until the fetched invoices fill the grid.
                if (krok == 1 && dgv.Rows.Count > 0)
                {
                    krok = 2;
                    lista = dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["NumerKSeF"].Value.ToString()).ToList();
                    dgv.ClearSelection();
                    dgv.Rows[lista.IndexOf(numery[1])].Selected = true;
                    ((CheckBox)Odbicie.Pole(f, "chZapiszLog")).Checked = tryb == "listaDokumentow";
                    f.BeginInvoke(new Action(() => Odbicie.Wywolaj(f, "Zapisz")));
                    return false;
                }
                // The Form_Zakupy window closes once the chosen invoice's file exists: .xml for
                // listaDokumentow, .pdf for listaDokumentowPDF.
                return krok == 2 && File.Exists(Path.Combine(FolderTemp, numery[1] + (tryb == "listaDokumentow" ? ".xml" : ".pdf")));
            });
            Assert.Contains(numery[0], lista);
            Assert.Contains(numery[1], lista);
            // "142/12/2026" is the number KsefDane.Faktura gives dok_id 142.
            Assert.Contains("FV 142/12/2026", File.ReadAllText(Path.Combine(FolderTemp, numery[1] + ".xml")));
        }
        string log = Assert.Single(Directory.GetFiles(FolderTemp, "log_*").Except(logi));
        // The name is "log_" followed by exactly 17 digits, then ".txt".
        Assert.Matches(@"^log_\d{17}\.txt$", Path.GetFileName(log));
        Assert.Contains("Zapisano plik XML: ", File.ReadAllText(log));
        Assert.True(new FileInfo(Path.Combine(FolderTemp, numery[1] + ".pdf")).Length > 1000);
        Assert.False(File.Exists(Path.Combine(FolderTemp, numery[0] + ".pdf")));
    }
}
