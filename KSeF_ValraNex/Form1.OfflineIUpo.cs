/*
 * Prepares KSeF invoices for offline issue, fetches their official receipt (UPO), opens a stored
 * UPO, and loads a local invoice XML for item editing. All of this runs inside the main form and
 * shares its SqlConnection polaczenie, its temp folder FolderTempKsef and its log.
 * GenerujDokumentOffline hashes an XML already placed in the temp folder, builds invoice and
 * certificate verification links with QR images, and stores them in one transaction.
 * PobierzUpoZksef later signs in to KSeF with the PFX certificate and gets the UPO by stored link,
 * KSeF number or reference number, then saves it for WyswietlUpoSql to open. The four instance
 * methods catch exceptions and report them in the log or a message box instead of throwing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.XPath;
using KSeF.Client.Api.Services;
using KSeF.Client.ClientFactory;
using KSeF.Client.ClientFactory.DI;
using KSeF.Client.Core.Interfaces.Clients;
using KSeF.Client.Core.Interfaces.Services;
using KSeF.Client.Core.Models.Authorization;
using KSeF.Client.Core.Models.Permissions;
using KSeF.Client.Core.Models.Permissions.PersonPermission;
using KSeF.Client.Core.Models.QRCode;
using KSeF.Client.Core.Models.Sessions.OnlineSession.SendInvoice;
using KSeF.Client.Core.Models.TestData;
using KSeF.Client.DI;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;

namespace KSeF_ValraNex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns the SHA-256 digest of data as standard Base64, with the + and / characters and =
        /// padding, through Convert.ToBase64String. For the same bytes it gives exactly the same
        /// string as the inline hash computed beside its call in GenerujDokumentOffline.
        /// </summary>
        private static string ToBase64UrlSha256(byte[] data)
        {
            using var sha256 = SHA256.Create();
            var hash = sha256.ComputeHash(data);
            return Convert.ToBase64String(hash);
        }
        /// <summary>
        /// Turns the invoice XML already written to FolderTempKsef\IdDokumentu.xml into an offline
        /// KSeF record. It stores the XML, two QR images with their verification URLs, and the
        /// offline flag on the document, then removes the temp XML.
        /// </summary>
        private void GenerujDokumentOffline(string IdDokumentu)
        {
            try
            {
                string adres;
                string adres_portal;
                adres = "";
                adres_portal = "";
                // The shared connection may have been closed elsewhere, so it is reopened before
                // each group of database reads or writes.
                if (polaczenie.State != ConnectionState.Open) { polaczenie.Open(); }
                string wyb_KSeF = "";
                // The KSeF environment comes from settings row 2000. If several rows are returned
                // the last one wins; if none are returned the value stays empty and the check
                // below rejects it.
                SqlDataReader czytaj_2 = new SqlCommand("select us_wartosc1 from nex_wyp_ustawienia where us_id=2000", polaczenie).ExecuteReader();

                if (czytaj_2 != null)
                {
                    while (czytaj_2.Read()) { wyb_KSeF = czytaj_2.GetString(0).ToString(); }
                    czytaj_2.Close();
                }
                // Only TEST, DEMO and PRODUKCJA are accepted. Comparison is exact and
                // case-sensitive, so "test" or a value with trailing spaces ends the method here.
                if (wyb_KSeF != "TEST" && wyb_KSeF != "DEMO" && wyb_KSeF != "PRODUKCJA") { AppendLog("Nieprawidłowe środowisko KSeF."); return; }

                // Each environment has a QR portal base and an API base. A value that passes the
                // check above and is neither TEST nor DEMO must be PRODUKCJA, so the final else
                // covers production.
                if (wyb_KSeF == "TEST") { adres_portal = "https://qr-test.ksef.mf.gov.pl"; adres = "https://api-test.ksef.mf.gov.pl"; }
                else if (wyb_KSeF == "DEMO") { adres_portal = "https://qr-demo.ksef.mf.gov.pl"; adres = "https://api-demo.ksef.mf.gov.pl"; }
                else { adres_portal = "https://qr.ksef.mf.gov.pl"; adres = "https://api.ksef.mf.gov.pl"; }

                string NipWystawcy = "";
                string KodWeryfikacyjnyFaktury;
                string KodWeryfikacyjnyCertyfikatu;
                string haslo = "";
                // A password already held in HasloCertyfikatu is reused. Otherwise the user is
                // prompted, and a cancelled dialog leaves the password empty.
                if (HasloCertyfikatu != "") { haslo = HasloCertyfikatu; }
                else
                {
                    Form_Haslo f = new Form_Haslo(false);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        haslo = f.HasloWpisane;
                    }
                }

                if (polaczenie.State != ConnectionState.Open) { polaczenie.Open(); }
                NipWystawcy = "";
                SqlDataReader czytaj_1 = new SqlCommand("select kh_nip from nex_wyp__kontrahenci where kh_id=0", polaczenie).ExecuteReader();

                if (czytaj_1 != null)
                {
                    // The issuer NIP is contractor 0's NIP with "PL", dashes and spaces removed.
                    // For example, "PL 123-456-78-90" becomes "1234567890".
                    while (czytaj_1.Read()) { NipWystawcy = czytaj_1.GetString(0).Replace("PL", "").Replace("-", "").Replace(" ", ""); }
                    czytaj_1.Close();
                }

                // This path must already hold the invoice XML. If it does not, File.ReadAllBytes
                // below throws and the outer catch only logs the message.
                string plik = FolderTempKsef + @"\" + IdDokumentu + ".xml";

                // The certificate part fails only when both the path and the password are empty. A
                // path pointing to a missing file is caught by the File.Exists test that follows.
                if (string.IsNullOrEmpty(adres) || string.IsNullOrEmpty(NipWystawcy) || (string.IsNullOrEmpty(SciezkaCertyfikatu) && string.IsNullOrEmpty(haslo)))
                {
                    AppendLog("Wymagany jest URL, NIP i plik PFX");
                    return;
                }

                AppendLog("Wczytywanie certyfikatu PFX");
                X509Certificate2 cert;
                if (!string.IsNullOrEmpty(SciezkaCertyfikatu) && File.Exists(SciezkaCertyfikatu))
                {
                    // A wrong password or a damaged PFX makes this constructor throw, which ends
                    // the method through the outer catch.
                    cert = new X509Certificate2(File.ReadAllBytes(SciezkaCertyfikatu), haslo);
                }
                else
                {
                    AppendLog("Nie znaleziono pliku PFX");
                    return;
                }

                AppendLog("Cartyfikat: " + cert.Subject);

                // The current time is kept as the issue date when the document row is missing;
                // otherwise dok_dataWystawienia replaces it.
                DateTime issueDate = DateTime.Now;

                if (polaczenie.State != ConnectionState.Open) { polaczenie.Open(); }

                SqlCommand cmDataWystawienia = new SqlCommand("", polaczenie) { CommandText = "select dok_dataWystawienia from nex_wyp_dokumenty where dok_id=@IdDok" };
                cmDataWystawienia.Parameters.AddWithValue("@IdDok", IdDokumentu);
                SqlDataReader czytajDateWystawienia = cmDataWystawienia.ExecuteReader();

                if (czytajDateWystawienia != null)
                {
                    while (czytajDateWystawienia.Read()) { issueDate = czytajDateWystawienia.GetDateTime(0); }
                    czytajDateWystawienia.Close();
                }

                // The verification link service needs both base addresses chosen above: the API
                // base and the QR portal base.
                var linkreader = new KSeF.Client.Api.Services.VerificationLinkService(new KSeF.Client.DI.KSeFClientOptions
                {
                    BaseUrl = adres,
                    BaseQRUrl = adres_portal
                });
                byte[] invoiceBytes = File.ReadAllBytes(plik);
                // Both hash strings below hold the same value, the Base64 SHA-256 of the exact
                // file bytes. Any change to the XML after this point would make the QR links stop
                // matching the stored XML.
                string invoiceHashBase64 = Convert.ToBase64String(SHA256.Create().ComputeHash(invoiceBytes));
                string KSeFTokenHash = ToBase64UrlSha256(invoiceBytes);

                // The invoice verification URL is built from the issuer NIP, the issue date and
                // the file hash.
                AppendLog("Rozpoczęto generowanie kodu QR dokumentu");
                // Generowanie adresu URL strony weryfikacji faktury
                KodWeryfikacyjnyFaktury = linkreader.BuildInvoiceVerificationUrl(NipWystawcy, issueDate, KSeFTokenHash);

                // The QR image comes back as bytes, and an OFFLINE caption is drawn onto it. Its
                // Length is used later as the VarBinary size.
                var linkQrCode = QrCodeService.GenerateQrCode(KodWeryfikacyjnyFaktury, 20, 300);
                var image = QrCodeService.AddLabelToQrCode(linkQrCode, "OFFLINE", 14);

                AppendLog("Zakończono generowanie kodu QR dokumentu");

                AppendLog("Rozpoczęto generowanie kodu QR certyfikatu");
                // Wygenerowanie adresu URL strony weryfikacji certyfikatu 
                KodWeryfikacyjnyCertyfikatu = linkreader.BuildCertificateVerificationUrl(NipWystawcy, QRCodeContextIdentifierType.Nip, NipWystawcy, invoiceHashBase64, cert, "");

                // The certificate QR is built from a URL that combines the NIP as both seller and
                // NIP-type context, the invoice hash and the loaded certificate. It gets a
                // CERTYFIKAT caption.
                var linkCertQrCode = QrCodeService.GenerateQrCode(KodWeryfikacyjnyCertyfikatu, 20, 300);
                var imageCert = QrCodeService.AddLabelToQrCode(linkCertQrCode, "CERTYFIKAT", 14);

                AppendLog("Zakończono generowanie kodu QR certyfikatu");

                // All three commands are prepared before the transaction starts and are bound to
                // it one by one just before they run.
                SqlTransaction trans = null;
                SqlCommand cm1 = new SqlCommand("", polaczenie);
                // The offline row starts with status -1000. PobierzUpoZksef later allows a UPO
                // download for any status below 201, so this value passes that check.
                cm1.CommandText = "insert into nex_wyp_dokumentyKsef(dokks_IdDok,dokks_Offline,dokks_Status,dokks_Log,dokks_XML) values(@IdDok,1,'-1000',@Log,@XmlByt)";
                cm1.Parameters.AddWithValue("@IdDok", IdDokumentu);
                // GetLog is captured here, so the stored log holds only the messages written up to
                // this point.
                cm1.Parameters.AddWithValue("@Log", GetLog());
                // The XML goes in as raw bytes, with Size set to their exact length so the
                // parameter is not truncated.
                SqlParameter parmXml = new SqlParameter("@XmlByt", System.Data.SqlDbType.VarBinary)
                {
                    Direction = ParameterDirection.Input,
                    Size = invoiceBytes.Length,
                    Value = invoiceBytes
                };
                cm1.Parameters.Add(parmXml);

                SqlCommand cm2 = new SqlCommand("", polaczenie);
                // This insert has no column list, so the values must follow the table's column
                // order: document id, invoice PNG, invoice URL, certificate PNG, certificate URL.
                cm2.CommandText = "insert into nex_wyp_dokumentyKsefQRcode values(@IdDok,@pngDok,@KodFaktury,@pngCert,@KodCertyfikatu)";
                cm2.Parameters.AddWithValue("@IdDok", IdDokumentu);
                cm2.Parameters.AddWithValue("@KodFaktury", KodWeryfikacyjnyFaktury);
                cm2.Parameters.AddWithValue("@KodCertyfikatu", KodWeryfikacyjnyCertyfikatu);
                SqlParameter parmPngDok = new SqlParameter("@pngDok", System.Data.SqlDbType.VarBinary)
                {
                    Direction = ParameterDirection.Input,
                    Size = image.Length,
                    Value = image
                };
                cm2.Parameters.Add(parmPngDok);
                SqlParameter parmPngCert = new SqlParameter("@pngCert", System.Data.SqlDbType.VarBinary)
                {
                    Direction = ParameterDirection.Input,
                    Size = imageCert.Length,
                    Value = imageCert
                };
                cm2.Parameters.Add(parmPngCert);

                // Setting dok_OfflineKSeF marks the source document as issued offline.
                SqlCommand cm3 = new SqlCommand("", polaczenie)
                {
                    CommandText = "update nex_wyp_dokumenty set dok_OfflineKSeF=1 where dok_id=@IdDok"
                };
                cm3.Parameters.AddWithValue("@IdDok", IdDokumentu);

                if (polaczenie.State != ConnectionState.Open) { polaczenie.Open(); }

                // The two inserts and the flag update run as one unit, so the document is never
                // left flagged without its XML or its QR rows.
                trans = polaczenie.BeginTransaction();
                try
                {
                    cm1.Transaction = trans;
                    cm1.ExecuteNonQuery();

                    cm2.Transaction = trans;
                    cm2.ExecuteNonQuery();

                    cm3.Transaction = trans;
                    cm3.ExecuteNonQuery();

                    trans.Commit();

                    // The temp XML is deleted only after the commit. After a rollback the file
                    // stays, so the method can be run again for the same document.
                    if (File.Exists(FolderTempKsef + @"\" + IdDokumentu + ".xml"))
                    {
                        File.Delete(FolderTempKsef + @"\" + IdDokumentu + ".xml");
                    }
                }
                catch (Exception ex)
                {
                    // A failed write undoes all three statements. The message goes to the log, not
                    // to the caller.
                    trans.Rollback();
                    AppendLog(ex.Message);
                }
            }
            catch (Exception ex)
            {
                AppendLog(ex.Message);
            }
        }
        /// <summary>
        /// Gets the UPO for one document and stores it in nex_wyp_dokumentyKsef. It first signs in
        /// to KSeF with the PFX certificate, then tries, in order: the stored UPO link, the KSeF
        /// number, and finally the reference number with a session status lookup.
        /// </summary>
        private async Task PobierzUpoZksef(string IdDokumentu)
        {
            try
            {

                // The expiry time defaults to yesterday, so without a row any link would count as
                // expired. A row replaces it.
                DateTime termin = DateTime.Now.AddDays(-1);
                string linkUPO = "";
                string numerKsefUPO = "";
                string numerReferencyjnyUPO = "";
                string numerReferencyjnySesjiUPO = "";
                string statusUPO = "";
                if (polaczenie.State != ConnectionState.Open) { polaczenie.Open(); }
                // The isnull defaults keep GetString and GetDateTime away from DBNull. A missing
                // expiry becomes 1900-01-01, a missing status becomes '0', and a missing row
                // leaves every string empty.
                SqlCommand cmUpo = new SqlCommand("", polaczenie) { CommandText = "select isnull(dokks_UPOlink,'') dokks_UPOlink,isnull(dokks_UPOlinkTermin,'1900-01-01 00:00:00.000') dokks_UPOlinkTermin,isnull(dokks_NrKsef,'') dokks_NrKsef,isnull(dokks_NrReferencyjny,'') dokks_NrReferencyjny,isnull(dokks_NrReferencyjnySesji,'') dokks_NrReferencyjnySesji,isnull(dokks_Status,'0') dokks_Status from nex_wyp_dokumentyKsef where dokks_IdDok=@IdDok" };
                cmUpo.Parameters.AddWithValue("@IdDok", IdDokumentu);
                SqlDataReader czytaj = cmUpo.ExecuteReader();
                if (czytaj != null)
                {
                    while (czytaj.Read())
                    {
                        linkUPO = czytaj.GetString(0); termin = czytaj.GetDateTime(1);
                        numerKsefUPO = czytaj.GetString(2);
                        numerReferencyjnyUPO = czytaj.GetString(3);
                        numerReferencyjnySesjiUPO = czytaj.GetString(4);
                        statusUPO = czytaj.GetString(5);
                    }
                    czytaj.Close();
                }

                string adres;
                adres = "";
                if (polaczenie.State != ConnectionState.Open) { polaczenie.Open(); }
                string wyb_KSeF = "";
                SqlDataReader czytaj_2 = new SqlCommand("select us_wartosc1 from nex_wyp_ustawienia where us_id=2000", polaczenie).ExecuteReader();

                if (czytaj_2 != null)
                {
                    while (czytaj_2.Read()) { wyb_KSeF = czytaj_2.GetString(0).ToString(); }
                    czytaj_2.Close();
                }
                // The same environment check as in GenerujDokumentOffline. Here the choice also
                // sets the client factory's environment value, not just the API base.
                if (wyb_KSeF != "TEST" && wyb_KSeF != "DEMO" && wyb_KSeF != "PRODUKCJA") { AppendLog("Nieprawidłowe środowisko KSeF."); return; }
                // Demo is only a starting value; each branch below overwrites it.
                KSeF.Client.ClientFactory.Environment enumkonfigratora = KSeF.Client.ClientFactory.Environment.Demo;
                if (wyb_KSeF == "TEST") {
                    adres = "https://api-test.ksef.mf.gov.pl"; enumkonfigratora = KSeF.Client.ClientFactory.Environment.Test;
                }
                else if (wyb_KSeF == "DEMO") {
                    adres = "https://api-demo.ksef.mf.gov.pl"; enumkonfigratora = KSeF.Client.ClientFactory.Environment.Demo;
                }
                else {
                    adres = "https://api.ksef.mf.gov.pl"; enumkonfigratora = KSeF.Client.ClientFactory.Environment.Production;
                }

                string NipWystawcy = "";

                string pfxPassword = "";
                // The stored password is reused. Otherwise the dialog is shown, and this happens
                // before the first await.
                if (HasloCertyfikatu != "") { pfxPassword = HasloCertyfikatu; }
                else
                {
                    Form_Haslo f = new Form_Haslo(false);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        pfxPassword = f.HasloWpisane;
                    }
                }

                if (polaczenie.State != ConnectionState.Open) { polaczenie.Open(); }
                NipWystawcy = "";
                SqlDataReader czytaj_1 = new SqlCommand("select kh_nip from nex_wyp__kontrahenci where kh_id=0", polaczenie).ExecuteReader();

                if (czytaj_1 != null)
                {
                    // The NIP is normalised exactly as in GenerujDokumentOffline, for example "PL
                    // 123-456-78-90" becomes "1234567890".
                    while (czytaj_1.Read()) { NipWystawcy = czytaj_1.GetString(0).Replace("PL", "").Replace("-", "").Replace(" ", ""); }
                    czytaj_1.Close();
                }

                if (string.IsNullOrEmpty(adres) || string.IsNullOrEmpty(NipWystawcy) || (string.IsNullOrEmpty(SciezkaCertyfikatu) && string.IsNullOrEmpty(pfxPassword)))
                {
                    AppendLogError("Wymagany jest URL, NIP i plik PFX");
                    return;
                }

                AppendLog("Rejestracja klienta KSeF");
                // A new service container is built on every call, with the retry policy turned
                // off. Its client and cryptography service are tied to the chosen environment.
                var serviceCollection = new ServiceCollection();
                serviceCollection.RegisterKSeFClientFactory(useRetryPolicy: false);
                serviceCollection.AddCryptographyClient(CryptographyServiceWarmupMode.NonBlocking);
                var serviceProvider = serviceCollection.BuildServiceProvider();
                var ksefClientFactory = serviceProvider.GetRequiredService<IKSeFClientFactory>();
                IKSeFClient ksefClient = ksefClientFactory.KSeFClient(enumkonfigratora);

                var cryptographyService = serviceProvider.GetRequiredService<IKSeFFactoryCryptographyServices>().CryprographyService(enumkonfigratora);
                // The cryptography service is awaited before any KSeF call, so its setup has
                // finished by then.
                await cryptographyService.ConfigureAwait(false);

                AppendLog("Wczytywanie certyfikatu PFX");
                X509Certificate2 cert;
                if (!string.IsNullOrEmpty(SciezkaCertyfikatu) && File.Exists(SciezkaCertyfikatu))
                {
                    cert = new X509Certificate2(File.ReadAllBytes(SciezkaCertyfikatu), pfxPassword);
                }
                else
                {
                    AppendLogError("Nie znaleziono pliku PFX");
                    return;
                }

                AppendLog("Cartyfikat: " + cert.Subject);

                var authClient = ksefClient;

                AppendLog("Wysłano żądanie autoryzacji.");
                // The challenge returned here must be placed in the token request that is signed
                // below.
                AuthenticationChallengeResponse challenge = await authClient.GetAuthChallengeAsync().ConfigureAwait(false); 
                AppendLog($"Autoryzacja uzyskana (timestamp {challenge.Timestamp:u})");

                AppendLog("Przygotowywanie tokenu uwierzytelniającego (AuthTokenRequest)");
                var authContextBuilder = new AuthenticationTokenRequest
                {
                    Challenge = challenge.Challenge
                };

                // The authentication context is the issuer's NIP, and the subject is identified by
                // the certificate subject.
                authContextBuilder.ContextIdentifier =
                    new AuthenticationTokenContextIdentifier
                    {
                        Type = AuthenticationTokenContextIdentifierType.Nip,
                        Value = NipWystawcy
                    };
                authContextBuilder.SubjectIdentifierType = AuthenticationTokenSubjectIdentifierTypeEnum.CertificateSubject;

                AppendLog("Generowanie XML na podstawie tokenu uwierzytelniającego (AuthTokenRequest)");
                string authTokenRequest = AuthenticationTokenRequestSerializer.SerializeToXmlString(authContextBuilder);

                AppendLog("Podpisywanie XML przy użyciu dostarczonego certyfikatu (SignatureService)");
                // The serialised request is signed as XAdES with the loaded certificate, then
                // submitted. The response carries the authentication token used for polling.
                string signedXml = KSeF.Client.Api.Services.SignatureService.Sign(authTokenRequest, cert);

                AppendLog("Wysyłanie podpisanego żądania autoryzacji do KSeF");
                KSeF.Client.Core.Models.Authorization.SignatureResponse signatureResponse = await authClient.SubmitXadesAuthRequestAsync(signedXml, false, false).ConfigureAwait(false);

                AppendLog("Żądanie autoryzacji wysłane. ReferenceNumber: " + signatureResponse.ReferenceNumber);

                AuthenticationOperationStatusResponse authResult = null;
                // Polling runs up to 20 attempts, 1000 ms apart, so the wait is roughly 20 seconds
                // at most. An exception on one attempt is logged and the loop keeps going, and a
                // token ends it at once without a further delay.
                int proby = 20;
                int czekaj = 1000;
                for (int i = 0; i < proby; i++)
                {
                    try
                    {
                        authResult = await authClient.GetAccessTokenAsync(signatureResponse.AuthenticationToken.Token).ConfigureAwait(false);
                        if (authResult?.AccessToken?.Token != null)
                        {
                            AppendLog("Uzyskano token dostępu");
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        AppendLog($"Oczekiwanie na próbę autoryzacji nr {i + 1}: {ex.Message}");
                    }
                    await Task.Delay(czekaj).ConfigureAwait(false);
                }

                // If no attempt produced an access token, the method stops here without touching
                // the database.
                if (authResult?.AccessToken?.Token == null)
                {
                    AppendLogError("Nie udało się uzyskać tokena dostępu");
                    return;
                }

                string accessToken = authResult.AccessToken.Token;

                try
                {
                    // Pobranie UPO przez link z odpowiedzi z wysyłki faktur
                    bool pobranoUPO = false;
                    // Order of preference: stored link, then KSeF number, then reference number. A
                    // non-empty link means the other two are never tried, even when the link has
                    // expired.
                    if (linkUPO != null && linkUPO.Length > 0)
                    {
                        // The link is used only while the current time is before its expiry. With
                        // the 1900-01-01 default a link always counts as expired and the user is
                        // told to fetch the UPO elsewhere.
                        if (DateTime.Compare(DateTime.Now, termin) < 0)
                        {
                            System.Uri linkupo = new Uri(linkUPO);
                            var pozyskaj_upo = await ksefClient.GetUpoAsync(linkupo).ConfigureAwait(false);
                            if (pozyskaj_upo != null && pozyskaj_upo != "")
                            {
                                // The UPO text goes to a temp file first, because the storing step
                                // below reads it back from that path as bytes.
                                File.WriteAllText(FolderTempKsef + @"\upo" + IdDokumentu + ".xml", pozyskaj_upo);
                                pobranoUPO = true;
                                AppendLog("Pobrano UPO.");
                            }
                        }
                        else
                        {
                            AppendLog("Przekroczono termin ważnościu UPO. Popbierz UPO przez aplikację podatnika");
                        }
                    }
                    else
                    {
                        // Pobieranie UPO po numerze KSeF faktury
                        if (numerKsefUPO != null && numerKsefUPO.Length > 0)
                        {
                            try
                            {
                                // The lookup by KSeF number also needs the session reference
                                // number read from the same row.
                                var pozyskaj_upo = await ksefClient.GetSessionInvoiceUpoByKsefNumberAsync(numerReferencyjnySesjiUPO, numerKsefUPO, accessToken).ConfigureAwait(false);
                                if (pozyskaj_upo != null && pozyskaj_upo != "")
                                {
                                    File.WriteAllText(FolderTempKsef + @"\upo" + IdDokumentu + ".xml", pozyskaj_upo);
                                    pobranoUPO = true;
                                    AppendLog("Pobrano UPO.");
                                }
                            }
                            catch (Exception ex)
                            {
                                AppendLogError(ex.Message);
                                AppendLogError(ex.ToString());
                            }
                        }
                        else
                        {
                            // Pobieranie UPO gdy nie ma numeru KSeF
                            if (numerReferencyjnyUPO != null && numerReferencyjnyUPO.Length > 0)
                            {
                                try
                                {
                                    // Asks KSeF for the invoice's state within its session. This
                                    // can show whether a KSeF number has been assigned since the
                                    // row was last saved.
                                    var pozyskaj_upo = await ksefClient.GetSessionInvoiceAsync(numerReferencyjnySesjiUPO, numerReferencyjnyUPO, accessToken).ConfigureAwait(false);
                                    if (pozyskaj_upo != null) 
                                    {
                                        // An assigned KSeF number is written to the KSeF row
                                        // together with its status code as text, and to the source
                                        // document. The local statusUPO is not changed on this
                                        // path.
                                        if(pozyskaj_upo.KsefNumber!=null && pozyskaj_upo.KsefNumber.Length>0)
                                        {
                                            if (polaczenie.State != ConnectionState.Open) { polaczenie.Open(); }
                                            try
                                            {
                                                SqlCommand cm1 = new SqlCommand("", polaczenie);
                                                cm1.CommandText = "update nex_wyp_dokumentyKsef set dokks_NrKsef=@NrKsef,dokks_Status=@Status where dokks_IdDok=@IdDok";
                                                cm1.Parameters.AddWithValue("@NrKsef", pozyskaj_upo.KsefNumber);
                                                cm1.Parameters.AddWithValue("@Status", pozyskaj_upo.Status.Code.ToString());
                                                cm1.Parameters.AddWithValue("@IdDok", IdDokumentu);
                                                cm1.ExecuteNonQuery();
                                                
                                                SqlCommand cm2 = new SqlCommand("", polaczenie);
                                                cm2.CommandText = "update nex_wyp_dokumenty set dok_NumerKSeF=@NrKsef where dok_id=@IdDok";
                                                cm2.Parameters.AddWithValue("@NrKsef", pozyskaj_upo.KsefNumber);
                                                cm2.Parameters.AddWithValue("@IdDok", IdDokumentu);
                                                cm2.ExecuteNonQuery();

                                                AppendLog("Dodano numer KSeF w bazie danych");
                                            }
                                            catch (Exception ex81)
                                            {
                                                AppendLog(ex81.Message);
                                                AppendLog(ex81.ToString());
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // With no KSeF number, the session's failed invoices
                                                // are fetched and the entry with the same reference
                                                // number is looked for.
                                                var pozyskaj_error = await ksefClient.GetSessionFailedInvoicesAsync(numerReferencyjnySesjiUPO, accessToken, 10, "").ConfigureAwait(false);
                                                if (pozyskaj_error.Invoices != null && pozyskaj_error.Invoices.Count() > 0)
                                                {
                                                    foreach (var r in pozyskaj_error.Invoices)
                                                    {
                                                        if (r.ReferenceNumber == numerReferencyjnyUPO)
                                                        {
                                                            // Code 440 is logged as a duplicate, using the
                                                            // original KSeF number and session from the status
                                                            // Extensions. Code 450 is logged as a content error,
                                                            // and other codes with their description.
                                                            if (r.Status.Code == 440) { AppendLogError("Duplikat faktury KSeF: " + r.Status.Extensions["originalKsefNumber"].ToString()+" z sesji: "+r.Status.Extensions["originalSessionReferenceNumber"].ToString()); }
                                                            else if (r.Status.Code == 450) { AppendLogError("Błąd merytoryczny danych w pliku XML, sprawdź wszystkie dane w dokumencie"); }
                                                            else { AppendLogError("Błąd dokumentu, kod statusu:" + r.Status.Code+" / "+r.Status.Description); }

                                                            SqlCommand cm3 = new SqlCommand("", polaczenie);
                                                            cm3.CommandText = "update nex_wyp_dokumentyKsef set dokks_Status=@Status where dokks_IdDok=@IdDok";
                                                            cm3.Parameters.AddWithValue("@Status", r.Status.Code.ToString());
                                                            cm3.Parameters.AddWithValue("@IdDok", IdDokumentu);

                                                            cm3.ExecuteNonQuery();
                                                            // The local status is updated to the failure code so
                                                            // the check below sees it. For example, 440 is not
                                                            // below 201, so no UPO is requested.
                                                            statusUPO = r.Status.Code.ToString();
                                                        }
                                                    }
                                                }
                                            }
                                            catch(Exception er2)
                                            {
                                                AppendLog(er2.Message);
                                            }
                                        }
                                    }
                                    // statusUPO holds either the stored value or a failure code
                                    // set just above. The stored default '0' and the offline value
                                    // -1000 both pass, while 440 or 450 are refused.
                                    if (Convert.ToInt32(statusUPO) < 201)
                                    {
                                        string upo = await ksefClient.GetSessionInvoiceUpoByReferenceNumberAsync(numerReferencyjnySesjiUPO, numerReferencyjnyUPO, accessToken).ConfigureAwait(false);
                                        if (upo != null && upo != "")
                                        {
                                            File.WriteAllText(FolderTempKsef + @"\upo" + IdDokumentu + ".xml", upo);
                                            pobranoUPO = true;
                                            AppendLog("Pobrano UPO.");
                                        }
                                    }
                                    else { AppendLogError("Niepoprawny status dokumentu. Pobranie UPO niemożliwe"); }
                                }
                                catch (Exception ex13)
                                {
                                    AppendLogError(ex13.Message);
                                }
                            }
                        }
                    }
                    // The UPO is stored only when one of the three paths wrote the temp file.
                    if (pobranoUPO)
                    {
                        if (polaczenie.State != ConnectionState.Open) { polaczenie.Open(); }
                        // The log is appended, not replaced. The link and its expiry are cleared,
                        // so the next call skips the link path and uses the KSeF or reference
                        // number.
                        SqlCommand cm1 = new SqlCommand("", polaczenie) { CommandText = "update nex_wyp_dokumentyKsef set dokks_Log=isnull(dokks_Log,'')+@Log,dokks_UPO=@UpoByt,dokks_UPOlink=null,dokks_UPOlinkTermin=null where dokks_IdDok=@IdDok" };
                        // A newline separates this run's log from what is already stored.
                        cm1.Parameters.AddWithValue("@Log", "\n" + GetLog());
                        cm1.Parameters.AddWithValue("@IdDok", IdDokumentu);
                        byte[] UpoByt;
                        UpoByt = File.ReadAllBytes(FolderTempKsef + @"\upo" + IdDokumentu + ".xml");
                        SqlParameter parmXml = new SqlParameter("@UpoByt", System.Data.SqlDbType.VarBinary)
                        {
                            Direction = ParameterDirection.Input,
                            Size = UpoByt.Length,
                            Value = UpoByt
                        };
                        cm1.Parameters.Add(parmXml);
                        cm1.ExecuteNonQuery();
                        // The temp UPO file is removed after the update. WyswietlUpoSql can
                        // recreate it from the database when needed.
                        if (File.Exists(FolderTempKsef + @"\upo" + IdDokumentu + ".xml"))
                        {
                            File.Delete(FolderTempKsef + @"\upo" + IdDokumentu + ".xml");
                        }

                        AppendLog("Dodanow wpis do bazy danych");
                    }
                }
                catch (Exception exUPO)
                {
                    AppendLogError("Błąd dokumentu: " + exUPO.Message);
                }
            }
            catch (Exception ex)
            {
                AppendLog("Błąd: " + ex.Message);
            }
        }
        /// <summary>
        /// Opens a document's UPO with the program associated with its file type. It prefers a file
        /// already in the temp folder and otherwise writes one out from dokks_UPO.
        /// </summary>
        private void WyswietlUpoSql(string IdDokumentu)
        {
            try
            {
                // An existing temp file is opened as is, without comparing it to the copy in the
                // database.
                if (File.Exists(FolderTempKsef + @"\upo" + IdDokumentu + ".xml"))
                {
                    string plik_pdf = FolderTempKsef + @"\upo" + IdDokumentu + ".xml";
                    Process p = new Process();
                    // UseShellExecute makes Windows pick the program registered for .xml instead
                    // of running the file.
                    p.StartInfo = new ProcessStartInfo() { UseShellExecute = true, FileName = plik_pdf, WorkingDirectory = FolderTempKsef };
                    p.Start();
                }
                else
                {
                    if (polaczenie.State != ConnectionState.Open) { polaczenie.Open(); }
                    byte[] zapiszPlik = null;
                    SqlCommand cmUpo = new SqlCommand("", polaczenie) { CommandText = "select dokks_UPO from nex_wyp_dokumentyKsef where dokks_IdDok=@IdDok" };
                    cmUpo.Parameters.AddWithValue("@IdDok", IdDokumentu);
                    SqlDataReader czytaj = cmUpo.ExecuteReader();
                    if (czytaj != null)
                    {
                        // A NULL dokks_UPO, like a missing row, leaves zapiszPlik null and leads
                        // to the message box.
                        while (czytaj.Read()) { if (!czytaj.IsDBNull(0)) { zapiszPlik = (byte[])czytaj[0]; } }
                        czytaj.Close();
                    }
                    if (zapiszPlik != null)
                    {
                        // The blob is written to the same temp path the first branch checks, so
                        // later calls open this file directly.
                        File.WriteAllBytes(FolderTempKsef + @"\upo" + IdDokumentu + ".xml", zapiszPlik);
                        Thread.Sleep(500);
                        string plik_pdf = FolderTempKsef + @"\upo" + IdDokumentu + ".xml";
                        Process p = new Process();
                        p.StartInfo = new ProcessStartInfo() { UseShellExecute = true, FileName = plik_pdf, WorkingDirectory = FolderTempKsef };
                        p.Start();
                    }
                    else
                    {
                        MessageBox.Show("Brak pliku UPO w bazie danych");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Loads an invoice XML given on the command line and lets the user review its items. If
        /// confirmed, it writes temp files named after ArgumentyProgramu[1]. It reads
        /// ArgumentyProgramu[2] and [1], so the argument array must have at least three entries.
        /// </summary>
        private void WczytajLokalnie()
        {
            try
            {
                String plik_xml = File.ReadAllText(ArgumentyProgramu[2]);
                string plik_identifier = Path.GetFileNameWithoutExtension(ArgumentyProgramu[2]);
                // The file name is kept as an identifier only when it is exactly 35 characters and
                // contains a dash. For example, "faktura" (7 characters) gives an empty
                // identifier.
                if (plik_identifier.Length != 35 || !plik_identifier.Contains('-'))
                {
                    plik_identifier = "";
                }
                // nr ksef
                int rodzaj_faktury = 1;
                // A correction is detected by this exact tag text, so the same element written
                // with spaces or other formatting stays type 1.
                if (plik_xml.ToString().Contains("<RodzajFaktury>KOR</RodzajFaktury>")) { rodzaj_faktury = 2; }

                // The dialog gets the XML, this form and the invoice type, and returns the items
                // and values written out below.
                Form_PozycjeDokumentu f = new Form_PozycjeDokumentu(plik_xml, this, rodzaj_faktury);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // The items file is written only when the dialog returned at least one line.
                    if (f.ListaPozycjizDokumentu != null && f.ListaPozycjizDokumentu.Length>0)
                    {
                        File.WriteAllLines(FolderTempKsef + @"\" + ArgumentyProgramu[1] + "_pozycje.txt", f.ListaPozycjizDokumentu);
                    }
                    // The XML is copied unchanged under the name from ArgumentyProgramu[1].
                    File.WriteAllText(FolderTempKsef + @"\" + ArgumentyProgramu[1] + ".xml", plik_xml.ToString());
                    if (rodzaj_faktury == 1)
                    {
                        // For a normal invoice the .txt holds two lines: the identifier and the
                        // PozycjeLiczoneOdNetto value.
                        string[] dane_tmp = { plik_identifier, f.PozycjeLiczoneOdNetto.ToString() };
                        File.WriteAllLines(FolderTempKsef + @"\" + ArgumentyProgramu[1] + ".txt", dane_tmp);
                    }
                    else if (rodzaj_faktury == 2)
                    {
                        // For a correction two more lines follow: the SQL document id and number
                        // that the dialog returned.
                        string[] dane_tmp = { plik_identifier, f.PozycjeLiczoneOdNetto.ToString(), f.IdDokumentuSQL.ToString(), f.NumerDokumentuSQL.ToString() };
                        File.WriteAllLines(FolderTempKsef + @"\" + ArgumentyProgramu[1] + ".txt", dane_tmp);
                    }

                    AppendLog("Zapisano plik tymczasowy FZ");
                }
            }
            catch (Exception ex)
            {
                AppendLogError(ex.Message);
            }
        }
    }
}
