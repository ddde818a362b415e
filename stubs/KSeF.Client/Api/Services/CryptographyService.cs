// Stand-in for the KSeF.Client library of this project (the Ministry of Finance's KSeF client is not served by NuGet).
// Invoice encryption: a random AES-256 key and IV per session, the key wrapped with RSA-OAEP(SHA-256) using the
// public key of the (stand-in) KSeF server; AES-256-CBC/PKCS7 of the invoice; SHA-256 metadata.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using KSeF.Client.Core.Interfaces.Services;
using KSeF.Client.Core.Models.Sessions;
using KSeF.Client.StandIn;

namespace KSeF.Client.Api.Services
{
    /// <summary>When the service loads the server's public key.</summary>
    public enum CryptographyServiceWarmupMode
    {
        /// <summary>Load on first use.</summary>
        Disabled,
        /// <summary>Start loading in the background when the service is made.</summary>
        NonBlocking,
        /// <summary>Load before the service is handed out.</summary>
        Blocking,
    }

    /// <summary><see cref="ICryptographyService"/> for one KSeF environment (its server's public key).</summary>
    public sealed class CryptographyService : ICryptographyService
    {
        private readonly StandInServer _server;
        private readonly object _gate = new object();
        private Task<string> _publicKey;

        internal CryptographyService(StandInServer server, CryptographyServiceWarmupMode warmupMode)
        {
            _server = server ?? throw new ArgumentNullException(nameof(server));
            if (warmupMode == CryptographyServiceWarmupMode.Blocking) _publicKey = Task.FromResult(_server.GetPublicKeyXml());
            else if (warmupMode == CryptographyServiceWarmupMode.NonBlocking) _publicKey = Task.Run(() => _server.GetPublicKeyXml());
        }

        public Task ForceRefreshAsync(CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            Task<string> load = Task.Run(() => _server.GetPublicKeyXml(), cancellationToken);
            lock (_gate) _publicKey = load;
            return load;
        }

        private string PublicKeyXml()
        {
            Task<string> load;
            lock (_gate) load = _publicKey ?? (_publicKey = Task.Run(() => _server.GetPublicKeyXml()));
            return load.GetAwaiter().GetResult();
        }

        public EncryptionData GetEncryptionData()
        {
            byte[] key = RsaOps.Random(32);
            byte[] iv = RsaOps.Random(16);
            byte[] wrapped;
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(PublicKeyXml());
                wrapped = RsaOps.EncryptOaepSha256(rsa, key);
            }
            return new EncryptionData
            {
                CipherKey = key,
                CipherIv = iv,
                EncryptionInfo = new EncryptionInfo
                {
                    EncryptedSymmetricKey = Convert.ToBase64String(wrapped),
                    InitializationVector = Convert.ToBase64String(iv),
                },
            };
        }

        public byte[] EncryptBytesWithAES256(byte[] content, byte[] key, byte[] iv) => Aes256(content, key, iv, encrypt: true);

        public FileMetadata GetMetaData(byte[] file)
        {
            if (file == null) throw new ArgumentNullException(nameof(file));
            return new FileMetadata { HashSHA = Convert.ToBase64String(RsaOps.Sha256(file)), FileSize = file.LongLength };
        }

        internal static byte[] Aes256(byte[] content, byte[] key, byte[] iv, bool encrypt)
        {
            if (content == null) throw new ArgumentNullException(nameof(content));
            if (key == null || key.Length != 32) throw new ArgumentException("AES-256 needs a 32-byte key.", nameof(key));
            if (iv == null || iv.Length != 16) throw new ArgumentException("AES needs a 16-byte IV.", nameof(iv));
            using (Aes aes = Aes.Create())
            {
                aes.KeySize = 256;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = key;
                aes.IV = iv;
                using (ICryptoTransform t = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, t, CryptoStreamMode.Write))
                        cs.Write(content, 0, content.Length);
                    return ms.ToArray();
                }
            }
        }
    }
}
