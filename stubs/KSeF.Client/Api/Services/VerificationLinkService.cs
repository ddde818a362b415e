// Stand-in for the KSeF.Client library of this project (the Ministry of Finance's KSeF client is not served by NuGet).
// Verification links printed as QR codes on invoices: KOD I (invoice) and KOD II (certificate, signed).
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using KSeF.Client.Core.Models.QRCode;
using KSeF.Client.DI;

namespace KSeF.Client.Api.Services
{
    public class VerificationLinkService
    {
        private readonly string _qrBase;

        public VerificationLinkService(KSeFClientOptions options)
        {
            if (options == null) throw new ArgumentNullException(nameof(options));
            _qrBase = !string.IsNullOrWhiteSpace(options.BaseQRUrl) ? options.BaseQRUrl.TrimEnd('/') : QrBaseFromApiBase(options.BaseUrl);
        }

        /// <summary>KOD I: <c>{BaseQRUrl}/invoice/{nip}/{dd-MM-yyyy}/{SHA-256 of the invoice, Base64Url}</c>. Standard Base64 is accepted and converted.</summary>
        public string BuildInvoiceVerificationUrl(string nip, DateTime issueDate, string invoiceHash)
        {
            if (string.IsNullOrWhiteSpace(nip)) throw new ArgumentException("nip is required.", nameof(nip));
            return $"{_qrBase}/invoice/{nip}/{issueDate.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture)}/{ToBase64Url(invoiceHash)}";
        }

        /// <summary>
        /// KOD II: <c>{BaseQRUrl}/certificate/{contextType}/{contextValue}/{sellerNip}/{certificate serial}/{invoice hash}/{signature}</c>.
        /// The signature (Base64Url) is over the link without "https://" and without the signature: RSA-PSS SHA-256 or
        /// ECDSA P-256 SHA-256 (r||s) with the certificate's private key, or with <paramref name="privateKey"/> (an RSA key
        /// in .NET XML form) when given.
        /// </summary>
        public string BuildCertificateVerificationUrl(string sellerNip, QRCodeContextIdentifierType contextIdentifierType,
            string contextIdentifierValue, string invoiceHash, X509Certificate2 certificate, string privateKey = "")
        {
            if (string.IsNullOrWhiteSpace(sellerNip)) throw new ArgumentException("sellerNip is required.", nameof(sellerNip));
            if (string.IsNullOrWhiteSpace(contextIdentifierValue)) throw new ArgumentException("contextIdentifierValue is required.", nameof(contextIdentifierValue));
            if (certificate == null) throw new ArgumentNullException(nameof(certificate));

            string url = $"{_qrBase}/certificate/{contextIdentifierType}/{contextIdentifierValue}/{sellerNip}/{certificate.SerialNumber}/{ToBase64Url(invoiceHash)}";
            string toSign = url.Substring(url.IndexOf("://", StringComparison.Ordinal) is int i && i >= 0 ? i + 3 : 0);
            byte[] data = Encoding.UTF8.GetBytes(toSign);
            return url + "/" + RsaOps.Base64Url(SignLink(data, certificate, privateKey));
        }

        private static byte[] SignLink(byte[] data, X509Certificate2 certificate, string privateKey)
        {
            if (!string.IsNullOrWhiteSpace(privateKey))
            {
                if (!privateKey.TrimStart().StartsWith("<", StringComparison.Ordinal))
                    throw new NotSupportedException("privateKey must be an RSA key in .NET XML form (RSA.ToXmlString(true)).");
                using (var rsaKey = new RSACryptoServiceProvider())
                {
                    rsaKey.FromXmlString(privateKey);
                    return RsaOps.SignPssSha256(rsaKey, data);
                }
            }
            if (!certificate.HasPrivateKey) throw new InvalidOperationException("The certificate has no private key.");
            RSA rsa = certificate.GetRSAPrivateKey();
            if (rsa != null) return RsaOps.SignPssSha256(rsa, data);
            ECDsa ec;
            try { ec = certificate.GetECDsaPrivateKey(); }
            catch (Exception e) when (e is NotImplementedException || e is NotSupportedException || e is PlatformNotSupportedException)
            { throw new NotSupportedException("ECDSA keys are not supported on this runtime (Mono has no ECDsa).", e); }
            if (ec == null) throw new NotSupportedException("Only RSA and ECDSA certificates can sign the link.");
            return ec.SignData(data, HashAlgorithmName.SHA256);
        }

        private static string ToBase64Url(string hash)
        {
            if (string.IsNullOrWhiteSpace(hash)) throw new ArgumentException("invoiceHash is required.", nameof(hash));
            return hash.Trim().TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        /// <summary>https://api-test.ksef.mf.gov.pl → https://qr-test.ksef.mf.gov.pl (used when BaseQRUrl is not set).</summary>
        private static string QrBaseFromApiBase(string baseUrl)
        {
            if (string.IsNullOrWhiteSpace(baseUrl)) throw new ArgumentException("KSeFClientOptions.BaseQRUrl (or BaseUrl) is required.");
            var u = new Uri(baseUrl);
            string host = u.Host.StartsWith("api", StringComparison.OrdinalIgnoreCase) ? "qr" + u.Host.Substring(3) : u.Host;
            return new UriBuilder(u.Scheme, host, u.IsDefaultPort ? -1 : u.Port).Uri.ToString().TrimEnd('/');
        }
    }
}
