// Stand-in for the KSeF.Client library of this project (the Ministry of Finance's KSeF client is not served by NuGet).
// The client and cryptography interfaces, with the members KSeF_ValraNex calls.
using System;
using System.Threading;
using System.Threading.Tasks;
using KSeF.Client.Core.Models.Authorization;
using KSeF.Client.Core.Models.Invoices;
using KSeF.Client.Core.Models.Sessions;
using KSeF.Client.Core.Models.Sessions.OnlineSession;
using KSeF.Client.Core.Models.Sessions.OnlineSession.SendInvoice;

namespace KSeF.Client.Core.Interfaces.Clients
{
    /// <summary>KSeF API client. Errors (bad token, bad signature, unknown session …) are thrown as exceptions.</summary>
    public interface IKSeFClient
    {
        Task<AuthenticationChallengeResponse> GetAuthChallengeAsync(CancellationToken cancellationToken = default);

        Task<SignatureResponse> SubmitXadesAuthRequestAsync(string signedXml, bool verifyCertificateChain = false,
            bool enforceXadesCompliance = false, CancellationToken cancellationToken = default);

        Task<AuthenticationOperationStatusResponse> GetAccessTokenAsync(string authenticationToken, CancellationToken cancellationToken = default);

        Task<OpenOnlineSessionResponse> OpenOnlineSessionAsync(OpenOnlineSessionRequest requestPayload, string accessToken,
            string upoVersion = null, CancellationToken cancellationToken = default);

        Task<SendInvoiceResponse> SendOnlineSessionInvoiceAsync(SendInvoiceRequest requestPayload, string sessionReferenceNumber,
            string accessToken, CancellationToken cancellationToken = default);

        Task<SessionInvoice> GetSessionInvoiceAsync(string sessionReferenceNumber, string invoiceReferenceNumber,
            string accessToken, CancellationToken cancellationToken = default);

        Task<SessionInvoicesResponse> GetSessionInvoicesAsync(string sessionReferenceNumber, string accessToken,
            int? pageSize = null, string continuationToken = null, CancellationToken cancellationToken = default);

        Task<SessionInvoicesResponse> GetSessionFailedInvoicesAsync(string sessionReferenceNumber, string accessToken,
            int? pageSize = null, string continuationToken = null, CancellationToken cancellationToken = default);

        /// <summary>Invoices the token's context (NIP) received as the buyer, issued within the dates of the filters.</summary>
        Task<PagedInvoiceResponse> QueryInvoiceMetadataAsync(InvoiceQueryFilters filters, string accessToken, CancellationToken cancellationToken = default);

        /// <summary>The XML of an invoice by its KSeF number (for its seller or buyer).</summary>
        Task<string> GetInvoiceAsync(string ksefNumber, string accessToken, CancellationToken cancellationToken = default);

        Task<string> GetSessionInvoiceUpoByReferenceNumberAsync(string sessionReferenceNumber, string invoiceReferenceNumber,
            string accessToken, CancellationToken cancellationToken = default);

        Task<string> GetSessionInvoiceUpoByKsefNumberAsync(string sessionReferenceNumber, string ksefNumber,
            string accessToken, CancellationToken cancellationToken = default);

        Task<string> GetUpoAsync(Uri upoDownloadUrl, CancellationToken cancellationToken = default);

        Task CloseOnlineSessionAsync(string sessionReferenceNumber, string accessToken, CancellationToken cancellationToken = default);
    }
}

namespace KSeF.Client.Core.Interfaces.Services
{
    /// <summary>Encryption of invoices for KSeF: AES-256 session key wrapped with the server's RSA public key.</summary>
    public interface ICryptographyService
    {
        /// <summary>Loads the server's public key again.</summary>
        Task ForceRefreshAsync(CancellationToken cancellationToken = default);

        /// <summary>A new random AES-256 key and 16-byte IV; the key wrapped with RSA-OAEP (SHA-256) for the server.</summary>
        EncryptionData GetEncryptionData();

        /// <summary>AES-256-CBC with PKCS#7 padding.</summary>
        byte[] EncryptBytesWithAES256(byte[] content, byte[] key, byte[] iv);

        /// <summary>SHA-256 (Base64) and size of the bytes.</summary>
        FileMetadata GetMetaData(byte[] file);
    }
}
