/*
 * Logs in to KSeF, opens and closes an online session, sends pending offline documents in bulk and
 * dispatches the program's command-line modes for this form. The environment name in the settings
 * table picks the API base address. A KSeF client and cryptography service are built through
 * dependency injection, a PFX certificate signs the XAdES answer to a challenge, and the access
 * token is polled for before the online session is opened. The session reference and token stay in
 * form fields until the close method clears them. The batch sender opens one such session, sends
 * each pending document in it with a pause between sends, and tries to close it after finishing,
 * cancelling or failing. The Shown handler reads the first program argument to choose a mode, then
 * closes the form after a countdown unless an error was flagged.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using KSeF.Client.Api.Builders.Online;
using KSeF.Client.Api.Services;
using KSeF.Client.Core.Interfaces.Clients;
using KSeF.Client.Core.Interfaces.Services;
using KSeF.Client.Core.Models.Authorization;
using KSeF.Client.Core.Models.Sessions;
using KSeF.Client.Core.Models.Sessions.OnlineSession;
using KSeF.Client.DI;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using System.Text.Json;
using Thread = System.Threading.Thread;

namespace KSeF_ValraNex
{
    public partial class Form1 : Form
    {
        #region "FUNKCJE KSEF"

        //** Wysyłka interaktywna
        //** Tryb interaktywny to tryb sesji, w którym wysyłamy dokumenty pojedynczo lub 
        //** w małych paczkach (do sesji często trafia ograniczona liczba dokumentów).
        //** API przyjmuje dokument oraz od razu zwraca wynik przetworzenia, co przekłada się na 
        //** bardzo „krótkie” cykle pracy na pojedynczym dokumencie.

        /// <summary>
        /// Tworzaca sesje w trybie interaktywnym.
        /// </summary>
        internal async Task RozpocznijSesjeInteraktywnaAsync(CancellationToken ct = default)
        {
            // The value read holds the environment name, TEST, DEMO or PRODUKCJA. Any other value,
            // including the empty string returned for a missing row, logs an error and ends the
            // method before any client is built.
            var tempNip = PobierzUstawienieBazy("select us_wartosc1 from nex_wyp_ustawienia where us_id=2000");

            string baseUrl;
            switch (tempNip)
            {
                case "TEST":
                    baseUrl = "https://api-test.ksef.mf.gov.pl";
                    break;
                case "DEMO":
                    baseUrl = "https://api-demo.ksef.mf.gov.pl";
                    break;
                case "PRODUKCJA":
                    baseUrl = "https://api.ksef.mf.gov.pl";
                    break;
                default:
                    AppendLog("Nieprawidłowe środowisko KSeF.");
                    return;
            }


            // Inicjalizacja klientów KSeF
            AppendLog("Rejestracja klienta KSeF");
            // A new service provider is built on every call. Each session start therefore
            // registers fresh client and cryptography instances and overwrites _ksefClient and
            // _cryptographyService, which the send and close methods then use.
            var services = new ServiceCollection();
            services.AddKSeFClient(options => { options.BaseUrl = baseUrl; });
            services.AddCryptographyClient(KSeF.Client.Api.Services.CryptographyServiceWarmupMode.Blocking);
            var provider = services.BuildServiceProvider();
            _ksefClient = provider.GetRequiredService<IKSeFClient>();
            _cryptographyService = provider.GetRequiredService<ICryptographyService>();

            // Inicjalizacja certyfikatów
            AppendLog("Inicjalizacja materiałów kryptograficznych");
            // Forces the cryptography service to refresh before it supplies the session's
            // encryption data further down.
            await _cryptographyService.ForceRefreshAsync(ct).ConfigureAwait(false);

            string hasloUzyte = HasloCertyfikatu;
            // A stored certificate password is used as is; the password dialog is shown only when
            // it is empty.
            if (string.IsNullOrEmpty(hasloUzyte))
            {
                // Because the awaits above use ConfigureAwait(false), this code may run off the UI
                // thread, so both creating the dialog and ShowDialog are marshalled to the form's
                // thread through Invoke. Cancelling the dialog ends the method silently with no
                // session opened.
                Form_Haslo wProwadzenie = (Form_Haslo)Invoke(new Func<Form_Haslo>(() => new Form_Haslo(false)));
                if (((DialogResult)Invoke(new Func<DialogResult>(() => wProwadzenie.ShowDialog(this)))) == DialogResult.OK)
                {
                    hasloUzyte = wProwadzenie.HasloWpisane;
                }
                else
                {
                    return;
                }
            }

            // Logowanie czyli uzyskanie tokena dostepu

            // Krok 1:
            // Parametry uwierzytelnienia
            if (string.IsNullOrEmpty(SciezkaCertyfikatu) || !File.Exists(SciezkaCertyfikatu))
            {
                // A missing or unset PFX path stops here, after the password prompt, without
                // opening a session.
                AppendLog("Nie znaleziono pliku PFX");
                return;
            }

            // Krok 2: Załadowanie istniejącego certyfikatu do klucza podpisu
            AppendLog("Wczytywanie certyfikatu PFX");
            // The PFX is loaded from its bytes with the chosen password. A wrong password throws
            // here, and since this method has no catch, the exception reaches the caller.
            X509Certificate2 certyfikatWlasciciela = new X509Certificate2(File.ReadAllBytes(SciezkaCertyfikatu), hasloUzyte);
            AppendLog("Certyfikat: " + certyfikatWlasciciela.Subject);


            // Krok 3: Pobranie challenge
            string nipWystawcy = PobierzUstawienieBazy("select kh_nip from nex_wyp__kontrahenci where kh_id=0").Replace("PL", "").Replace("-", "").Replace(" ", "");
            // The NIP read just above, from the contractor row with kh_id 0, has PL, hyphens and
            // spaces removed, so "PL 123-456-78-90" becomes "1234567890". It is sent as the NIP
            // context identifier of the token request.
            AppendLog("Pobieranie wyzwania (challenge) z KSeF");
            AuthenticationChallengeResponse challenge = await _ksefClient.GetAuthChallengeAsync(ct).ConfigureAwait(false);
            // Only the challenge string goes into the request; its timestamp is just logged.
            AppendLog($"Challenge uzyskany (timestamp {challenge.Timestamp:u})");

            // Krok 4: Przygotowanie żądania uwierzytelnienia (XML)
            AppendLog("Budowanie AuthTokenRequest");
            // The request binds the challenge to the NIP context and identifies the subject from
            // the certificate subject, which matches the certificate that signs it next.
            string authTokenRequestXml = AuthenticationTokenRequestSerializer.SerializeToXmlString(new AuthenticationTokenRequest
            {
                Challenge = challenge.Challenge,
                ContextIdentifier = new AuthenticationTokenContextIdentifier { Type = AuthenticationTokenContextIdentifierType.Nip, Value = nipWystawcy },
                SubjectIdentifierType = AuthenticationTokenSubjectIdentifierTypeEnum.CertificateSubject
            });

            // KRok 5: Podpisanie XML (XAdES)
            AppendLog("Podpisywanie XML (XAdES)");
            // The submitted payload is the XAdES-signed string returned here, not the unsigned
            // XML.
            var podpisanyAuthXml = SignatureService.Sign(authTokenRequestXml, certyfikatWlasciciela);

            // Krok 5: Wysłanie i pobranie tokena dostepu
            AppendLog("Wysyłanie podpisanego żądania autoryzacji");
            SignatureResponse odpowiedz = await _ksefClient.SubmitXadesAuthRequestAsync(podpisanyAuthXml, false, false, ct).ConfigureAwait(false);

            // The response carries a reference number, which is only logged, and the
            // authentication token used for polling below.
            AppendLog("ReferenceNumber: " + odpowiedz.ReferenceNumber);
            AuthenticationOperationStatusResponse? authResult = null;
            // Authorisation completes later, so the access token is polled up to 20 times with a
            // 1.5 s pause, about 30 s in all. An exception on an attempt is logged as waiting and
            // retried, and a response without a token also leads to another try. Cancelling ct
            // ends the loop at the pause.
            for (int i = 0; i < 20; i++)
            {
                try
                {
                    authResult = await _ksefClient.GetAccessTokenAsync(odpowiedz.AuthenticationToken.Token, ct).ConfigureAwait(false);
                    if (authResult?.AccessToken?.Token != null)
                    {
                        AppendLog("Uzyskano token dostępu");
                        break;
                    }
                }
                catch (Exception ex)
                {
                    AppendLog($"Oczekiwanie na autoryzację ({i + 1}/20): {ex.Message}");
                }
                await Task.Delay(1500, ct).ConfigureAwait(false);
            }

            // After 20 failed tries the method returns without a session. Callers notice this
            // through an empty session reference, not an exception.
            if (authResult?.AccessToken?.Token == null)
            {
                AppendLog("Nie udało się uzyskać tokena dostępu");
                return;
            }

            // Krok 6: Przygotownie przed wysyłką (6 wysyłki)
            _accessToken = authResult.AccessToken.Token;
            AppendLog("Przygotowanie danych kryptograficznych");
            // The encryption data is kept in a field, so the key material sent when opening the
            // session stays available after this method returns.
            _encryptionData = _cryptographyService.GetEncryptionData();


            // The session is declared for the FA (3) form code, carrying the encrypted symmetric
            // key and IV from the encryption data just obtained.
            var openSessionRequest = OpenOnlineSessionRequestBuilder
                .Create()
                .WithFormCode("FA (3)", "1-0E", "FA")
                .WithEncryption(
                _encryptionData.EncryptionInfo.EncryptedSymmetricKey,
                    _encryptionData.EncryptionInfo.InitializationVector)
                .Build();

            // Krok 7: Otwarcie sesji interaktywnej
            AppendLog("Otwieranie sesji interaktywnej");
            OpenOnlineSessionResponse sessionResponse = await _ksefClient.OpenOnlineSessionAsync(openSessionRequest, _accessToken, null, ct).ConfigureAwait(false);
            // _sessionReferenceNumber is set only on this successful path.
            // WyslijWszystkieDokumentyAsync checks it to see whether opening worked, and
            // ZamknijSesjeInteraktywnaAsync needs it together with _accessToken.
            _sessionReferenceNumber = sessionResponse.ReferenceNumber;
            AppendLog("Sesja otwarta. ReferenceNumber: " + _sessionReferenceNumber);
        }
        #endregion

        /// <summary>
        /// Koniec sesji interaktywnej.
        /// </summary>
        internal async Task ZamknijSesjeInteraktywnaAsync(CancellationToken ct = default)
        {
            // Without a stored reference there is nothing to close, so a second call after a
            // finished close only logs a message.
            if (string.IsNullOrEmpty(_sessionReferenceNumber))
            {
                AppendLog("Brak otwartej sesji do zamknięcia");
                return;
            }
            // A failure to close is logged and not rethrown.
            try
            {
                AppendLog("Zamykanie sesji interaktywnej");
                await _ksefClient.CloseOnlineSessionAsync(_sessionReferenceNumber, _accessToken, ct).ConfigureAwait(false);
                AppendLog("Sesja zamknięta");
            }
            catch (Exception ex)
            {
                AppendLogError("Błąd zamykania sesji: " + ex.Message);
            }
            finally
            {
                // Both fields are cleared whether or not the close call succeeded, so the next
                // send must log in and open a new session.
                _sessionReferenceNumber = null;
                _accessToken = null;
            }
        }
        /// <summary>
        /// Subprocedura wyszukiwanie dokumentów.
        /// </summary>
        private async Task WyslijWszystkieDokumentyAsync(string symbolMagazynu, CancellationToken ct = default)
        {
            try
            {
                // The shared connection polaczenie is opened on demand and left open for the later
                // queries.
                if (polaczenie.State != ConnectionState.Open)
                {
                    polaczenie.Open();
                }

                // Selects at most 60 documents flagged as offline that have a dokumentyKsef row
                // but an empty KSeF number. The inner join skips documents without that row, and
                // TOP 60 caps one batch run.
                string sql = "SELECT TOP 60 dok_id FROM nex_wyp_dokumenty\r\n            INNER JOIN nex_wyp_dokumentyKsef ON dok_id = dokks_IdDok\r\n            WHERE dok_OfflineKSeF = 1 AND dok_NumerKSeF = ''";

                // The value WSZYSTKIE means no warehouse filter. Any other value is matched
                // against dok_nrroz through a parameter, and the same test below adds the
                // parameter only when the clause exists.
                if (symbolMagazynu != "WSZYSTKIE")
                {
                    sql += " AND dok_nrroz = @magazyn";
                }
                using SqlCommand cmd = new SqlCommand(sql, polaczenie);
                if (symbolMagazynu != "WSZYSTKIE")
                {
                    cmd.Parameters.AddWithValue("@magazyn", symbolMagazynu);
                }

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dokumenty = new DataTable();
                da.Fill(dokumenty);

                // With nothing to send the method returns before any login, so no session is
                // opened.
                if (dokumenty.Rows.Count == 0)
                {
                    AppendLog("Brak dokumentów do wysłania");
                    return;
                }

                AppendLog($"Znaleziono {dokumenty.Rows.Count} dokumentów do wysyłki");

                // The flag is reset at the start of each batch. The loop checks it before every
                // document and before every pause, so once it turns false the remaining documents
                // are skipped.
                _kontynuujWysylke = true;

                // Otwórz sesję interaktywną raz
                await RozpocznijSesjeInteraktywnaAsync(ct).ConfigureAwait(false);
                // Its handled failures (bad environment, cancelled password, missing PFX, no
                // token) are reported only by leaving _sessionReferenceNumber empty, not by
                // throwing.
                if (string.IsNullOrEmpty(_sessionReferenceNumber))
                {
                    AppendLog("Nie udało się otworzyć sesji, przerywam");
                    return;
                }

                foreach (DataRow row in dokumenty.Rows)
                {
                    // Cancellation is checked before each document. The OperationCanceledException
                    // it raises goes to the outer handler, which closes the session.
                    ct.ThrowIfCancellationRequested();
                    if (!_kontynuujWysylke)
                    {
                        AppendLog("Przerwano wysyłkę z powodu wcześniejszego błędu");
                        break;
                    }

                    // Column 0 is dok_id. An empty value, such as DBNull, whose text is empty,
                    // skips the row without a pause.
                    string idDokumentu = row[0].ToString();
                    if (string.IsNullOrEmpty(idDokumentu))
                    {
                        continue;
                    }

                    try
                    {
                        // SprawdzenieIstnieniaXML and PobierzXMLzBazy prepare the document and set
                        // XMLgotowy; only when it is true is the invoice sent in the already open
                        // session. An exception is logged with the document id and the loop moves
                        // on to the next document.
                        SprawdzenieIstnieniaXML(idDokumentu);
                        PobierzXMLzBazy(idDokumentu);
                        if (XMLgotowy)
                        {
                            await SendInvoiceWithQrCodeAndFixesAsync(idDokumentu, ct).ConfigureAwait(false);
                        }
                    }
                    catch (Exception ex)
                    {
                        AppendLogError("[" + idDokumentu + "] Błąd: " + ex.Message);
                    }

                    // Przerwa między wysyłkami (zachowanie oryginalnej funkcjonalności)
                    AppendLog("Wymagana przerwa, proszę czekać.");
                    // The 2.2 s pause follows every processed document, including failed ones and
                    // the last one, unless the flag was cleared.
                    if (_kontynuujWysylke)
                    {
                        await Task.Delay(2200, ct).ConfigureAwait(false);
                    }
                }

                // Zamknij sesję po zakończeniu wysyłki
                await ZamknijSesjeInteraktywnaAsync(ct).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // The close is called without ct because that token is already cancelled and would
                // abort the close request.
                AppendLog("Wysyłka anulowana przez użytkownika");
                // próba ładnego zamknięcia sesji
                await ZamknijSesjeInteraktywnaAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Any other failure, including one thrown while starting the session, is logged
                // and a close is attempted. If no session was opened, the close only logs that
                // none exists.
                AppendLogError("Błąd wysyłki masowej: " + ex.Message);
                await ZamknijSesjeInteraktywnaAsync().ConfigureAwait(false);
            }
        }


        /// <summary>
        /// Runs the given SQL text on the shared connection and returns the first column of the
        /// first row as text. No row gives null from ExecuteScalar and a SQL NULL gives DBNull,
        /// whose text is empty, so both end up as an empty string.
        /// </summary>
        internal string PobierzUstawienieBazy(string sql)
        {
            if (polaczenie.State != ConnectionState.Open)
            {
                polaczenie.Open();
            }

            using SqlCommand cmd = new SqlCommand(sql, polaczenie);
            var val = cmd.ExecuteScalar();
            return val?.ToString() ?? ""; // zwraca "" jeśli null
        }

        /// <summary>
        /// Generowanie faktury sprzedaży w formie PDF
        /// </summary>
        private async Task GenerujPdfSprzedazy(string IdDokumentu)
        {
            try
            {
                AppendLog("Generowanie PDF");

                if (polaczenie.State != ConnectionState.Open)
                {
                    polaczenie.Open();
                }
                // Column 0 is the KSeF number, 1 the document link and 2 the certificate link.
                // ISNULL and the left join turn missing values and a missing QR row into empty
                // strings, so the checks below only need to test for "".
                SqlCommand cmdNaglowek = new SqlCommand("", polaczenie) { CommandText = "select isnull(dokks_NrKsef,'') dokks_NrKsef,isnull(dokqr_LinkDokumentu,'') dokqr_LinkDokumentu,isnull(dokqr_LinkCertyfikatu,'') dokqr_LinkCertyfikatu from nex_wyp_dokumentyKsef left join nex_wyp_dokumentyKsefQRcode on dokks_IdDok=dokqr_IdDok where dokks_IdDok=@id" };
                cmdNaglowek.Parameters.AddWithValue("@id", IdDokumentu);
                SqlDataAdapter da = new SqlDataAdapter(cmdNaglowek);
                var DaneNaglowek = new DataTable();
                da.Fill(DaneNaglowek);
                da.Dispose();

                if (DaneNaglowek != null && DaneNaglowek.Rows.Count > 0)
                {
                    // A PDF is made only for a KSeF number with a document link, or a document
                    // link with a certificate link. Otherwise, or when there is no dokumentyKsef
                    // row, control falls through to the error log below.
                    if ((DaneNaglowek.Rows[0][0].ToString() != "" && DaneNaglowek.Rows[0][1].ToString() != "")
                        || (DaneNaglowek.Rows[0][1].ToString() != "" && DaneNaglowek.Rows[0][2].ToString() != ""))
                    {
                        string SciezkaPlikuXml = FolderTempKsef + "\\" + IdDokumentu + ".xml";

                        // The old XML file is deleted and rewritten from the database, so the PDF
                        // reflects the stored content. A failed delete is ignored, and
                        // WriteAllBytes would replace the file anyway.
                        if (System.IO.File.Exists(SciezkaPlikuXml))
                        {
                            try
                            {
                                System.IO.File.Delete(SciezkaPlikuXml);
                            }
                            catch
                            {
                            }
                        }

                        byte[] dane = null;
                        SqlCommand cmdXml = new SqlCommand("", polaczenie) { CommandText = "select dokks_XML from nex_wyp_dokumentyKsef where dokks_IdDok=@id" };
                        cmdXml.Parameters.AddWithValue("@id", IdDokumentu);
                        SqlDataReader myRd = cmdXml.ExecuteReader();
                        if (myRd != null)
                        {
                            while (myRd.Read())
                            {
                                // The last row read wins. A NULL dokks_XML leaves no bytes.
                                dane = myRd.IsDBNull(0) ? null : (byte[])myRd[0];
                            }
                            // The reader is closed before the connection is used again, since it
                            // holds the connection while open.
                            myRd.Close();
                        }

                        // When dokks_XML is NULL, no file is written here.
                        if (dane != null)
                        {
                            System.IO.File.WriteAllBytes(SciezkaPlikuXml, dane);
                        }

                        // The PDF is named after the document id unless a KSeF number exists; in
                        // that case the first two branches name it after the number.
                        var nazwaPliku = IdDokumentu;
                        using var gen = new KsefPdf.KsefPdfGenerator();
                        // With a number and no certificate link, the number and link are passed.
                        // With a number and a certificate link, the certificate is added. The else
                        // branch is reached only with an empty number, where the outer test
                        // guarantees both links. For example, the row ('', link, cert) takes the
                        // last branch and writes <id>.pdf.
                        if (DaneNaglowek.Rows[0][0].ToString() != "" && DaneNaglowek.Rows[0][2].ToString() == "")
                        {
                            var pdfBytes = await gen.GenerateInvoiceFromFileAsync(
                            invoiceXmlPath: SciezkaPlikuXml,
                            data: new KsefPdf.KsefInvoiceData(DaneNaglowek.Rows[0][1].ToString(), DaneNaglowek.Rows[0][0].ToString()));
                            nazwaPliku = DaneNaglowek.Rows[0][0].ToString();
                            System.IO.File.WriteAllBytes(FolderTempKsef + "\\" + nazwaPliku + ".pdf", pdfBytes);
                        }
                        else if (DaneNaglowek.Rows[0][0].ToString() != "" && DaneNaglowek.Rows[0][2].ToString() != "")
                        {
                            var pdfBytes = await gen.GenerateInvoiceFromFileAsync(
                            invoiceXmlPath: SciezkaPlikuXml,
                            data: new KsefPdf.KsefInvoiceData(DaneNaglowek.Rows[0][1].ToString(), DaneNaglowek.Rows[0][0].ToString(), null, DaneNaglowek.Rows[0][2].ToString()));
                            nazwaPliku = DaneNaglowek.Rows[0][0].ToString();
                            System.IO.File.WriteAllBytes(FolderTempKsef + "\\" + nazwaPliku + ".pdf", pdfBytes);
                        }
                        else
                        {
                            byte[] pdfBytes = await gen.GenerateInvoiceFromFileAsync(
                            invoiceXmlPath: SciezkaPlikuXml,
                            data: new KsefPdf.KsefInvoiceData(DaneNaglowek.Rows[0][1].ToString(), Certyfikat: DaneNaglowek.Rows[0][2].ToString()));
                            System.IO.File.WriteAllBytes(FolderTempKsef + "\\" + nazwaPliku + ".pdf", pdfBytes);
                        }
                        // The PDF opens in the application the shell associates with .pdf files.
                        // UseShellExecute is what lets a document path be started this way.
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                        {
                            FileName = FolderTempKsef + "\\" + nazwaPliku + ".pdf",
                            UseShellExecute = true
                        });
                        // Returning here skips the missing-data error below after a successful
                        // run.
                        return;
                    }
                }
                AppendLogError("W dokumencie brak wymaganych danych (Numer KSeF lub oznaczenie offline).");

            }
            catch (Exception ex)
            {
                AppendLogError("Błąd generowania PDF: " + ex.Message);
            }
        }

        // Wywolanie programu KSeF_ValraNex z argumentem przy przycisku w Veldania Nex.
        private async void Form1_Shown(object sender, EventArgs e)
        {
            // With no arguments, or when WarunekAktualizacji is false, nothing runs and the form
            // stays open with no countdown.
            if (ArgumentyProgramu is null || !WarunekAktualizacji)
            {
                return;
            }
            try
            {
                // The first argument picks the mode; the second names the document or other target
                // in most modes.
                if (ArgumentyProgramu[0] == "wysylka")
                {
                    // Hiding the control box stops the user from closing the window during the
                    // send. It is restored after the checks, whatever their outcome.
                    ControlBox = false;

                    if (ArgumentyProgramu.Length > 1 && ArgumentyProgramu[1] != "" && ArgumentyProgramu[2] != "")
                    {
                        if (SprawdzenieCertyfikatuOnline())
                        {
                            // Sprawdzenie czy XML już istnieje w bazie (aby nie robić daremnej pracy)
                            SprawdzenieIstnieniaXML(ArgumentyProgramu[1]);
                            // The checks run in order after SprawdzenieIstnieniaXML. An existing
                            // UPO ends the work, and XML with a KSeF number only needs its UPO.
                            // XML without a number or reference is resent with true when its
                            // status is -1000, or has its UPO fetched when a session reference
                            // exists. XML with a reference but no number also fetches the UPO.
                            // With no XML, a new one is generated and sent with false.
                            if (IstniejeUPO)
                            {
                                AppendLog("Pobrano już dokument UPO dla dokumentu");
                            }
                            else if (IstniejeXML && NumerKSeFzBazy != "")
                            {
                                await PobierzUpoZksef(ArgumentyProgramu[1]);
                            }
                            else if (IstniejeXML && NumerKSeFzBazy == "" && NumerReferencyjnyzBazy == "")
                            {
                                if (DokumentStatusKSeF == "-1000")
                                {
                                    PobierzXMLzBazy(ArgumentyProgramu[1]);
                                    if (XMLgotowy)
                                    {
                                        await WysylkaCertStandard(ArgumentyProgramu[1], true);
                                    }
                                }
                                else if (NumerReferencyjnySesjizBazy != "")
                                {
                                    await PobierzUpoZksef(ArgumentyProgramu[1]);
                                }
                            }
                            else if (IstniejeXML && NumerKSeFzBazy == "" && NumerReferencyjnyzBazy != "")
                            {
                                await PobierzUpoZksef(ArgumentyProgramu[1]);
                            }
                            else
                            {
                                GenerujXML(ArgumentyProgramu[1]);
                                if (XMLgotowy)
                                {
                                    await WysylkaCertStandard(ArgumentyProgramu[1], false);
                                }
                            }
                        }
                        else
                        {
                            AppendLogError("Błąd certyfikatu online użytkownika.");
                        }

                        ControlBox = true;
                    }
                    else
                    {
                        MessageBox.Show("Błąd argumentów.");
                        await Task.Delay(1500).ConfigureAwait(false);
                        Close();
                    }
                }
                else if (ArgumentyProgramu[0] == "offline")
                {
                    if (ArgumentyProgramu.Length > 1 && ArgumentyProgramu[1] != "" && ArgumentyProgramu[2] != "")
                    {
                        // This mode never sends. A sent document only gets a hint to fetch the
                        // UPO, and status -1000 only a hint to send. Otherwise the stored or newly
                        // generated XML is turned into an offline document.
                        if (SprawdzenieCertyfikatuOffline())
                        {
                            SprawdzenieIstnieniaXML(ArgumentyProgramu[1]);
                            if (IstniejeUPO)
                            {
                                AppendLog("Pobrano już dokument UPO dla dokumentu");
                            }
                            else if (IstniejeXML && NumerKSeFzBazy != "")
                            {
                                AppendLog("Dokument wysłany, uruchom funkcję pobrania UPO.");
                            }
                            else if (IstniejeXML && NumerKSeFzBazy == "")
                            {
                                if (DokumentStatusKSeF == "-1000")
                                {
                                    AppendLog("Dokument wygenerowany w trybie offline, uruchom wysyłkę do KSeF");
                                }
                                else
                                {
                                    PobierzXMLzBazy(ArgumentyProgramu[1]);
                                    if (XMLgotowy)
                                    {
                                        GenerujDokumentOffline(ArgumentyProgramu[1]);
                                    }
                                }
                            }
                            else
                            {
                                GenerujXML(ArgumentyProgramu[1]);
                                if (XMLgotowy)
                                {
                                    GenerujDokumentOffline(ArgumentyProgramu[1]);
                                }
                            }
                        }
                        else
                        {
                            AppendLogError("Błąd certyfikatu offline użytkownika.");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Błąd argumentów.");
                        await Task.Delay(1500).ConfigureAwait(false);
                        Close();
                    }
                }
                else if (ArgumentyProgramu[0] == "wysylkaOfflineAll")
                {
                    // Batch mode checks the online certificate using the third argument and passes
                    // the second as the warehouse symbol, where WSZYSTKIE means all warehouses.
                    if (SprawdzenieCertyfikatuOnline(ArgumentyProgramu[2]))
                    {
                        // wywołanie zbiorczej wysyłki; token i szyfrowanie zostaną pobrane wewnątrz
                        await WyslijWszystkieDokumentyAsync(ArgumentyProgramu[1]);
                    }
                }
                // Tryb ktory umozliwia pobrac i zapisac plik XML na dysku.
                else if (ArgumentyProgramu[0] == "listaDokumentow" && ArgumentyProgramu.Length > 1)
                {
                    if (SprawdzenieCertyfikatuOnline())
                    {
                        // The purchases dialog is modal. If it asks for the log to be kept, the
                        // log lines go to a file named log_ plus a 17-digit timestamp down to
                        // milliseconds, with .txt quoted into the format string; otherwise the
                        // form closes at once.
                        Form_Zakupy wFaBufor = new Form_Zakupy(this);
                        wFaBufor.ShowDialog();
                        if (wFaBufor.ZapiszLog)
                        {
                            File.WriteAllLines(FolderTempKsef + "\\log_" + DateTime.Now.ToString("yyyyMMddHHmmssfff'.txt'"), richTextBox1.Lines);
                        }
                        else
                        {
                            Close();
                        }
                    }
                }

                // Tryb ktory umozliwia pobranie XML i wygenerowanie PDF faktur zakupowych.
                else if (ArgumentyProgramu[0] == "listaDokumentowPDF" && ArgumentyProgramu.Length > 1)
                {
                    if (SprawdzenieCertyfikatuOnline())
                    {
                        // Same flow as the list mode, but the dialog is created with true, the
                        // variant used for PDF generation.
                        Form_Zakupy wFaBufor = new Form_Zakupy(this, true);
                        wFaBufor.ShowDialog();

                        if (wFaBufor.ZapiszLog)
                        {
                            File.WriteAllLines(FolderTempKsef + "\\log_" + DateTime.Now.ToString("yyyyMMddHHmmssfff'.txt'"), richTextBox1.Lines);
                        }
                        else
                        {
                            Close();
                        }
                    }
                }
                else if (ArgumentyProgramu[0] == "wczytajLokalnie" && ArgumentyProgramu.Length > 1)
                {
                    // This mode and the next two close the form right after their action.
                    WczytajLokalnie();
                    Close();
                }
                else if (ArgumentyProgramu[0] == "handlowiec" && ArgumentyProgramu.Length > 1)
                {
                    Form_Handlowiec wHan = new Form_Handlowiec(polaczenie, ArgumentyProgramu[1]);
                    wHan.ShowDialog();
                    Close();
                }
                else if (ArgumentyProgramu[0] == "uposql" && ArgumentyProgramu.Length > 1)
                {
                    WyswietlUpoSql(ArgumentyProgramu[1]);
                    Close();
                }
                else if (ArgumentyProgramu[0] == "test" && ArgumentyProgramu.Length > 1)
                {
                    // The test and pdfSprzedaz modes leave closing to the countdown below.
                    TestKSeF(ArgumentyProgramu[1]);
                }
                else if (ArgumentyProgramu[0] == "pdfSprzedaz" && ArgumentyProgramu.Length > 1)
                {
                    await GenerujPdfSprzedazy(ArgumentyProgramu[1]);
                }
                else
                {
                    MessageBox.Show("Błąd argumentów.");
                    await Task.Delay(1500).ConfigureAwait(false);
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any mode are logged here rather than escaping this async void
                // handler, where they would be unhandled.
                AppendLogError("Błąd: " + ex.Message);
            }

            // Unless WystapilKomunikatBledu is set, a 3-2-1 countdown with one-second pauses,
            // about three seconds, precedes closing. When it is set, the form stays open so the
            // log can be read.
            if (!WystapilKomunikatBledu)
            {
                for (int i = 3; i > 0; i--)
                {
                    AppendLog($"Zamknięcie za {i} sekund.");
                    await Task.Delay(1000);
                }
                Close();
            }
        }//Shown

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Container components are disposed only on an explicit Dispose call, not from
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(897, 505);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(897, 505);
            this.Controls.Add(this.richTextBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "ValraNex - Krajowy System e-Faktur";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new EventHandler(this.Form1_Shown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
