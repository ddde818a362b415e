/*
 * Sends one invoice XML file from the temporary KSeF folder to KSeF and records the outcome in the
 * database. The environment and the issuer NIP come from the database over the shared polaczenie
 * connection. A PFX certificate signs the authorization challenge, the access token is polled for,
 * and an encrypted online session carries the invoice. The status is then polled, the UPO is
 * fetched on status 200, and a QR verification code is built for online documents before the
 * session closes. A second phase, run even after a failed send, writes the locals set by the first
 * phase into nex_wyp_dokumentyKsef, nex_wyp_dokumenty and the QR table.
 */
using System.Data;
using System.IO;
using Microsoft.Data.SqlClient;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;




using System.Xml.Serialization;
using KSeF.Client.ClientFactory;
using KSeF.Client.ClientFactory.DI;
using KSeF.Client.Core.Interfaces.Clients;
using KSeF.Client.Core.Interfaces.Services;
using KSeF.Client.Core.Models.Authorization;
using KSeF.Client.Core.Models.Sessions;
using KSeF.Client.Core.Models.Sessions.OnlineSession;
using KSeF.Client.DI;
using Microsoft.Extensions.DependencyInjection;
using System.Text.Json;
using System.Dynamic;
using KSeF.Client.Api.Services;



namespace KSeF_ValraNex
{
    public partial class Form1 : Form
    {
        #region OBSŁUGA POŁĄCZENIA Z KSeF

        /// <summary>
        /// Metoda obsługująca wysyłkę faktury do KSeF w trybie standardowym (online) lub offline
        /// </summary>
        /// <param name="IdDokumentu">Numer seryjny dokumentu(IdDokumentu)</param>
        /// <param name="StatusOffline">Tryb wysyłki faktury: (true) - Offline lub (false) - Online</param>
        /// <returns></returns>
        private async Task WysylkaCertStandard(String IdDokumentu, Boolean StatusOffline)
        {
            // Cleared for statuses 430 and 450 so that the invoice XML is stored as null instead
            // of the file bytes.
            bool zapisXMLdoBazy = true;

            // Stays a new empty object if nothing later replaces it; the database step checks
            // wynik.Status before writing, so a run that stops early writes no row.
            SessionInvoice wynik = new SessionInvoice();


            // Set to true only right after the UPO text has been written to upo{IdDokumentu}.xml.
            // The database phase uses it to choose between storing the UPO bytes and storing the
            // UPO download link with its expiry.
            Boolean pobranoUPO = false;

            // Filled only when the run reaches the session-close step. If it is not reached, the
            // database row gets an empty session reference.
            String NrReferencyjnySesji = "";

            // Both values are set only on the QR path for a document that is not flagged offline
            // and has a KSeF number. The QR row is inserted only when both are present, so a
            // half-finished QR step stores nothing.
            byte[]? WygenerowanyQrDokumentu = null;
            string WygenerowanyLinkDokumentu = "";

            try
            {

                // Every AppendLog and AppendLogError call in the run adds to the log that GetLog
                // later returns. That text is stored in dokks_Log and written to the error file.
                AppendLog("Dokument ID: " + IdDokumentu);
                // Adresy bazowe
                string baseUrl = "";
                // Used only by VerificationLinkService when the document verification link is
                // built. baseUrl is also checked in the input validation below.
                string baseQrUrl = "";

                // The shared connection may have been closed by an earlier call, so it is reopened
                // before each group of queries.
                if (polaczenie.State != ConnectionState.Open)
                {
                    polaczenie.Open();
                }

                String SrodowiskoTXT = @"";
                SqlCommand SrodoiskoSQL = new SqlCommand(@"select us_wartosc1 from nex_wyp_ustawienia where us_id=2000", polaczenie);
                // Each reader on the shared connection is closed before the next command runs. A
                // SqlConnection without multiple active result sets allows only one open reader at
                // a time, so a later ExecuteReader or ExecuteNonQuery would throw otherwise.
                SqlDataReader SrodowiskoDATA = SrodoiskoSQL.ExecuteReader();

                if (SrodowiskoDATA != null)
                {
                    // If several rows match, the last one wins; with no rows the value stays empty
                    // and the environment check below stops the run.
                    while (SrodowiskoDATA.Read())
                    {
                        SrodowiskoTXT = SrodowiskoDATA.GetString(0);
                    }
                    SrodowiskoDATA.Close();
                }

                // Only these three exact, case-sensitive values are accepted; anything else,
                // including an empty setting, ends the run before any network call.
                if (SrodowiskoTXT != "TEST" && SrodowiskoTXT != "DEMO" && SrodowiskoTXT != "PRODUKCJA")
                {
                    AppendLog("Nieprawidłowe środowisko KSeF.");
                    return;
                }

                // This value picks both the API client and the cryptography service below, and
                // baseUrl/baseQrUrl pick the verification link host. All three are set together in
                // each branch so they point to the same environment.
                KSeF.Client.ClientFactory.Environment typSrodowiska;

                // Example: a setting of "DEMO" gives the demo API host, Environment.Demo and the
                // demo QR host.
                if (SrodowiskoTXT=="TEST")
                {
                    baseUrl = "https://api-test.ksef.mf.gov.pl";
                    typSrodowiska = KSeF.Client.ClientFactory.Environment.Test;
                    baseQrUrl = "https://qr-test.ksef.mf.gov.pl";
                }
                else if( SrodowiskoTXT=="DEMO")
                {
                    // Adresy bazowe
                    baseUrl = "https://api-demo.ksef.mf.gov.pl";
                    
                    typSrodowiska = KSeF.Client.ClientFactory.Environment.Demo;
                    baseQrUrl = "https://qr-demo.ksef.mf.gov.pl";
                }
                else
                {
                    // Adresy bazowe
                    baseUrl = "https://api.ksef.mf.gov.pl";
                  
                    typSrodowiska = KSeF.Client.ClientFactory.Environment.Production;
                    baseQrUrl = "https://qr.ksef.mf.gov.pl";
                }


                // Hasło do PFX
                string pfxPassword = "";
                // An empty stored password falls back to asking the user; if the dialog is
                // cancelled the password stays empty and loading the PFX will likely throw.
                if (HasloCertyfikatu != "")
                {
                    pfxPassword = HasloCertyfikatu;
                }
                else
                {
                    // The dialog is shown before the first awaited call. Every later await uses
                    // ConfigureAwait(false), so code after it may run on a pool thread; moving UI
                    // work below that point would change which thread shows it.
                    Form_Haslo FormH = new Form_Haslo(false);
                    if (FormH.ShowDialog() == DialogResult.OK)
                    {
                        pfxPassword = FormH.HasloWpisane;
                    }
                }

                // The connection is checked again before the NIP query, because it is shared state
                // and the steps above may have left it in another state.
                if (polaczenie.State != ConnectionState.Open)
                {
                    polaczenie.Open();
                }

                // NIP 
                string NipWystawcy = "";
                // kh_id=0 holds the issuing company's own record. The NIP is normalised by
                // removing "PL", dashes and spaces, e.g. "PL 123-456-78-90" becomes "1234567890",
                // because the auth context and the QR link use it in bare form.
                SqlCommand NumerNIPSQL = new SqlCommand(@"select kh_nip from nex_wyp__kontrahenci where kh_id=0", polaczenie);
                // If the NIP value contains "PL" anywhere, every occurrence is removed, not only a
                // leading prefix.
                SqlDataReader NumerNIPDATA = NumerNIPSQL.ExecuteReader();

                if (NumerNIPDATA != null)
                {
                    while (NumerNIPDATA.Read())
                    {
                        NipWystawcy = NumerNIPDATA.GetString(0).Replace("PL","").Replace("-","").Replace(" ","");
                    }
                    NumerNIPDATA.Close();
                }

                // uzyskujemy plik do wysyłki pobrany z danych bazy
                string invoicePath = FolderTempKsef + "\\" + IdDokumentu + ".xml";

                // sprawdź poprawność danych
                if (string.IsNullOrEmpty(baseUrl) || string.IsNullOrEmpty(NipWystawcy) || (string.IsNullOrEmpty(SciezkaCertyfikatu) && string.IsNullOrEmpty(pfxPassword)))
                {
                    // This check stops the run only when the URL or NIP is empty, or when both the
                    // certificate path and the password are empty. A set path with an empty
                    // password passes and is handled when the PFX is loaded.
                    AppendLog("Wymagany jest URL, NIP i plik PFX");
                    return;
                }

                // No network call has been made up to this point, so any earlier return leaves
                // nothing open on the KSeF side.
                AppendLog("Rejestracja klienta KSeF");
                var services = new ServiceCollection();
                // A new service container is built on every call, so the client and crypto
                // services are not shared between sends.
                services.RegisterKSeFClientFactory(false);
                services.AddCryptographyClient(
                        KSeF.Client.Api.Services.CryptographyServiceWarmupMode.NonBlocking);


                // The provider resolves both the client factory and the cryptography factory, so
                // the client and crypto service come from the same registrations.
                var provider = services.BuildServiceProvider();
                var factory = provider.GetRequiredService<IKSeFClientFactory>();
                // Pobranie klienta API
                var ksefClient = factory.KSeFClient(typSrodowiska);


                // CryptographyService do szyfrowania oraz pobierania symetrycznego klucza szyfrującego IV
                ICryptographyService cryptographyService = await provider.GetRequiredService<IKSeFFactoryCryptographyServices>().CryprographyService(typSrodowiska).ConfigureAwait(false);


                // A missing file ends the run here. A wrong password makes the constructor throw,
                // and the outer catch logs it; the database phase then runs with the initial
                // wynik.
                AppendLog("Wczytywanie certyfikatu PFX");
                // Certyfikat z pliku PFX
                X509Certificate2 cert;

                if (!string.IsNullOrEmpty(SciezkaCertyfikatu) && File.Exists(SciezkaCertyfikatu))
                {
                    // The whole PFX is read into memory and opened with the password chosen above,
                    // which is either the stored one or the one typed in the dialog.
                    cert = new X509Certificate2(File.ReadAllBytes(SciezkaCertyfikatu), pfxPassword);
                }
                else
                {
                    AppendLog("Nie znaleziono pliku PFX");
                    return;
                }

                // The subject logged here is the one KSeF matches, because the token request below
                // identifies the caller by certificate subject.
                AppendLog("Cartyfikat: "+ cert.Subject);
                // Pobranie challenge
                AppendLog("Wysłano żądanie autoryzacji.");
                // The challenge value and its timestamp come from the service. The challenge is
                // placed in the signed request, so the signature binds to this specific challenge.
                var challenge = await ksefClient.GetAuthChallengeAsync().ConfigureAwait(false);
                AppendLog($"Autoryzacja uzyskana (timestamp {challenge.Timestamp:u})");


                AppendLog("Przygotowywanie tokenu uwierzytelniającego (AuthTokenRequest)");
                // Przygotowanie XML AuthTokenRequest
                var authTokenRequest = new AuthenticationTokenRequest
                {
                    Challenge = challenge.Challenge,
                    ContextIdentifier = new AuthenticationTokenContextIdentifier
                    {
                        Type = AuthenticationTokenContextIdentifierType.Nip,
                        Value = NipWystawcy
                    },
                    SubjectIdentifierType = AuthenticationTokenSubjectIdentifierTypeEnum.CertificateSubject,
                };

                // The request names the issuer NIP as the context, so the token obtained is valid
                // for that company only.
                AppendLog("Generowanie XML na podstawie tokenu uwierzytelniającego (AuthTokenRequest)");
                var xml = AuthenticationTokenRequestSerializer.SerializeToXmlString(authTokenRequest);

                AppendLog("Podpisywanie XML przy użyciu dostarczonego certyfikatu (SignatureService)");
                // Podpis XMLDSIG (enveloped)
                string signedXml = SignatureService.Sign(xml, cert);


                AppendLog("Wysyłanie podpisanego żądania autoryzacji do KSeF");
                // Wyślij podpisany XML
                var signatureResponse = await ksefClient.SubmitXadesAuthRequestAsync(signedXml, verifyCertificateChain: false).ConfigureAwait(false);

                // The operation is asynchronous on the service side. The authentication token in
                // this response is what the loop below redeems for an access token.
                AppendLog("Żądanie autoryzacji wysłane. ReferenceNumber: " + signatureResponse.ReferenceNumber);

                // Stays null if every attempt throws or returns no token. The check after the loop
                // relies on that to stop the run.
                AuthenticationOperationStatusResponse? authResult = null;

                // Pobranie tokenu dostępu
                for (int i = 0; i < 20; i++)
                {
                    try
                    {
                        // Up to 20 attempts with a one-second pause after each miss, about 20
                        // seconds in all. Exceptions are logged and retried rather than ending the
                        // run. A success breaks out before the pause.
                        authResult = await ksefClient.GetAccessTokenAsync(signatureResponse.AuthenticationToken.Token).ConfigureAwait(false);
                        if (authResult?.AccessToken?.Token != null)
                        {
                            AppendLog("Uzyskano token dostępu");
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        AppendLog("Oczekiwanie na próbę autoryzacji nr " + (i + 1) + ": " + ex.Message);
                    }
                    await Task.Delay(1000).ConfigureAwait(false);
                }
                // Reached with no token after the last attempt. The method returns here, so no
                // session is opened.
                if (authResult?.AccessToken?.Token == null)
                {
                    AppendLogError("Nie udało się uzyskać tokena dostępu");
                    return;
                }

                // The same access token is passed to every later session, send, status, UPO and
                // close call.
                string accessToken = authResult.AccessToken.Token;

                // ----- Tworzenie Sesji -----
                AppendLog("Przygotowanie sesji online");

                try
                {
                    // Public key material is refreshed before reading the encryption data, so the
                    // symmetric key is wrapped with the current key; a failure is rethrown and
                    // ends the run through the outer catch.
                    await cryptographyService.ForceRefreshAsync().ConfigureAwait(false);
                }
                catch (Exception exKr)
                {
                    AppendLogError("Błąd odświeżania materiałów kryptograficznych: " + exKr.Message);
                    throw;
                }
               
                // The key and IV from this one object are used twice: the wrapped key goes into
                // the session-open request and the raw key encrypts the invoice. Both must come
                // from the same call so the service can decrypt what it receives.
                var encryptionData = cryptographyService.GetEncryptionData();

                // Otwarcie sesji online
                OpenOnlineSessionRequest openOnlineSession = KSeF.Client.Api.Builders.Online.OpenOnlineSessionRequestBuilder
                    .Create()
                    .WithFormCode(systemCode: "FA (3)",
                    schemaVersion: "1-0E",
                    value: "FA")
                    .WithEncryption(
                        encryptedSymmetricKey: encryptionData.EncryptionInfo.EncryptedSymmetricKey,
                        initializationVector: encryptionData.EncryptionInfo.InitializationVector
                        )
                    .Build();
                AppendLog("Nawiązywanie sesji online");

                // The session reference returned here identifies the session in every later
                // status, UPO, list and close call.
                OpenOnlineSessionResponse openSessionResponse = await ksefClient.OpenOnlineSessionAsync(openOnlineSession, accessToken).ConfigureAwait(false);
                AppendLog("Sesja online rozpoczęta. ReferenceNumber: " + openSessionResponse.ReferenceNumber);
                

                try
                {
                    // A missing invoice file returns from the whole method from inside this try
                    // block.
                    AppendLog("Odczyt dokumentu");
                    // Odczyt faktury z urządzenia do wysyłki
                    if (!File.Exists(invoicePath))
                    {
                        AppendLog("Dokument nie znaleziony: " + invoicePath);
                        return;
                    }

                    // The unencrypted bytes are kept, because their hash is sent with the request
                    // and is also used later for the QR verification link.
                    byte[] invoiceBytes = File.ReadAllBytes(invoicePath);    // ORYGINAŁ

                    
                    // Metoda szyfrowania danych - zwraca bajty zaszyfrowanego dokumentu
                    AppendLog("Szyfrowanie danych");
                    // AES-256 with the session key and IV. The output is what gets Base64-encoded
                    // into the request body.
                    byte[] encryptedInvoiceBytes = cryptographyService.EncryptBytesWithAES256(invoiceBytes, encryptionData.CipherKey, encryptionData.CipherIv);
                    // Pobranie hashu szyfrowanych danych dokumentu oryginalnego i zaszyfrowanego
                    FileMetadata metaData = cryptographyService.GetMetaData(invoiceBytes);
                    // Hash and size are taken for both the plain and the encrypted form. The
                    // request carries both pairs, so each must be computed from the exact bytes
                    // that were hashed and sent.
                    FileMetadata encryptedMetaData = cryptographyService.GetMetaData(encryptedInvoiceBytes);

                    AppendLog("Przygotowanie danych do wysyłki");

                    // The builder needs all three of plain hash, encrypted hash and encrypted
                    // content; the offline flag is set on the built object afterwards.
                    var sendInvoiceRequest = KSeF.Client.Api.Builders.Online.SendInvoiceOnlineSessionRequestBuilder.Create()

                        // WYMAGANE USTAWIENIA DO WYSYLKI
                        .WithInvoiceHash(metaData.HashSHA, metaData.FileSize)
                        .WithEncryptedDocumentHash(encryptedMetaData.HashSHA, encryptedMetaData.FileSize)
                        .WithEncryptedDocumentContent(Convert.ToBase64String(encryptedInvoiceBytes))

                        .Build();

                    // Wysyłka w trybie online lub offline
                    sendInvoiceRequest.OfflineMode = StatusOffline;

                    // Wysyłka online
                    AppendLog("Przesyłanie danych dokumentu do KSeF, proszę czekać");
                    // The invoice reference returned here, together with the session reference,
                    // identifies the invoice in the status and UPO calls.
                    SendInvoiceResponse sendResponse = await ksefClient.SendOnlineSessionInvoiceAsync(sendInvoiceRequest, openSessionResponse.ReferenceNumber, accessToken).ConfigureAwait(false);
                                        

                    // Throws if ReferenceNumber is null, and the inner catch handles it.
                    if(sendResponse != null && sendResponse.ReferenceNumber.Length > 0)
                    {
                        AppendLog("Dokument przesłany, otrzymano numer referencyjny KSeF: "+ sendResponse.ReferenceNumber);

                        // Sprawdzanie czy dokument jest gotowy do pobrania UPO
                        for (int i = 0; i <= 10; i++)
                        {
                            // Cleared before each poll. If the status call throws, the inner catch
                            // is reached with wynik null, so no database row is written for that
                            // run.
                            wynik = null;
                            await Task.Delay(1000).ConfigureAwait(false);
                            // sprawdzanie statusu sesji
                            wynik = await ksefClient.GetSessionInvoiceAsync(openSessionResponse.ReferenceNumber, sendResponse.ReferenceNumber, accessToken).ConfigureAwait(false);
                            // Codes below 200 keep the loop going. Example: 100 on the first poll
                            // and 200 on the second breaks after about two seconds.
                            AppendLog("Status: "+ wynik.Status.Code + " " + wynik.Status.Description);

                            
                            // oczekiwanie 100 lub 150
                            if (wynik.Status.Code >= 200)
                            {
                                // With 11 polls (i from 0 to 10) and one second each, a status
                                // still below 200 after about 11 seconds leaves wynik at that last
                                // code. That falls into the 100/150 branch below.
                                break;
                            }
                        }


                        // Status skutecznie przetworzony
                        if (wynik.Status.Code == 200) 
                            { 
                        
                                // The UPO is requested only on code 200, so pobranoUPO can become
                                // true only on this path.
                                AppendLog("Dokument przyjęty do KSeF, numer KSeF:" + wynik.KsefNumber);

                                // Pobieranie UPO
                                String upo = await ksefClient.GetSessionInvoiceUpoByReferenceNumberAsync(openSessionResponse.ReferenceNumber, sendResponse.ReferenceNumber, accessToken).ConfigureAwait(false);
                                if (upo != null && upo != "")
                                {
                                    // Example: IdDokumentu "123" gives upo123.xml in
                                    // FolderTempKsef. The database phase reads this same path back
                                    // into dokks_UPO.
                                    File.WriteAllText(FolderTempKsef+"\\upo" + IdDokumentu + ".xml", upo);
                                    pobranoUPO = true;
                                    AppendLog("Pobrano UPO.");
                                }
                               
                             

                        }
                        else if (wynik.Status.Code == 100 || wynik.Status.Code == 150)                          // przetwarzanie lub przetworzony z błędami
                        {
                            // No UPO is fetched on this path, so the database phase stores the UPO
                            // link variant. The QR step still runs if a KSeF number is already
                            // present.
                            if (wynik.KsefNumber != null && wynik.KsefNumber.Length > 0)
                            {
                                AppendLog("Dokument przyjęty do KSeF, numer KSeF:" + wynik.KsefNumber +", pobierz UPO w późniejszym czasie.");
                                
                            }
                            else
                            {
                                AppendLog("Dokument w trakcie przetwarzania w KSeF (" + wynik.Status.Code+" "+ wynik.Status.Description + "), sprawdź ponownie później");
                                
                            }
                        }
                        else if (wynik.Status.Code == 440)                                                              // duplikat faktury
                        {
                            // Assumes the service puts both keys in Extensions for code 440; a
                            // missing key throws and ends in the inner catch.
                            AppendLogError("Duplikat faktury KSeF: " + wynik.Status.Extensions["originalKsefNumber"].ToString() + " z sesji: " + wynik.Status.Extensions["originalSessionReferenceNumber"].ToString());
                            
                        }
                        else if (wynik.Status.Code == 450)                                                              // błąd merytoryczny danych
                        {
                            AppendLogError("Błąd merytoryczny danych w pliku XML, sprawdź wszystkie dane w dokumencie");
                            
                            // Clearing this flag makes the database phase write a literal null
                            // into dokks_XML instead of the file bytes.
                            zapisXMLdoBazy = false;
                        }
                        else
                        {

                            // Any other code, for example 410 or 500, is logged with its
                            // description. Among those codes, only 430 also clears the XML flag.
                            AppendLogError("Błąd dokumentu, kod statusu:" + wynik.Status.Code + " / " + wynik.Status.Description);

                            if (wynik.Status.Code == 430)
                            {
                                zapisXMLdoBazy = false;
                            }

                        }
                    }
                    else
                    {
                        // pobieranie ewentualnego błędu
                        try
                        {

                            // Cleared so that if both lists below are empty or the list call
                            // throws, wynik stays null and the database phase writes no row.
                            wynik = null;
                            // With no reference number from the send, the session's invoice list
                            // is read instead and the last listed invoice becomes wynik.
                            var sessionInvoicesResponse = await ksefClient.GetSessionInvoicesAsync(openSessionResponse.ReferenceNumber, accessToken).ConfigureAwait(false);

                            // Statuses are not inspected on this path, so zapisXMLdoBazy keeps its
                            // current value of true.
                            if (sessionInvoicesResponse != null && sessionInvoicesResponse.Invoices.Count > 0)
                            {


                                foreach (var invoice in sessionInvoicesResponse.Invoices)
                                {
                                    wynik = null;
                                    wynik = invoice;

                                }
                            }
                            else
                            {
                                // Pobieranie listy błędnych wysłanych faktur z sesji
                                try {
                                    // Falls back to failed invoices, first page of 10. Each one's
                                    // status is logged, and the last one becomes wynik.
                                    var sessionInvoicesErrorResponse = await ksefClient.GetSessionFailedInvoicesAsync(openSessionResponse.ReferenceNumber, accessToken,10,"").ConfigureAwait(false);





                                    if (sessionInvoicesErrorResponse != null && sessionInvoicesErrorResponse.Invoices.Count > 0)
                                    {


                                        // Each failed invoice is logged by status. If any of them
                                        // has code 430 or 450, the XML flag is cleared for the
                                        // whole run, not only for the last entry.
                                        foreach (var invoice in sessionInvoicesErrorResponse.Invoices)
                                        {
                                            wynik = null;
                                            if (invoice.Status.Code == 440)
                                            {
                                                AppendLogError("Duplikat faktury KSeF: " + invoice.Status.Extensions["originalKsefNumber"].ToString() + " z sesji: " + invoice.Status.Extensions["originalSessionReferenceNumber"].ToString());
                                            }
                                            else if (invoice.Status.Code == 450)
                                            {
                                                AppendLogError("Błąd merytoryczny danych w pliku XML, sprawdź wszystkie dane w dokumencie");
                                                zapisXMLdoBazy = false;
                                            }
                                            else
                                            {

                                                AppendLogError("Błąd dokumentu, kod statusu:" + invoice.Status.Code + " / " + invoice.Status.Description);

                                                if (invoice.Status.Code == 430)
                                                {
                                                    zapisXMLdoBazy = false;
                                                }

                                            }
                                            wynik = invoice;


                                        }
                                    }
                                }
                                catch (Exception excc)
                                {
                                    // A failure here is logged only. wynik keeps whatever the loop
                                    // last assigned, or null.
                                    AppendLogError(excc.Message);
                                    AppendLogError(excc.ToString());
                                }
                            }

                        }
                        catch (Exception exsii)
                        {
                            // Catches failures of the session invoice list call. Both the message
                            // and the full exception text go to the log.
                            AppendLogError(exsii.Message);
                            AppendLogError(exsii.ToString());
                        }
                                 
                    }
                    

                    // Jeżeli status faktury prawidłowy
                    if (wynik!= null && wynik.KsefNumber != null && wynik.KsefNumber.Length > 1)
                    {

                        // GENEROWANIE KODÓW QR
                        Boolean DokOffline = false; DateTime dataWystawienia = DateTime.Now;
                        
                        // This block needs a KSeF number of more than one character. A status
                        // 100/150 invoice that already has a number therefore gets a QR code as
                        // well.
                        if (polaczenie.State != ConnectionState.Open)
                        {
                            polaczenie.Open();
                        }
                        
                        // The document id is passed as a parameter, not concatenated into the SQL
                        // text.
                        String XMlOdBazy = @"select dok_dataWystawienia,dok_OfflineKSeF from nex_wyp_dokumenty where dok_id=@IdDok";

                        SqlCommand XMlOdBazaySQL = new SqlCommand(XMlOdBazy, polaczenie);
                        XMlOdBazaySQL.Parameters.AddWithValue("@IdDok", IdDokumentu);
                        SqlDataReader XMlOdBazaySQLDATA = XMlOdBazaySQL.ExecuteReader();

                        if (XMlOdBazaySQLDATA != null)
                        {
                            while (XMlOdBazaySQLDATA.Read())
                            {
                                // The issue date from the database goes into the verification
                                // link. If no row is found, DateTime.Now and online mode are used.
                                dataWystawienia = XMlOdBazaySQLDATA.GetDateTime(0);
                                // Reading a NULL with GetDateTime or GetBoolean throws, which
                                // lands in the inner catch and skips the QR code.
                                DokOffline = XMlOdBazaySQLDATA.GetBoolean(1);
                            }
                            XMlOdBazaySQLDATA.Close();
                        }

                        // Documents flagged offline in nex_wyp_dokumenty get no verification QR
                        // code here, whatever StatusOffline was passed for the send.
                        if (!DokOffline)
                        {
                            // Only the two base URLs are set on the options. The link is built
                            // from baseQrUrl together with the NIP, the issue date and the hash.
                            var qrService = new VerificationLinkService(new KSeFClientOptions()
                            {
                                BaseUrl = baseUrl,
                                BaseQRUrl = baseQrUrl
                            
                            }
                            );
                        
                        // The link hashes the original unencrypted XML bytes, SHA-256 in Base64Url
                        // form, not the encrypted payload.
                        String skrotFaktury = ToBase64UrlSha256(invoiceBytes);

                        // The link uses the NIP in bare form and the issue date read from the
                        // database.
                        AppendLog("Rozpoczęto generowanie kodu QR dokumentu");
                                // Buduj URL
                            WygenerowanyLinkDokumentu = qrService.BuildInvoiceVerificationUrl(NipWystawcy, dataWystawienia, skrotFaktury);
                                await Task.Delay(200).ConfigureAwait(false);

                                // Arguments are passed to QrCodeService as given (20, 300, and
                                // label size 14); the label added is the KSeF number.
                                byte[] QRdokumentuBezPodpisu = QrCodeService.GenerateQrCode(WygenerowanyLinkDokumentu, 20, 300);
                                await Task.Delay(200).ConfigureAwait(false);
                                // The result is PNG bytes, as the @pngDok column name suggests,
                                // with the KSeF number as the label. These are the bytes stored in
                                // the QR table.
                                WygenerowanyQrDokumentu = QrCodeService.AddLabelToQrCode(QRdokumentuBezPodpisu, wynik.KsefNumber, 14);

                                await Task.Delay(200).ConfigureAwait(false);
                            AppendLog("Zakończono generowanie kodu QR dokumentu");
                        }
                        // ZAKONCZONO GENEROWANIE KODÓW QR





                    }

                }
                catch (Exception exd)
                {
                    // Any failure from reading the file through to QR generation ends up here. It
                    // is logged, and the code below still closes the session.
                    AppendLogError("Błąd dokumentu: "+exd.Message);
                    AppendLog(" ");
                    AppendLogError("Szczegóły: " + exd.ToString());
                }

                // The session close runs after both success and a caught invoice error, so the
                // session opened above is not left open on those paths.
                AppendLog("Zamykanie połączenia");
                // Saved before closing, so the database row records the session even if closing
                // throws.
                NrReferencyjnySesji = openSessionResponse.ReferenceNumber;

                // Zamknięcie sesji online
                await ksefClient.CloseOnlineSessionAsync(openSessionResponse.ReferenceNumber, accessToken).ConfigureAwait(false);
                // ----- Zakończenie Sesji -----

                AppendLog("Połączenie zakończone");
            }
            catch (Exception ex)
            {
                // Catches failures from the environment query up to the session close. The
                // database phase below still runs with whatever wynik holds.
                AppendLogError("Błąd: " + ex.Message);

            }

            // Logowanie do bazy danych WERSJA 1.1
            try
            {
                // Runs whether or not the send above succeeded; wynik still holds whatever the
                // last step assigned. If no invoice was found, wynik may be null here, and the
                // outer catch then only logs and writes the error file. IstniejeWpisKSeF picks the
                // branch: false inserts a new nex_wyp_dokumentyKsef row, true (the else branch)
                // updates the existing one.
                if (wynik.Status != null && !IstniejeWpisKSeF)
                {
                    // The SQL text is filled in per branch. Parameters are added by name, so the
                    // order in which they are added does not matter.
                    SqlCommand WpisKSeF = new SqlCommand(@"", polaczenie);

                    string NumerKsef = "";
                    if (pobranoUPO)
                    {
                        if (wynik.KsefNumber != null) { NumerKsef = wynik.KsefNumber; }
                        // This variant stores the UPO bytes in dokks_UPO and leaves the UPO link
                        // columns unset.
                        WpisKSeF.CommandText = @"insert into nex_wyp_dokumentyKsef(dokks_IdDok,dokks_NrKsef,dokks_NrReferencyjny,dokks_Offline,dokks_Status,dokks_Log,dokks_XML,dokks_UPO,dokks_NrReferencyjnySesji)values(@IdDok,@NrKsef,@NrReferencyjny,@Offline,@Status,@Log,@XmlByt,@UpoByt,@NrReferencyjnySesji)";
                        WpisKSeF.Parameters.AddWithValue("@IdDok", IdDokumentu);
                        WpisKSeF.Parameters.AddWithValue("@NrKsef", NumerKsef);
                        WpisKSeF.Parameters.AddWithValue("@NrReferencyjny", wynik.ReferenceNumber ?? "");
                        // bool.ToString gives "True" or "False", and that text is what
                        // dokks_Offline receives.
                        WpisKSeF.Parameters.AddWithValue("@Offline", StatusOffline.ToString());
                        WpisKSeF.Parameters.AddWithValue("@Status", wynik.Status.Code);
                        // A null log becomes an empty string, because AddWithValue with a null
                        // value does not send the parameter.
                        WpisKSeF.Parameters.AddWithValue("@Log", GetLog() ?? "");
                        WpisKSeF.Parameters.AddWithValue("@NrReferencyjnySesji", NrReferencyjnySesji);

                        // Only reached when pobranoUPO is true, which is set just after the UPO
                        // file is written, so the file exists unless something removed it in
                        // between.
                        byte[] fileBytesUPO = System.IO.File.ReadAllBytes(FolderTempKsef + "\\upo" + IdDokumentu + ".xml");
                        // The size is set to the exact byte count, so the whole UPO file is sent
                        // as varbinary with no truncation.
                        SqlParameter parUpoFile = new SqlParameter("@UpoByt", System.Data.SqlDbType.VarBinary);
                        parUpoFile.Direction = System.Data.ParameterDirection.Input;
                        parUpoFile.Size = fileBytesUPO.Length;
                        parUpoFile.Value = fileBytesUPO;

                        WpisKSeF.Parameters.Add(parUpoFile);
                    }
                    else
                    {
                        if ( wynik.KsefNumber != null ){ NumerKsef = wynik.KsefNumber; }
                        string UPOlink = ""; DateTime? UPOstopniTEMP;
                        // Default link expiry is now minus one day, so a missing expiry from the
                        // service is stored as already expired. Example: run at 2:00 pm gives
                        // yesterday 2:00 pm in "yyyy-MM-dd HH:mm:ss" form.
                        UPOstopniTEMP = DateTime.Now;  UPOstopniTEMP = UPOstopniTEMP.Value.AddDays(-1);  string UPOstopni = UPOstopniTEMP.Value.ToString("yyyy-MM-dd HH:mm:ss");
                       
                        // UpoDownloadUrl is stored as its string form. When it is absent the
                        // column gets an empty string, not NULL.
                        if (wynik.UpoDownloadUrl != null) { UPOlink = wynik.UpoDownloadUrl.ToString(); } 
                        if (wynik.UpoDownloadUrlExpirationDate!= null) { UPOstopni = wynik.UpoDownloadUrlExpirationDate.Value.ToString("yyyy-MM-dd HH:mm:ss"); }

                        WpisKSeF.CommandText = @"insert into nex_wyp_dokumentyKsef(dokks_IdDok,dokks_NrKsef,dokks_NrReferencyjny,dokks_Offline,dokks_Status,dokks_Log,dokks_XML,dokks_UPOlink,dokks_UPOlinkTermin,dokks_NrReferencyjnySesji)values(@IdDok,@NrKsef,@NrReferencyjny,@Offline,@Status,@Log,@XmlByt,@UPOlink,@UPOlinkTermin,@NrReferencyjnySesji)";
                        WpisKSeF.Parameters.AddWithValue("@IdDok", IdDokumentu);
                        WpisKSeF.Parameters.AddWithValue("@NrKsef", NumerKsef);
                        WpisKSeF.Parameters.AddWithValue("@NrReferencyjny", wynik.ReferenceNumber ?? "");
                        WpisKSeF.Parameters.AddWithValue("@Offline", StatusOffline.ToString());
                        WpisKSeF.Parameters.AddWithValue("@Status", wynik.Status.Code);
                        WpisKSeF.Parameters.AddWithValue("@Log", GetLog() ?? "");
                        WpisKSeF.Parameters.AddWithValue("@UPOlink", UPOlink);
                        WpisKSeF.Parameters.AddWithValue("@UPOlinkTermin", UPOstopni);
                        WpisKSeF.Parameters.AddWithValue("@NrReferencyjnySesji", NrReferencyjnySesji);
                    }
                        // The XML bytes are read from the same path that was sent, so the stored
                        // copy matches what KSeF received.
                        if(zapisXMLdoBazy)
                        { 
                        byte[] fileBytes = System.IO.File.ReadAllBytes(FolderTempKsef + "\\" + IdDokumentu + ".xml");
                        SqlParameter parXmlFile = new SqlParameter("@XmlByt", System.Data.SqlDbType.VarBinary);
                        parXmlFile.Direction = System.Data.ParameterDirection.Input;
                        parXmlFile.Size = fileBytes.Length;
                        parXmlFile.Value = fileBytes;

                        WpisKSeF.Parameters.Add(parXmlFile);
                        }
                        else
                        {
                            // With zapisXMLdoBazy false (status 430 or 450) no @XmlByt parameter
                            // is added, so the placeholder is replaced in the SQL text with a
                            // literal null. Adding the parameter and also replacing the text would
                            // leave it unused; doing neither would fail as an undeclared variable.
                            WpisKSeF.CommandText = WpisKSeF.CommandText.Replace("@XmlByt","null");
                        }
                        // The insert runs before the document update and before the file
                        // deletions. If it throws, the files stay on disk and the error file is
                        // written.
                        WpisKSeF.ExecuteNonQuery();

                        SqlCommand aktualizujNrKSeFdok = new SqlCommand(@"", polaczenie);
                        // This runs whenever a row was written, even with no KSeF number. In that
                        // case dok_NumerKSeF is set to an empty string, for example after status
                        // 450.
                        aktualizujNrKSeFdok.CommandText = @"update nex_wyp_dokumenty set dok_NumerKSeF=@NrKsef where dok_id=@IdDok";
                        aktualizujNrKSeFdok.Parameters.AddWithValue("@NrKsef", NumerKsef);
                        aktualizujNrKSeFdok.Parameters.AddWithValue("@IdDok", IdDokumentu);
                        aktualizujNrKSeFdok.ExecuteNonQuery();




                        // Temporary XML and UPO files are kept whenever an error message has been
                        // shown, so they stay on disk for a later retry or inspection. They are
                        // deleted only after both database writes have gone through.
                        if (System.IO.File.Exists(FolderTempKsef + "\\upo" + IdDokumentu + ".xml") && !WystapilKomunikatBledu) 
                        { 
                            // The UPO file only exists after a UPO download, so this check skips
                            // runs that did not download one.
                            System.IO.File.Delete(FolderTempKsef + "\\upo" + IdDokumentu + ".xml"); 
                        }
                        if (System.IO.File.Exists(FolderTempKsef + "\\" + IdDokumentu +".xml") && !WystapilKomunikatBledu) 
                        { 
                            System.IO.File.Delete(FolderTempKsef + "\\" + IdDokumentu + ".xml");         
                        }



                        // QR CODE DODAWANIE
                        if (WygenerowanyLinkDokumentu != "" && WygenerowanyQrDokumentu!= null)
                        {
                            SqlCommand qrDodaj = new SqlCommand(@"", polaczenie);
                            // The values are positional with no column list. The table must have
                            // exactly five columns in the order id, PNG, link and two that are
                            // left null.
                            qrDodaj.CommandText = @"insert into nex_wyp_dokumentyKsefQRcode values(@IdDok,@pngDok,@LinkDok,null,null)";
                            qrDodaj.Parameters.AddWithValue("@IdDok", IdDokumentu);
                            qrDodaj.Parameters.AddWithValue("@LinkDok", WygenerowanyLinkDokumentu);
                            SqlParameter parQRFile = new SqlParameter("@pngDok", System.Data.SqlDbType.VarBinary);
                            parQRFile.Direction = System.Data.ParameterDirection.Input;
                            parQRFile.Size = WygenerowanyQrDokumentu.Length;
                            parQRFile.Value = WygenerowanyQrDokumentu;

                            qrDodaj.Parameters.Add(parQRFile);

                            qrDodaj.ExecuteNonQuery();
                            AppendLog("Dodanow kod QR dokumentu Online");
                        }
                        // KONIEC QR CODE DODAWANIE

                        AppendLog("Dodanow wpis do bazy danych");
                        // Returning here keeps the update branch and the null-status messages
                        // below from running.
                        return;

                    }
                    else
                    {
                        // IstniejeWpisKSeF is true here, so the existing nex_wyp_dokumentyKsef row
                        // is updated with the same fields the insert would write.
                        if (wynik.Status != null)
                        {

                            SqlCommand WpisKSeF = new SqlCommand(@"", polaczenie);
                            string NumerKsef = "";

                            if (pobranoUPO)
                            {
                                if (wynik.KsefNumber != null) { NumerKsef = wynik.KsefNumber; }
                                // On update the log is appended to the stored one (isnull guards a
                                // NULL column), with a leading newline, instead of overwriting it;
                                // the insert branch writes the log as-is.
                                WpisKSeF.CommandText = @"update nex_wyp_dokumentyKsef set dokks_NrKsef=@NrKsef, dokks_NrReferencyjny=@NrReferencyjny, dokks_Offline=@Offline,dokks_Status=@Status,dokks_Log=isnull(dokks_Log,'')+@Log,dokks_XML=@XmlByt,dokks_UPO=@UpoByt,dokks_NrReferencyjnySesji=@NrReferencyjnySesji where dokks_IdDok=@IdDok";
                                WpisKSeF.Parameters.AddWithValue("@NrKsef", NumerKsef);
                                WpisKSeF.Parameters.AddWithValue("@NrReferencyjny", wynik.ReferenceNumber ?? "");
                                WpisKSeF.Parameters.AddWithValue("@Offline", StatusOffline.ToString());
                                // The update passes Status as a string while the insert passes the
                                // int; SQL Server converts it to the column type.
                                WpisKSeF.Parameters.AddWithValue("@Status", wynik.Status.Code.ToString());
                                // GetLog is concatenated with a leading newline. A null log then
                                // gives just "\n", and no null parameter is sent.
                                WpisKSeF.Parameters.AddWithValue("@Log", "\n" + GetLog());
                                WpisKSeF.Parameters.AddWithValue("@NrReferencyjnySesji", NrReferencyjnySesji);
                                WpisKSeF.Parameters.AddWithValue("@IdDok", IdDokumentu);


                                // Same UPO file as in the insert branch. pobranoUPO guarantees it
                                // was written in this run.
                                byte[] fileBytesUPO = System.IO.File.ReadAllBytes(FolderTempKsef + "\\upo" + IdDokumentu + ".xml");
                                SqlParameter parUpoFile = new SqlParameter("@UpoByt", System.Data.SqlDbType.VarBinary);
                                parUpoFile.Direction = System.Data.ParameterDirection.Input;
                                parUpoFile.Size = fileBytesUPO.Length;
                                parUpoFile.Value = fileBytesUPO;
                               
                                WpisKSeF.Parameters.Add(parUpoFile);
                            }
                            else
                            {
                                if (wynik.KsefNumber != null) { NumerKsef = wynik.KsefNumber; }
                                string UPOlink = ""; 
                                DateTime? UPOstopniTEMP;
                                UPOstopniTEMP = DateTime.Now;
                                UPOstopniTEMP = UPOstopniTEMP.Value.AddDays(-1);
                                // Same fallback as the insert branch: the expiry defaults to one
                                // day before now when the service gives none.
                                string UPOstopni = UPOstopniTEMP.Value.ToString("yyyy-MM-dd HH:mm:ss");

                                if (wynik.UpoDownloadUrl != null) { UPOlink = wynik.UpoDownloadUrl.ToString(); }
                                if (wynik.UpoDownloadUrlExpirationDate != null) { UPOstopni = wynik.UpoDownloadUrlExpirationDate.Value.ToString("yyyy-MM-dd HH:mm:ss"); }

                                WpisKSeF.CommandText = @"update nex_wyp_dokumentyKsef set dokks_NrKsef=@NrKsef, dokks_NrReferencyjny=@NrReferencyjny, dokks_Offline=@Offline,dokks_Status=@Status,dokks_Log=isnull(dokks_Log,'')+@Log,dokks_XML=@XmlByt, dokks_UPOlink=@UPOlink,dokks_UPOlinkTermin=@UPOlinkTermin,dokks_NrReferencyjnySesji=@NrReferencyjnySesji where dokks_IdDok=@IdDok";
                                WpisKSeF.Parameters.AddWithValue("@NrKsef", NumerKsef);
                                WpisKSeF.Parameters.AddWithValue("@NrReferencyjny", wynik.ReferenceNumber ?? "");
                                WpisKSeF.Parameters.AddWithValue("@Offline", StatusOffline.ToString());
                                WpisKSeF.Parameters.AddWithValue("@Status", wynik.Status.Code.ToString());
                                WpisKSeF.Parameters.AddWithValue("@Log", "\n" + GetLog());
                                WpisKSeF.Parameters.AddWithValue("@UPOlink", UPOlink);
                                WpisKSeF.Parameters.AddWithValue("@UPOlinkTermin", UPOstopni);
                                WpisKSeF.Parameters.AddWithValue("@NrReferencyjnySesji", NrReferencyjnySesji);
                                WpisKSeF.Parameters.AddWithValue("@IdDok", IdDokumentu);

                            }
                                if(zapisXMLdoBazy)
                            { 
                                byte[] fileBytes = System.IO.File.ReadAllBytes(FolderTempKsef + "\\" + IdDokumentu + ".xml");
                                SqlParameter parXmlFile = new SqlParameter("@XmlByt", System.Data.SqlDbType.VarBinary);
                                parXmlFile.Direction = System.Data.ParameterDirection.Input;
                                parXmlFile.Size = fileBytes.Length;
                                parXmlFile.Value = fileBytes;

                                WpisKSeF.Parameters.Add(parXmlFile);
                                }
                                else
                                {
                                    // Same null substitution as the insert branch, so a 430/450
                                    // update also clears any XML stored earlier for this document.
                                    WpisKSeF.CommandText = WpisKSeF.CommandText.Replace("@XmlByt", "null");
                                }
                                WpisKSeF.ExecuteNonQuery();

                                SqlCommand aktualizujNrKSeFdok = new SqlCommand(@"", polaczenie);
                                aktualizujNrKSeFdok.CommandText = @"update nex_wyp_dokumenty set dok_NumerKSeF=@NrKsef where dok_id=@IdDok";
                                aktualizujNrKSeFdok.Parameters.AddWithValue("@NrKsef", NumerKsef);
                                aktualizujNrKSeFdok.Parameters.AddWithValue("@IdDok", IdDokumentu);
                                // As in the insert branch, the document's KSeF number is
                                // overwritten even when NumerKsef is empty.
                                aktualizujNrKSeFdok.ExecuteNonQuery();


                            // Same deletion rule as after the insert: files are kept whenever an
                            // error message was shown.
                            if (System.IO.File.Exists(FolderTempKsef + "\\upo" + IdDokumentu + ".xml") && !WystapilKomunikatBledu)
                            {
                                System.IO.File.Delete(FolderTempKsef + "\\upo" + IdDokumentu + ".xml");
                            }
                            if (System.IO.File.Exists(FolderTempKsef + "\\" + IdDokumentu + ".xml") && !WystapilKomunikatBledu)
                            {
                                System.IO.File.Delete(FolderTempKsef + "\\" + IdDokumentu + ".xml");
                            }





                            // QR CODE DODAWANIE
                            if (WygenerowanyLinkDokumentu != "" && WygenerowanyQrDokumentu != null)
                            {
                                SqlCommand qrDodaj = new SqlCommand(@"", polaczenie);
                                // Each update run with a QR code inserts a new QR row. Earlier QR
                                // rows for the document are not replaced.
                                qrDodaj.CommandText = @"insert into nex_wyp_dokumentyKsefQRcode values(@IdDok,@pngDok,@LinkDok,null,null)";
                                qrDodaj.Parameters.AddWithValue("@IdDok", IdDokumentu);
                                qrDodaj.Parameters.AddWithValue("@LinkDok", WygenerowanyLinkDokumentu);
                                SqlParameter parQRFile = new SqlParameter("@pngDok", System.Data.SqlDbType.VarBinary);
                                parQRFile.Direction = System.Data.ParameterDirection.Input;
                                parQRFile.Size = WygenerowanyQrDokumentu.Length;
                                parQRFile.Value = WygenerowanyQrDokumentu;

                                qrDodaj.Parameters.Add(parQRFile);

                                qrDodaj.ExecuteNonQuery();
                                AppendLog("Dodanow kod QR dokumentu Online");
                            }

                            AppendLog("Dodanow wpis do bazy danych");
                            // Returns after a successful update, so the messages below are only
                            // for a null status.
                            return;
                        }
                    
                   
                    

                    // Reached only when wynik.Status is null.
                    if (wynik != null)
                    {
                        // Example: the certificate password is wrong, so the run stops before any
                        // send; wynik is still the initial object and, if its Status is null,
                        // these messages are logged.
                        AppendLogError("Niokreślony błąd połączenia z KSeF");
                        AppendLogError("Numer referencyjny sesji: " + NrReferencyjnySesji);

                        // A null invoice reference means the service never identified the
                        // document, which is logged as missing.
                        if (wynik.ReferenceNumber != null)
                        {
                            AppendLogError("Numer referencyjny dokumentu: " + wynik.ReferenceNumber);
                        }
                        else
                        {
                            AppendLogError("Brak numeru referencyjnego dokumentu");
                        }

                        AppendLog("Sprawdź poprawność dokumentu w systemie KSeF lub skontaktuj się z serwisem programu");
                    }
                
                
                }
            }
            catch (Exception exbazaX)
            {
                // Catches failures in the database phase, including a null wynik. The error file
                // is written to the same temporary folder as the invoice files.
                AppendLogError(exbazaX.Message);
                // The error file name has a millisecond timestamp, so repeated failures never
                // overwrite each other; the full log is kept beside the message.
                System.IO.File.WriteAllText(FolderTempKsef+"\\blad_"+DateTime.Now.ToString("yyyyMMddHHmmssfff")+".txt", GetLog()+"\n\n" + exbazaX.Message);

            }
            // Logowanie do bazy danych WERSJA 1.1 END

        }

        #endregion
    }
}
