// Stand-in for the KSeF.Client library of this project (the Ministry of Finance's KSeF client is not served by NuGet).
// Data types that KSeF_ValraNex reads or builds.
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace KSeF.Client.Core
{
    /// <summary>An error answer of the KSeF (stand-in) server: bad token, bad signature, unknown session and so on.</summary>
    public class KsefApiException : Exception
    {
        public KsefApiException(int statusCode, string message) : base(message) { StatusCode = statusCode; }
        /// <summary>HTTP-like status of the error (400, 401, 404 …).</summary>
        public int StatusCode { get; }
    }
}

namespace KSeF.Client.Core.Models
{
    /// <summary>Processing status of an invoice: code (100/150 processing, 200 accepted, 4xx rejected), description, extensions.</summary>
    public class StatusInfo
    {
        public int Code { get; set; }
        public string Description { get; set; }
        /// <summary>Extra data; for 440 (duplicate) "originalKsefNumber" and "originalSessionReferenceNumber".</summary>
        public IDictionary<string, object> Extensions { get; set; }
    }
}

namespace KSeF.Client.Core.Models.QRCode
{
    /// <summary>Context identifier type in a certificate verification link (KOD II).</summary>
    public enum QRCodeContextIdentifierType
    {
        Nip,
    }
}

namespace KSeF.Client.Core.Models.Authorization
{
    public class AuthenticationChallengeResponse
    {
        public string Challenge { get; set; }
        public DateTimeOffset Timestamp { get; set; }
    }

    public enum AuthenticationTokenContextIdentifierType
    {
        Nip,
    }

    public enum AuthenticationTokenSubjectIdentifierTypeEnum
    {
        CertificateSubject,
    }

    public class AuthenticationTokenContextIdentifier
    {
        public AuthenticationTokenContextIdentifierType Type { get; set; }
        public string Value { get; set; }
    }

    /// <summary>The AuthTokenRequest document that is signed (XAdES) to log in.</summary>
    public class AuthenticationTokenRequest
    {
        public string Challenge { get; set; }
        public AuthenticationTokenContextIdentifier ContextIdentifier { get; set; }
        public AuthenticationTokenSubjectIdentifierTypeEnum SubjectIdentifierType { get; set; }
    }

    public static class AuthenticationTokenRequestSerializer
    {
        /// <summary>XML namespace of the AuthTokenRequest document.</summary>
        internal static readonly XNamespace Ns = "http://ksef.mf.gov.pl/auth/token/2.0";

        /// <summary>Writes the AuthTokenRequest XML: Challenge, ContextIdentifier/Nip, SubjectIdentifierType.</summary>
        public static string SerializeToXmlString(AuthenticationTokenRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrEmpty(request.Challenge)) throw new ArgumentException("Challenge is required.", nameof(request));
            if (request.ContextIdentifier == null || string.IsNullOrEmpty(request.ContextIdentifier.Value))
                throw new ArgumentException("ContextIdentifier is required.", nameof(request));

            var doc = new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XElement(Ns + "AuthTokenRequest",
                    new XElement(Ns + "Challenge", request.Challenge),
                    new XElement(Ns + "ContextIdentifier",
                        new XElement(Ns + request.ContextIdentifier.Type.ToString(), request.ContextIdentifier.Value)),
                    new XElement(Ns + "SubjectIdentifierType",
                        request.SubjectIdentifierType == AuthenticationTokenSubjectIdentifierTypeEnum.CertificateSubject
                            ? "certificateSubject" : request.SubjectIdentifierType.ToString())));
            return doc.Declaration + "\n" + doc.Root.ToString(SaveOptions.DisableFormatting);
        }
    }

    public class TokenInfo
    {
        public string Token { get; set; }
        public DateTimeOffset ValidUntil { get; set; }
    }

    /// <summary>Answer to the signed AuthTokenRequest: the operation's reference number and the authentication token.</summary>
    public class SignatureResponse
    {
        public string ReferenceNumber { get; set; }
        public TokenInfo AuthenticationToken { get; set; }
    }

    /// <summary>Answer of the token redemption: the access token.</summary>
    public class AuthenticationOperationStatusResponse
    {
        public TokenInfo AccessToken { get; set; }
    }
}

namespace KSeF.Client.Core.Models.Sessions
{
    using KSeF.Client.Core.Models;

    /// <summary>Encryption info sent when a session is opened: RSA-OAEP-wrapped AES key and IV, both Base64.</summary>
    public class EncryptionInfo
    {
        public string EncryptedSymmetricKey { get; set; }
        public string InitializationVector { get; set; }
    }

    /// <summary>The session's AES-256 key and IV, and their form for the server.</summary>
    public class EncryptionData
    {
        public byte[] CipherKey { get; set; }
        public byte[] CipherIv { get; set; }
        public EncryptionInfo EncryptionInfo { get; set; }
    }

    /// <summary>SHA-256 (Base64) and size in bytes of a file.</summary>
    public class FileMetadata
    {
        public string HashSHA { get; set; }
        public long FileSize { get; set; }
    }

    /// <summary>An invoice of a session, as the server reports it.</summary>
    public class SessionInvoice
    {
        public string ReferenceNumber { get; set; }
        public string KsefNumber { get; set; }
        public StatusInfo Status { get; set; }
        public Uri UpoDownloadUrl { get; set; }
        public DateTimeOffset? UpoDownloadUrlExpirationDate { get; set; }
    }

    /// <summary>A page of a session's invoices.</summary>
    public class SessionInvoicesResponse
    {
        public ICollection<SessionInvoice> Invoices { get; set; } = new List<SessionInvoice>();
        /// <summary>Token of the next page, or null on the last page.</summary>
        public string ContinuationToken { get; set; }
    }
}

namespace KSeF.Client.Core.Models.Sessions.OnlineSession
{
    using KSeF.Client.Core.Models.Sessions;

    /// <summary>Form code of the documents of a session, e.g. FA (3) / 1-0E / FA.</summary>
    public class FormCode
    {
        public string SystemCode { get; set; }
        public string SchemaVersion { get; set; }
        public string Value { get; set; }
    }

    /// <summary>Request to open an online session (built by OpenOnlineSessionRequestBuilder).</summary>
    public class OpenOnlineSessionRequest
    {
        public FormCode FormCode { get; set; }
        public EncryptionInfo Encryption { get; set; }
    }

    public class OpenOnlineSessionResponse
    {
        public string ReferenceNumber { get; set; }
    }

    public class SendInvoiceResponse
    {
        public string ReferenceNumber { get; set; }
    }
}

namespace KSeF.Client.Core.Models.Sessions.OnlineSession.SendInvoice
{
    /// <summary>Request to send one encrypted invoice in an online session (built by SendInvoiceOnlineSessionRequestBuilder).</summary>
    public class SendInvoiceRequest
    {
        public string InvoiceHash { get; set; }
        public long InvoiceSize { get; set; }
        public string EncryptedInvoiceHash { get; set; }
        public long EncryptedInvoiceSize { get; set; }
        public string EncryptedInvoiceContent { get; set; }
        /// <summary>True for an invoice issued offline and sent later.</summary>
        public bool OfflineMode { get; set; }
    }
}

namespace KSeF.Client.Core.Models.Invoices
{
    /// <summary>Filters of a query of received invoices: the issue dates, inclusive.</summary>
    public sealed class InvoiceQueryFilters
    {
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
    }

    public sealed class InvoiceMetadata
    {
        public string KsefNumber { get; set; }
        public string InvoiceNumber { get; set; }
        public DateTime IssueDate { get; set; }
        public DateTimeOffset AcquisitionDate { get; set; }
        public string SellerNip { get; set; }
        public string SellerName { get; set; }
        public string BuyerNip { get; set; }
        public decimal GrossAmount { get; set; }
        /// <summary>SHA-256 of the invoice XML, Base64.</summary>
        public string InvoiceHash { get; set; }
    }

    public sealed class PagedInvoiceResponse
    {
        public List<InvoiceMetadata> Invoices { get; set; } = new List<InvoiceMetadata>();
        public bool HasMore { get; set; }
    }
}
