// Stand-in for the KSeF.Client library of this project (the Ministry of Finance's KSeF client is not served by NuGet).
// Builders of the online-session requests.
using System;
using KSeF.Client.Core.Models.Sessions;
using KSeF.Client.Core.Models.Sessions.OnlineSession;
using KSeF.Client.Core.Models.Sessions.OnlineSession.SendInvoice;

namespace KSeF.Client.Api.Builders.Online
{
    /// <summary>Builds <see cref="OpenOnlineSessionRequest"/>: Create().WithFormCode(…).WithEncryption(…).Build().</summary>
    public sealed class OpenOnlineSessionRequestBuilder
    {
        private readonly OpenOnlineSessionRequest _request = new OpenOnlineSessionRequest();

        private OpenOnlineSessionRequestBuilder() { }

        public static OpenOnlineSessionRequestBuilder Create() => new OpenOnlineSessionRequestBuilder();

        public OpenOnlineSessionRequestBuilder WithFormCode(string systemCode, string schemaVersion, string value)
        {
            if (string.IsNullOrWhiteSpace(systemCode)) throw new ArgumentException("systemCode is required.", nameof(systemCode));
            if (string.IsNullOrWhiteSpace(schemaVersion)) throw new ArgumentException("schemaVersion is required.", nameof(schemaVersion));
            if (string.IsNullOrWhiteSpace(value)) throw new ArgumentException("value is required.", nameof(value));
            _request.FormCode = new FormCode { SystemCode = systemCode, SchemaVersion = schemaVersion, Value = value };
            return this;
        }

        public OpenOnlineSessionRequestBuilder WithEncryption(string encryptedSymmetricKey, string initializationVector)
        {
            if (string.IsNullOrWhiteSpace(encryptedSymmetricKey)) throw new ArgumentException("encryptedSymmetricKey is required.", nameof(encryptedSymmetricKey));
            if (string.IsNullOrWhiteSpace(initializationVector)) throw new ArgumentException("initializationVector is required.", nameof(initializationVector));
            _request.Encryption = new EncryptionInfo { EncryptedSymmetricKey = encryptedSymmetricKey, InitializationVector = initializationVector };
            return this;
        }

        public OpenOnlineSessionRequest Build()
        {
            if (_request.FormCode == null) throw new InvalidOperationException("WithFormCode was not called.");
            if (_request.Encryption == null) throw new InvalidOperationException("WithEncryption was not called.");
            return _request;
        }
    }

    /// <summary>Builds <see cref="SendInvoiceRequest"/>: hash and size of the plain and the encrypted invoice, and the encrypted content.</summary>
    public sealed class SendInvoiceOnlineSessionRequestBuilder
    {
        private readonly SendInvoiceRequest _request = new SendInvoiceRequest();

        private SendInvoiceOnlineSessionRequestBuilder() { }

        public static SendInvoiceOnlineSessionRequestBuilder Create() => new SendInvoiceOnlineSessionRequestBuilder();

        public SendInvoiceOnlineSessionRequestBuilder WithInvoiceHash(string invoiceHash, long invoiceSize)
        {
            if (string.IsNullOrWhiteSpace(invoiceHash)) throw new ArgumentException("invoiceHash is required.", nameof(invoiceHash));
            if (invoiceSize <= 0) throw new ArgumentOutOfRangeException(nameof(invoiceSize));
            _request.InvoiceHash = invoiceHash;
            _request.InvoiceSize = invoiceSize;
            return this;
        }

        public SendInvoiceOnlineSessionRequestBuilder WithEncryptedDocumentHash(string encryptedInvoiceHash, long encryptedInvoiceSize)
        {
            if (string.IsNullOrWhiteSpace(encryptedInvoiceHash)) throw new ArgumentException("encryptedInvoiceHash is required.", nameof(encryptedInvoiceHash));
            if (encryptedInvoiceSize <= 0) throw new ArgumentOutOfRangeException(nameof(encryptedInvoiceSize));
            _request.EncryptedInvoiceHash = encryptedInvoiceHash;
            _request.EncryptedInvoiceSize = encryptedInvoiceSize;
            return this;
        }

        public SendInvoiceOnlineSessionRequestBuilder WithEncryptedDocumentContent(string encryptedInvoiceContent)
        {
            if (string.IsNullOrWhiteSpace(encryptedInvoiceContent)) throw new ArgumentException("encryptedInvoiceContent is required.", nameof(encryptedInvoiceContent));
            _request.EncryptedInvoiceContent = encryptedInvoiceContent;
            return this;
        }

        public SendInvoiceRequest Build()
        {
            if (_request.InvoiceHash == null) throw new InvalidOperationException("WithInvoiceHash was not called.");
            if (_request.EncryptedInvoiceHash == null) throw new InvalidOperationException("WithEncryptedDocumentHash was not called.");
            if (_request.EncryptedInvoiceContent == null) throw new InvalidOperationException("WithEncryptedDocumentContent was not called.");
            return _request;
        }
    }
}
