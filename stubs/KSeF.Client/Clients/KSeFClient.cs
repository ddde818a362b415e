// Stand-in for the KSeF.Client library of this project (the Ministry of Finance's KSeF client is not served by NuGet).
// The KSeF API client. Instead of HTTP calls it asks the in-process stand-in server (StandIn/StandInServer.cs),
// whose state is kept in a folder; the base URL only selects the environment.
using System;
using System.Threading;
using System.Threading.Tasks;
using KSeF.Client.Core.Interfaces.Clients;
using KSeF.Client.Core.Models.Authorization;
using KSeF.Client.Core.Models.Invoices;
using KSeF.Client.Core.Models.Sessions;
using KSeF.Client.Core.Models.Sessions.OnlineSession;
using KSeF.Client.Core.Models.Sessions.OnlineSession.SendInvoice;
using KSeF.Client.StandIn;

namespace KSeF.Client.Clients
{
    public sealed class KSeFClient : IKSeFClient
    {
        private readonly StandInServer _server;

        /// <param name="baseUrl">API base URL, e.g. https://api-test.ksef.mf.gov.pl.</param>
        public KSeFClient(string baseUrl)
        {
            _server = StandInServer.ForBaseUrl(baseUrl);
        }

        /// <summary>
        /// Cancellation is checked only once, before the action runs synchronously, so a call that
        /// has started cannot be cancelled, unlike the library, which passes the token on to its
        /// HTTP requests.
        /// </summary>
        private static Task<T> Call<T>(CancellationToken ct, Func<T> action)
        {
            if (ct.IsCancellationRequested) return Task.FromCanceled<T>(ct);
            try { return Task.FromResult(action()); }
            catch (Exception e) { return Task.FromException<T>(e); }
        }

        public Task<AuthenticationChallengeResponse> GetAuthChallengeAsync(CancellationToken cancellationToken = default) =>
            Call(cancellationToken, () => _server.NewChallenge());

        public Task<SignatureResponse> SubmitXadesAuthRequestAsync(string signedXml, bool verifyCertificateChain = false,
            bool enforceXadesCompliance = false, CancellationToken cancellationToken = default) =>
            Call(cancellationToken, () => _server.SubmitSignedAuthRequest(signedXml, verifyCertificateChain, enforceXadesCompliance));

        public Task<AuthenticationOperationStatusResponse> GetAccessTokenAsync(string authenticationToken, CancellationToken cancellationToken = default) =>
            Call(cancellationToken, () => _server.RedeemToken(authenticationToken));

        public Task<OpenOnlineSessionResponse> OpenOnlineSessionAsync(OpenOnlineSessionRequest requestPayload, string accessToken,
            string upoVersion = null, CancellationToken cancellationToken = default) =>
            Call(cancellationToken, () => _server.OpenSession(requestPayload, accessToken));

        public Task<SendInvoiceResponse> SendOnlineSessionInvoiceAsync(SendInvoiceRequest requestPayload, string sessionReferenceNumber,
            string accessToken, CancellationToken cancellationToken = default) =>
            Call(cancellationToken, () => _server.SendInvoice(requestPayload, sessionReferenceNumber, accessToken));

        public Task<SessionInvoice> GetSessionInvoiceAsync(string sessionReferenceNumber, string invoiceReferenceNumber,
            string accessToken, CancellationToken cancellationToken = default) =>
            Call(cancellationToken, () => _server.GetInvoice(sessionReferenceNumber, invoiceReferenceNumber, accessToken));

        public Task<SessionInvoicesResponse> GetSessionInvoicesAsync(string sessionReferenceNumber, string accessToken,
            int? pageSize = null, string continuationToken = null, CancellationToken cancellationToken = default) =>
            Call(cancellationToken, () => _server.ListInvoices(sessionReferenceNumber, accessToken, false, pageSize, continuationToken));

        public Task<SessionInvoicesResponse> GetSessionFailedInvoicesAsync(string sessionReferenceNumber, string accessToken,
            int? pageSize = null, string continuationToken = null, CancellationToken cancellationToken = default) =>
            Call(cancellationToken, () => _server.ListInvoices(sessionReferenceNumber, accessToken, true, pageSize, continuationToken));

        public Task<PagedInvoiceResponse> QueryInvoiceMetadataAsync(InvoiceQueryFilters filters, string accessToken, CancellationToken cancellationToken = default) =>
            Call(cancellationToken, () => _server.QueryReceivedInvoices(filters, accessToken));

        public Task<string> GetInvoiceAsync(string ksefNumber, string accessToken, CancellationToken cancellationToken = default) =>
            Call(cancellationToken, () => _server.GetInvoiceXml(ksefNumber, accessToken));

        public Task<string> GetSessionInvoiceUpoByReferenceNumberAsync(string sessionReferenceNumber, string invoiceReferenceNumber,
            string accessToken, CancellationToken cancellationToken = default) =>
            Call(cancellationToken, () => _server.GetUpo(sessionReferenceNumber, invoiceReferenceNumber, accessToken));

        public Task<string> GetSessionInvoiceUpoByKsefNumberAsync(string sessionReferenceNumber, string ksefNumber,
            string accessToken, CancellationToken cancellationToken = default) =>
            Call(cancellationToken, () => _server.GetUpoByKsefNumber(sessionReferenceNumber, ksefNumber, accessToken));

        public Task<string> GetUpoAsync(Uri upoDownloadUrl, CancellationToken cancellationToken = default) =>
            Call(cancellationToken, () => StandInServer.GetUpoByUrl(upoDownloadUrl));

        public Task CloseOnlineSessionAsync(string sessionReferenceNumber, string accessToken, CancellationToken cancellationToken = default) =>
            Call(cancellationToken, () => { _server.CloseSession(sessionReferenceNumber, accessToken); return true; });
    }
}
