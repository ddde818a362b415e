// Stand-in for the KSeF.Client library of this project (the Ministry of Finance's KSeF client is not served by NuGet).
// The plain stand-in for the KSeF server, in-process, with no network traffic. Its state is a folder
// (StandInSettings.RootDirectory), one sub-folder per environment chosen by the API base URL:
//   server-key.xml / server-public-key.xml   RSA key pair for the session keys (made once)
//   challenges/<challenge>.xml                issued, not yet used challenges
//   auth/<authenticationToken>.xml            signed logins waiting to be redeemed
//   access/<accessToken>.xml                  access tokens (NIP, valid until)
//   sessions/<session ref>/session.xml        online session (NIP, AES key, form code, open/closed)
//   sessions/<session ref>/<invoice ref>.xml  invoice status; .invoice.xml the decrypted invoice; .upo.xml its UPO
//   index/ksef/<KSeF number>.txt, index/hash/<invoice SHA-256 hex>.txt   look-ups
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;
using KSeF.Client.Api.Services;
using KSeF.Client.Core;
using KSeF.Client.Core.Models;
using KSeF.Client.Core.Models.Authorization;
using KSeF.Client.Core.Models.Invoices;
using KSeF.Client.Core.Models.Sessions;
using KSeF.Client.Core.Models.Sessions.OnlineSession;
using KSeF.Client.Core.Models.Sessions.OnlineSession.SendInvoice;

namespace KSeF.Client.StandIn
{
    internal sealed class StandInServer
    {
        private static readonly TimeSpan ChallengeLifetime = TimeSpan.FromMinutes(10);
        private static readonly TimeSpan AuthTokenLifetime = TimeSpan.FromMinutes(30);
        private static readonly TimeSpan AccessTokenLifetime = TimeSpan.FromHours(1);
        private static readonly TimeSpan UpoLinkLifetime = TimeSpan.FromDays(3);

        public string Directory { get; }

        private StandInServer(string directory)
        {
            Directory = directory;
            System.IO.Directory.CreateDirectory(directory);
        }

        /// <summary>The server of the environment that <paramref name="baseUrl"/> names.</summary>
        public static StandInServer ForBaseUrl(string baseUrl) =>
            new StandInServer(Path.Combine(StandInSettings.RootDirectory, EnvironmentFolder(baseUrl)));

        /// <summary>api-test.ksef.mf.gov.pl → "test", api-demo… → "demo", api.ksef.mf.gov.pl → "prod", other hosts → their name.</summary>
        internal static string EnvironmentFolder(string baseUrl)
        {
            if (string.IsNullOrWhiteSpace(baseUrl)) throw new ArgumentException("The KSeF base URL is empty.");
            if (!Uri.TryCreate(baseUrl.Trim(), UriKind.Absolute, out Uri u)) throw new ArgumentException("Not an absolute URL: " + baseUrl);
            string host = u.Host.ToLowerInvariant();
            if (host == "api-test.ksef.mf.gov.pl") return "test";
            if (host == "api-demo.ksef.mf.gov.pl") return "demo";
            if (host == "api.ksef.mf.gov.pl") return "prod";
            string name = u.IsDefaultPort ? host : host + "_" + u.Port;
            return new string(name.Select(c => char.IsLetterOrDigit(c) || c == '.' || c == '-' ? c : '_').ToArray());
        }

        // ------------------------------------------------------------------ keys

        private string PrivateKeyFile => Path.Combine(Directory, "server-key.xml");
        private string PublicKeyFile => Path.Combine(Directory, "server-public-key.xml");

        public string GetPublicKeyXml()
        {
            EnsureKeyPair();
            return File.ReadAllText(PublicKeyFile);
        }

        private RSA LoadPrivateKey()
        {
            EnsureKeyPair();
            var rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(File.ReadAllText(PrivateKeyFile));
            return rsa;
        }

        private void EnsureKeyPair()
        {
            if (File.Exists(PrivateKeyFile) && File.Exists(PublicKeyFile)) return;
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                try
                {
                    using (var f = new FileStream(PrivateKeyFile, FileMode.CreateNew, FileAccess.Write))
                    using (var w = new StreamWriter(f)) w.Write(rsa.ToXmlString(true));
                    WriteAtomic(PublicKeyFile, rsa.ToXmlString(false));
                }
                catch (IOException) when (File.Exists(PrivateKeyFile))
                {
                    // Another process made it first; wait for its public half.
                    for (int i = 0; i < 50 && !File.Exists(PublicKeyFile); i++) System.Threading.Thread.Sleep(100);
                    if (!File.Exists(PublicKeyFile))
                    {
                        var other = new RSACryptoServiceProvider();
                        other.FromXmlString(File.ReadAllText(PrivateKeyFile));
                        WriteAtomic(PublicKeyFile, other.ToXmlString(false));
                    }
                }
            }
        }

        // ------------------------------------------------------------------ authentication

        public AuthenticationChallengeResponse NewChallenge()
        {
            DateTimeOffset now = DateTimeOffset.UtcNow;
            string challenge = NewReference("CR");
            Save(Path.Combine(Dir("challenges"), challenge + ".xml"), new XElement("Challenge",
                new XAttribute("value", challenge), new XAttribute("issued", Iso(now))));
            return new AuthenticationChallengeResponse { Challenge = challenge, Timestamp = now };
        }

        public SignatureResponse SubmitSignedAuthRequest(string signedXml, bool verifyCertificateChain, bool enforceXades)
        {
            if (string.IsNullOrWhiteSpace(signedXml)) throw Error(400, "Brak podpisanego dokumentu AuthTokenRequest.");
            X509Certificate2 cert;
            try { cert = SignatureService.Verify(signedXml, verifyCertificateChain, enforceXades); }
            catch (CryptographicException e) { throw Error(400, "Błąd weryfikacji podpisu: " + e.Message); }

            XDocument doc = XDocument.Parse(signedXml);
            XNamespace ns = AuthenticationTokenRequestSerializer.Ns;
            if (doc.Root.Name != ns + "AuthTokenRequest") throw Error(400, "Dokument nie jest AuthTokenRequest.");
            string challenge = (string)doc.Root.Element(ns + "Challenge");
            string nip = (string)doc.Root.Element(ns + "ContextIdentifier")?.Element(ns + "Nip");
            if (string.IsNullOrEmpty(challenge)) throw Error(400, "Brak wyzwania (Challenge).");
            if (string.IsNullOrEmpty(nip) || nip.Length != 10 || !nip.All(char.IsDigit)) throw Error(400, "Nieprawidłowy NIP kontekstu: " + nip);

            string challengeFile = Path.Combine(Dir("challenges"), SafeName(challenge) + ".xml");
            if (!File.Exists(challengeFile)) throw Error(400, "Nieznane lub już użyte wyzwanie (Challenge).");
            DateTimeOffset issued = DateTimeOffset.Parse((string)Load(challengeFile).Attribute("issued"), CultureInfo.InvariantCulture);
            File.Delete(challengeFile);
            if (DateTimeOffset.UtcNow - issued > ChallengeLifetime) throw Error(400, "Wyzwanie (Challenge) wygasło.");

            string reference = NewReference("AU");
            string token = NewToken();
            DateTimeOffset validUntil = DateTimeOffset.UtcNow + AuthTokenLifetime;
            Save(Path.Combine(Dir("auth"), token + ".xml"), new XElement("Authentication",
                new XAttribute("referenceNumber", reference), new XAttribute("nip", nip),
                new XAttribute("subject", cert.Subject), new XAttribute("thumbprint", cert.Thumbprint),
                new XAttribute("validUntil", Iso(validUntil))));
            return new SignatureResponse { ReferenceNumber = reference, AuthenticationToken = new TokenInfo { Token = token, ValidUntil = validUntil } };
        }

        public AuthenticationOperationStatusResponse RedeemToken(string authenticationToken)
        {
            if (string.IsNullOrWhiteSpace(authenticationToken)) throw Error(401, "Brak tokenu uwierzytelniającego.");
            string file = Path.Combine(Dir("auth"), SafeName(authenticationToken) + ".xml");
            if (!File.Exists(file)) throw Error(401, "Nieznany lub już wykorzystany token uwierzytelniający.");
            XElement auth = Load(file);
            File.Delete(file);
            if (DateTimeOffset.Parse((string)auth.Attribute("validUntil"), CultureInfo.InvariantCulture) < DateTimeOffset.UtcNow)
                throw Error(401, "Token uwierzytelniający wygasł.");

            string token = NewToken();
            DateTimeOffset validUntil = DateTimeOffset.UtcNow + AccessTokenLifetime;
            Save(Path.Combine(Dir("access"), token + ".xml"), new XElement("AccessToken",
                new XAttribute("nip", (string)auth.Attribute("nip")), new XAttribute("subject", (string)auth.Attribute("subject")),
                new XAttribute("referenceNumber", (string)auth.Attribute("referenceNumber")), new XAttribute("validUntil", Iso(validUntil))));
            return new AuthenticationOperationStatusResponse { AccessToken = new TokenInfo { Token = token, ValidUntil = validUntil } };
        }

        /// <summary>NIP of the context of a valid access token; 401 otherwise.</summary>
        private string Authorize(string accessToken)
        {
            if (string.IsNullOrWhiteSpace(accessToken)) throw Error(401, "Brak tokenu dostępowego.");
            string file = Path.Combine(Dir("access"), SafeName(accessToken) + ".xml");
            if (!File.Exists(file)) throw Error(401, "Nieprawidłowy token dostępowy.");
            XElement t = Load(file);
            if (DateTimeOffset.Parse((string)t.Attribute("validUntil"), CultureInfo.InvariantCulture) < DateTimeOffset.UtcNow)
                throw Error(401, "Token dostępowy wygasł.");
            return (string)t.Attribute("nip");
        }

        // ------------------------------------------------------------------ online session

        public OpenOnlineSessionResponse OpenSession(OpenOnlineSessionRequest request, string accessToken)
        {
            string nip = Authorize(accessToken);
            if (request?.FormCode == null || request.Encryption == null) throw Error(400, "Niekompletne żądanie otwarcia sesji.");
            byte[] key, iv;
            try
            {
                using (RSA rsa = LoadPrivateKey()) key = RsaOps.DecryptOaepSha256(rsa, Convert.FromBase64String(request.Encryption.EncryptedSymmetricKey));
                iv = Convert.FromBase64String(request.Encryption.InitializationVector);
            }
            catch (Exception e) when (e is CryptographicException || e is FormatException)
            { throw Error(400, "Nie można odszyfrować klucza symetrycznego: " + e.Message); }
            if (key.Length != 32) throw Error(400, "Klucz symetryczny musi mieć 256 bitów.");
            if (iv.Length != 16) throw Error(400, "Wektor inicjujący musi mieć 16 bajtów.");

            string reference = NewReference("SO");
            string dir = Path.Combine(Dir("sessions"), reference);
            System.IO.Directory.CreateDirectory(dir);
            Save(Path.Combine(dir, "session.xml"), new XElement("Session",
                new XAttribute("referenceNumber", reference), new XAttribute("nip", nip), new XAttribute("status", "open"),
                new XAttribute("opened", Iso(DateTimeOffset.UtcNow)),
                new XAttribute("systemCode", request.FormCode.SystemCode ?? ""), new XAttribute("schemaVersion", request.FormCode.SchemaVersion ?? ""),
                new XAttribute("formValue", request.FormCode.Value ?? ""),
                new XAttribute("key", Convert.ToBase64String(key)), new XAttribute("iv", Convert.ToBase64String(iv))));
            return new OpenOnlineSessionResponse { ReferenceNumber = reference };
        }

        public void CloseSession(string sessionReference, string accessToken)
        {
            string dir = SessionDir(sessionReference, accessToken, out XElement session);
            if ((string)session.Attribute("status") == "closed") throw Error(400, "Sesja jest już zamknięta.");
            session.SetAttributeValue("status", "closed");
            session.SetAttributeValue("closed", Iso(DateTimeOffset.UtcNow));
            Save(Path.Combine(dir, "session.xml"), session);
        }

        /// <summary>
        /// The invoice is decrypted, checked and given its final status (430, 440, 450 or 200)
        /// within this one call, so no 100 or 150 processing status is ever recorded. KSeF, by
        /// contrast, first accepts the invoice and processes it asynchronously.
        /// </summary>
        public SendInvoiceResponse SendInvoice(SendInvoiceRequest request, string sessionReference, string accessToken)
        {
            string dir = SessionDir(sessionReference, accessToken, out XElement session);
            if ((string)session.Attribute("status") != "open") throw Error(400, "Sesja jest zamknięta.");
            if (request == null || string.IsNullOrEmpty(request.EncryptedInvoiceContent)) throw Error(400, "Brak treści faktury.");

            int ordinal = System.IO.Directory.GetFiles(dir, "*.xml").Count(f => IsInvoiceRecord(f)) + 1;
            string reference = NewReference("EE");
            DateTimeOffset now = DateTimeOffset.UtcNow;
            var record = new XElement("Invoice",
                new XAttribute("referenceNumber", reference), new XAttribute("ordinalNumber", ordinal),
                new XAttribute("sessionReferenceNumber", sessionReference), new XAttribute("offlineMode", request.OfflineMode),
                new XAttribute("received", Iso(now)), new XAttribute("invoiceHash", request.InvoiceHash ?? ""),
                new XAttribute("invoiceSize", request.InvoiceSize));

            byte[] plain = null;
            try
            {
                byte[] encrypted = Convert.FromBase64String(request.EncryptedInvoiceContent);
                if (encrypted.LongLength != request.EncryptedInvoiceSize || Convert.ToBase64String(RsaOps.Sha256(encrypted)) != request.EncryptedInvoiceHash)
                    SetStatus(record, 430, "Błąd weryfikacji pliku faktury", "Skrót lub rozmiar zaszyfrowanej faktury nie zgadza się z przesłaną treścią.");
                else
                {
                    plain = CryptographyService.Aes256(encrypted, Convert.FromBase64String((string)session.Attribute("key")),
                        Convert.FromBase64String((string)session.Attribute("iv")), encrypt: false);
                    if (plain.LongLength != request.InvoiceSize || Convert.ToBase64String(RsaOps.Sha256(plain)) != request.InvoiceHash)
                    {
                        SetStatus(record, 430, "Błąd weryfikacji pliku faktury", "Skrót lub rozmiar faktury nie zgadza się z odszyfrowaną treścią.");
                        File.WriteAllBytes(Path.Combine(dir, reference + ".invoice.xml"), plain);
                        plain = null;
                    }
                }
            }
            catch (Exception e) when (e is FormatException || e is CryptographicException)
            {
                plain = null;
                SetStatus(record, 430, "Błąd weryfikacji pliku faktury", "Nie można odszyfrować faktury: " + e.Message);
            }

            if (plain != null)
            {
                File.WriteAllBytes(Path.Combine(dir, reference + ".invoice.xml"), plain);
                Accept(record, plain, session, dir, now);
            }
            Save(Path.Combine(dir, reference + ".xml"), record);
            return new SendInvoiceResponse { ReferenceNumber = reference };
        }

        private void Accept(XElement record, byte[] plain, XElement session, string dir, DateTimeOffset now)
        {
            XDocument invoice;
            try
            {
                using (var ms = new MemoryStream(plain)) invoice = XDocument.Load(ms);
            }
            catch (Exception e)
            {
                SetStatus(record, 450, "Błąd weryfikacji semantyki dokumentu", "Faktura nie jest poprawnym dokumentem XML: " + e.Message);
                return;
            }
            XElement root = invoice.Root;
            string sellerNip = Path1(root, "Podmiot1", "DaneIdentyfikacyjne", "NIP");
            string number = Path1(root, "Fa", "P_2");
            string issueDate = Path1(root, "Fa", "P_1");
            // Only a few things are checked here: the root name, KodFormularza against the
            // session, the seller NIP, P_2, and a yyyy-MM-dd P_1. KSeF, by contrast, validates the
            // whole invoice against the XSD schema of its form code.
            var problems = new List<string>();
            if (root.Name.LocalName != "Faktura") problems.Add("element główny nie jest Faktura");
            string formValue = (string)session.Attribute("formValue");
            string formCode = root.Elements().FirstOrDefault(e => e.Name.LocalName == "Naglowek")?.Elements().FirstOrDefault(e => e.Name.LocalName == "KodFormularza")?.Value;
            if (!string.IsNullOrEmpty(formValue) && formCode != null && formCode.Trim() != formValue) problems.Add("KodFormularza " + formCode + " nie zgadza się z sesją (" + formValue + ")");
            if (string.IsNullOrEmpty(sellerNip) || sellerNip.Length != 10 || !sellerNip.All(char.IsDigit)) problems.Add("brak prawidłowego NIP sprzedawcy (Podmiot1/DaneIdentyfikacyjne/NIP)");
            if (string.IsNullOrEmpty(number)) problems.Add("brak numeru faktury (Fa/P_2)");
            if (string.IsNullOrEmpty(issueDate) || !DateTime.TryParseExact(issueDate, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                problems.Add("brak prawidłowej daty wystawienia (Fa/P_1, rrrr-mm-dd)");
            if (problems.Count > 0)
            {
                SetStatus(record, 450, "Błąd weryfikacji semantyki dokumentu", string.Join("; ", problems));
                return;
            }
            record.SetAttributeValue("sellerNip", sellerNip);
            record.SetAttributeValue("invoiceNumber", number);
            record.SetAttributeValue("issueDate", issueDate);
            record.SetAttributeValue("buyerNip", Path1(root, "Podmiot2", "DaneIdentyfikacyjne", "NIP") ?? "");
            record.SetAttributeValue("sellerName", Path1(root, "Podmiot1", "DaneIdentyfikacyjne", "Nazwa") ?? "");
            record.SetAttributeValue("grossAmount", Path1(root, "Fa", "P_15") ?? "");

            string hashHex = string.Concat(RsaOps.Sha256(plain).Select(b => b.ToString("x2")));
            string hashIndex = Path.Combine(Dir(Path.Combine("index", "hash")), hashHex + ".txt");
            if (File.Exists(hashIndex))
            {
                string[] orig = File.ReadAllText(hashIndex).Split(' ');
                SetStatus(record, 440, "Duplikat faktury", "Faktura o tym skrócie została już przyjęta.",
                    new Dictionary<string, object> { ["originalKsefNumber"] = orig[0], ["originalSessionReferenceNumber"] = orig.Length > 1 ? orig[1] : "" });
                return;
            }

            string ksefNumber = NewKsefNumber(sellerNip, DateTime.Now);
            string sessionRef = (string)record.Attribute("sessionReferenceNumber");
            string invoiceRef = (string)record.Attribute("referenceNumber");
            record.SetAttributeValue("ksefNumber", ksefNumber);
            record.SetAttributeValue("acquisitionDate", Iso(now));
            SetStatus(record, 200, "Sukces", null);

            string upoFile = Path.Combine(dir, invoiceRef + ".upo.xml");
            File.WriteAllText(upoFile, BuildUpo(record, session, now), new UTF8Encoding(false));
            record.SetAttributeValue("upoFile", Path.GetFileName(upoFile));
            record.SetAttributeValue("upoValidUntil", Iso(now + UpoLinkLifetime));

            WriteAtomic(hashIndex, ksefNumber + " " + sessionRef);
            WriteAtomic(Path.Combine(Dir(Path.Combine("index", "ksef")), ksefNumber + ".txt"), sessionRef + " " + invoiceRef);
        }

        private static string BuildUpo(XElement record, XElement session, DateTimeOffset now)
        {
            XNamespace u = "http://ksef.mf.gov.pl/upo/stand-in";
            var upo = new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XElement(u + "Potwierdzenie",
                    new XComment(" UPO wystawione przez zastępczy serwer KSeF (stand-in), nie przez Ministerstwo Finansów "),
                    new XElement(u + "NazwaPodmiotuPrzyjmujacego", "Zastępczy serwer KSeF (stand-in)"),
                    new XElement(u + "NumerReferencyjnySesji", (string)record.Attribute("sessionReferenceNumber")),
                    new XElement(u + "Uwierzytelnienie", new XElement(u + "IdKontekstu", new XElement(u + "Nip", (string)session.Attribute("nip")))),
                    new XElement(u + "KodFormularza", new XAttribute("kodSystemowy", (string)session.Attribute("systemCode")),
                        new XAttribute("wersjaSchemy", (string)session.Attribute("schemaVersion")), (string)session.Attribute("formValue")),
                    new XElement(u + "Dokument",
                        new XElement(u + "NipSprzedawcy", (string)record.Attribute("sellerNip")),
                        new XElement(u + "NumerKSeFDokumentu", (string)record.Attribute("ksefNumber")),
                        new XElement(u + "NumerReferencyjnyDokumentu", (string)record.Attribute("referenceNumber")),
                        new XElement(u + "NumerFaktury", (string)record.Attribute("invoiceNumber")),
                        new XElement(u + "DataWystawieniaFaktury", (string)record.Attribute("issueDate")),
                        new XElement(u + "DataPrzeslaniaDokumentu", (string)record.Attribute("received")),
                        new XElement(u + "DataNadaniaNumeruKSeF", Iso(now)),
                        new XElement(u + "SkrotDokumentu", (string)record.Attribute("invoiceHash")),
                        new XElement(u + "TrybWysylki", (bool)record.Attribute("offlineMode") ? "Offline" : "Online"))));
            return upo.Declaration + "\n" + upo.Root.ToString();
        }

        public SessionInvoice GetInvoice(string sessionReference, string invoiceReference, string accessToken)
        {
            string dir = SessionDir(sessionReference, accessToken, out _);
            return ToSessionInvoice(LoadInvoice(dir, invoiceReference), dir);
        }

        public SessionInvoicesResponse ListInvoices(string sessionReference, string accessToken, bool failedOnly, int? pageSize, string continuationToken)
        {
            string dir = SessionDir(sessionReference, accessToken, out _);
            List<SessionInvoice> all = System.IO.Directory.GetFiles(dir, "*.xml").Where(IsInvoiceRecord).Select(Load)
                .OrderBy(r => (int)r.Attribute("ordinalNumber"))
                .Select(r => ToSessionInvoice(r, dir))
                .Where(i => !failedOnly || i.Status.Code >= 400).ToList();
            int skip = int.TryParse(continuationToken, NumberStyles.Integer, CultureInfo.InvariantCulture, out int s) && s > 0 ? s : 0;
            int take = pageSize.HasValue && pageSize.Value > 0 ? pageSize.Value : int.MaxValue;
            List<SessionInvoice> page = all.Skip(skip).Take(take).ToList();
            return new SessionInvoicesResponse
            {
                Invoices = page,
                ContinuationToken = skip + page.Count < all.Count ? (skip + page.Count).ToString(CultureInfo.InvariantCulture) : null,
            };
        }

        public string GetUpo(string sessionReference, string invoiceReference, string accessToken)
        {
            string dir = SessionDir(sessionReference, accessToken, out _);
            return ReadUpo(dir, LoadInvoice(dir, invoiceReference), checkLink: false);
        }

        public string GetUpoByKsefNumber(string sessionReference, string ksefNumber, string accessToken)
        {
            string dir = SessionDir(sessionReference, accessToken, out _);
            XElement record = System.IO.Directory.GetFiles(dir, "*.xml").Where(IsInvoiceRecord).Select(Load)
                .FirstOrDefault(r => (string)r.Attribute("ksefNumber") == ksefNumber);
            if (record == null) throw Error(404, "Nie znaleziono faktury o numerze KSeF " + ksefNumber + " w sesji " + sessionReference + ".");
            return ReadUpo(dir, record, checkLink: false);
        }

        /// <summary>UPO by its download link (a file:// URI into the state folder; no token needed, but the link expires).</summary>
        public static string GetUpoByUrl(Uri url)
        {
            if (url == null) throw new ArgumentNullException(nameof(url));
            if (!url.IsFile) throw Error(404, "Zastępczy serwer KSeF udostępnia UPO tylko jako file://: " + url);
            string path = Path.GetFullPath(url.LocalPath);
            string root = StandInSettings.RootDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!path.StartsWith(root, StringComparison.Ordinal) || !path.EndsWith(".upo.xml", StringComparison.Ordinal))
                throw Error(404, "Link UPO spoza folderu zastępczego serwera KSeF: " + url);
            string recordFile = path.Substring(0, path.Length - ".upo.xml".Length) + ".xml";
            if (!File.Exists(recordFile) || !File.Exists(path)) throw Error(404, "Nie znaleziono UPO: " + url);
            return ReadUpo(Path.GetDirectoryName(path), Load(recordFile), checkLink: true);
        }

        private static string ReadUpo(string dir, XElement record, bool checkLink)
        {
            int code = (int)record.Attribute("statusCode");
            string upoFile = (string)record.Attribute("upoFile");
            if (code != 200 || string.IsNullOrEmpty(upoFile))
                throw Error(404, "Brak UPO dla faktury " + (string)record.Attribute("referenceNumber") + " (status " + code + ").");
            if (checkLink && DateTimeOffset.Parse((string)record.Attribute("upoValidUntil"), CultureInfo.InvariantCulture) < DateTimeOffset.UtcNow)
                throw Error(403, "Link do UPO wygasł.");
            return File.ReadAllText(Path.Combine(dir, upoFile), Encoding.UTF8);
        }

        private static SessionInvoice ToSessionInvoice(XElement r, string dir)
        {
            var status = new StatusInfo
            {
                Code = (int)r.Attribute("statusCode"),
                Description = (string)r.Attribute("statusDescription"),
                Extensions = r.Element("Extensions")?.Elements("Extension")
                    .ToDictionary(e => (string)e.Attribute("key"), e => (object)(string)e.Attribute("value")),
            };
            var inv = new SessionInvoice { ReferenceNumber = (string)r.Attribute("referenceNumber"), KsefNumber = (string)r.Attribute("ksefNumber"), Status = status };
            if (r.Attribute("upoFile") != null)
            {
                inv.UpoDownloadUrl = new Uri(Path.Combine(dir, (string)r.Attribute("upoFile")));
                inv.UpoDownloadUrlExpirationDate = DateTimeOffset.Parse((string)r.Attribute("upoValidUntil"), CultureInfo.InvariantCulture);
            }
            return inv;
        }

        private static void SetStatus(XElement record, int code, string description, string details, IDictionary<string, object> extensions = null)
        {
            record.SetAttributeValue("statusCode", code);
            record.SetAttributeValue("statusDescription", description);
            record.SetAttributeValue("statusDetails", details);
            record.Element("Extensions")?.Remove();
            if (extensions != null)
                record.Add(new XElement("Extensions", extensions.Select(kv => new XElement("Extension",
                    new XAttribute("key", kv.Key), new XAttribute("value", kv.Value?.ToString() ?? "")))));
        }

        // ------------------------------------------------------------------ invoices received (purchase invoices)

        public PagedInvoiceResponse QueryReceivedInvoices(InvoiceQueryFilters filters, string accessToken)
        {
            string nip = Authorize(accessToken);
            var found = new List<InvoiceMetadata>();
            foreach (string entry in System.IO.Directory.GetFiles(Dir(Path.Combine("index", "ksef")), "*.txt"))
            {
                XElement r = FindByKsefNumber(Path.GetFileNameWithoutExtension(entry), out _);
                if (r == null || (string)r.Attribute("buyerNip") != nip) continue;
                DateTime issued = DateTime.ParseExact((string)r.Attribute("issueDate"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                if (filters != null && (issued < filters.DateFrom.Date || issued > filters.DateTo.Date)) continue;
                found.Add(new InvoiceMetadata
                {
                    KsefNumber = (string)r.Attribute("ksefNumber"), InvoiceNumber = (string)r.Attribute("invoiceNumber"), IssueDate = issued,
                    SellerNip = (string)r.Attribute("sellerNip"), SellerName = (string)r.Attribute("sellerName"), BuyerNip = nip,
                    GrossAmount = decimal.TryParse((string)r.Attribute("grossAmount"), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal gross) ? gross : 0,
                    InvoiceHash = (string)r.Attribute("invoiceHash"),
                    AcquisitionDate = DateTimeOffset.Parse((string)r.Attribute("acquisitionDate"), CultureInfo.InvariantCulture)
                });
            }
            // In this stub, all matching invoices come back in one page with HasMore false,
            // however many there are. KSeF, by contrast, returns received invoices page by page.
            return new PagedInvoiceResponse { Invoices = found.OrderBy(i => i.IssueDate).ThenBy(i => i.KsefNumber).ToList(), HasMore = false };
        }

        public string GetInvoiceXml(string ksefNumber, string accessToken)
        {
            string nip = Authorize(accessToken);
            XElement r = FindByKsefNumber(ksefNumber, out string dir);
            if (r == null) throw Error(404, "Nie znaleziono faktury " + ksefNumber + ".");
            if ((string)r.Attribute("sellerNip") != nip && (string)r.Attribute("buyerNip") != nip) throw Error(403, "Faktura " + ksefNumber + " nie dotyczy tego kontekstu.");
            return File.ReadAllText(Path.Combine(dir, (string)r.Attribute("referenceNumber") + ".invoice.xml"), Encoding.UTF8);
        }

        private XElement FindByKsefNumber(string ksefNumber, out string dir)
        {
            dir = null;
            string entry = Path.Combine(Dir(Path.Combine("index", "ksef")), SafeName(ksefNumber ?? "") + ".txt");
            if (!File.Exists(entry)) return null;
            string[] refs = File.ReadAllText(entry).Split(' ');
            dir = Path.Combine(Dir("sessions"), SafeName(refs[0]));
            string file = Path.Combine(dir, SafeName(refs[1]) + ".xml");
            return File.Exists(file) ? Load(file) : null;
        }

        private string SessionDir(string sessionReference, string accessToken, out XElement session)
        {
            string nip = Authorize(accessToken);
            if (string.IsNullOrWhiteSpace(sessionReference)) throw Error(400, "Brak numeru referencyjnego sesji.");
            string dir = Path.Combine(Dir("sessions"), SafeName(sessionReference));
            string file = Path.Combine(dir, "session.xml");
            if (!File.Exists(file)) throw Error(404, "Nie znaleziono sesji " + sessionReference + ".");
            session = Load(file);
            if ((string)session.Attribute("nip") != nip) throw Error(403, "Sesja " + sessionReference + " należy do innego kontekstu.");
            return dir;
        }

        private static XElement LoadInvoice(string dir, string invoiceReference)
        {
            if (string.IsNullOrWhiteSpace(invoiceReference)) throw Error(400, "Brak numeru referencyjnego faktury.");
            string file = Path.Combine(dir, SafeName(invoiceReference) + ".xml");
            if (!File.Exists(file)) throw Error(404, "Nie znaleziono faktury " + invoiceReference + ".");
            return Load(file);
        }

        private static bool IsInvoiceRecord(string file)
        {
            string name = Path.GetFileName(file);
            return name != "session.xml" && !name.EndsWith(".invoice.xml", StringComparison.Ordinal) && !name.EndsWith(".upo.xml", StringComparison.Ordinal);
        }

        private static string Path1(XElement root, params string[] names)
        {
            XElement e = root;
            foreach (string n in names)
            {
                e = e?.Elements().FirstOrDefault(x => x.Name.LocalName == n);
                if (e == null) return null;
            }
            return e.Value.Trim();
        }

        // ------------------------------------------------------------------ helpers

        private string Dir(string name)
        {
            string d = Path.Combine(Directory, name);
            System.IO.Directory.CreateDirectory(d);
            return d;
        }

        private static XElement Load(string file) => XElement.Load(file);

        private static void Save(string file, XElement element) => WriteAtomic(file, element.ToString());

        private static void WriteAtomic(string file, string text)
        {
            string tmp = file + "." + Guid.NewGuid().ToString("N") + ".tmp";
            File.WriteAllText(tmp, text, new UTF8Encoding(false));
            if (File.Exists(file)) File.Delete(file);
            File.Move(tmp, file);
        }

        private static string Iso(DateTimeOffset t) => t.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz", CultureInfo.InvariantCulture);

        private static string SafeName(string s) =>
            new string(s.Select(c => char.IsLetterOrDigit(c) || c == '-' || c == '_' ? c : '_').ToArray());

        private static string Hex(int bytes) => string.Concat(RsaOps.Random(bytes).Select(b => b.ToString("X2")));

        /// <summary>yyyyMMdd-XX-XXXXXXXXXX-XXXXXXXXXX-XX, like KSeF's reference numbers.</summary>
        private static string NewReference(string kind) =>
            DateTime.UtcNow.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "-" + kind + "-" + Hex(5) + "-" + Hex(5) + "-" + Hex(1);

        private static string NewToken() => Hex(32);

        /// <summary>&lt;NIP&gt;-&lt;yyyyMMdd&gt;-&lt;12 hex&gt;-&lt;2 hex&gt; (35 characters); the last part is a CRC-8 of the rest.</summary>
        internal static string NewKsefNumber(string sellerNip, DateTime date)
        {
            string body = sellerNip + "-" + date.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "-" + Hex(6);
            byte crc = 0;
            foreach (byte b in Encoding.ASCII.GetBytes(body))
            {
                crc ^= b;
                for (int i = 0; i < 8; i++) crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x07 : crc << 1);
            }
            return body + "-" + crc.ToString("X2");
        }

        private static KsefApiException Error(int status, string message) => new KsefApiException(status, message);
    }
}
