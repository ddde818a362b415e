// Stand-in for the KSeF.Client library of this project (the Ministry of Finance's KSeF client is not served by NuGet).
// XAdES-BES enveloped XML signature with the user's certificate (System.Security.Cryptography.Xml.SignedXml), and its
// check, which the stand-in server uses.
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace KSeF.Client.Api.Services
{
    public static class SignatureService
    {
        internal const string XadesNs = "http://uri.etsi.org/01903/v1.3.2#";
        internal const string SignedPropertiesType = "http://uri.etsi.org/01903#SignedProperties";
        private const string RsaSha256 = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
        internal const string EcdsaSha256 = "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha256";

        /// <summary>
        /// Signs the XML document with the certificate's private key (RSA: RSA-SHA256; ECDSA: ECDSA-SHA256) as an
        /// enveloped XAdES-BES signature: the whole document and the SignedProperties (signing time, certificate
        /// digest and issuer/serial) are signed; KeyInfo carries the certificate. Returns the signed document.
        /// </summary>
        public static string Sign(string xml, X509Certificate2 certificate)
        {
            if (string.IsNullOrEmpty(xml)) throw new ArgumentException("xml is empty.", nameof(xml));
            if (certificate == null) throw new ArgumentNullException(nameof(certificate));
            if (!certificate.HasPrivateKey) throw new InvalidOperationException("The certificate has no private key.");

            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(xml);

            AsymmetricAlgorithm key;
            string method;
            RSA rsa = certificate.GetRSAPrivateKey();
            if (rsa != null) { key = rsa; method = RsaSha256; }
            else
            {
                ECDsa ec;
                try { ec = certificate.GetECDsaPrivateKey(); }
                catch (Exception e) when (e is NotImplementedException || e is NotSupportedException || e is PlatformNotSupportedException)
                { throw new NotSupportedException("ECDSA keys are not supported on this runtime (Mono has no ECDsa).", e); }
                if (ec == null) throw new NotSupportedException("Only RSA and ECDSA certificates can sign.");
                EcdsaSha256SignatureDescription.Register();
                key = ec; method = EcdsaSha256;
            }

            string id = Guid.NewGuid().ToString("N");
            string signatureId = "Signature-" + id, propertiesId = "SignedProperties-" + id;
            XmlElement qualifying = BuildQualifyingProperties(doc, certificate, signatureId, propertiesId);

            var signed = new XadesSignedXml(doc, qualifying) { SigningKey = key };
            signed.Signature.Id = signatureId;
            signed.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
            signed.SignedInfo.SignatureMethod = method;

            var whole = new Reference("") { DigestMethod = SignedXml.XmlDsigSHA256Url };
            whole.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            whole.AddTransform(new XmlDsigExcC14NTransform());
            signed.AddReference(whole);

            var props = new Reference("#" + propertiesId) { DigestMethod = SignedXml.XmlDsigSHA256Url, Type = SignedPropertiesType };
            props.AddTransform(new XmlDsigExcC14NTransform());
            signed.AddReference(props);

            var keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(certificate));
            signed.KeyInfo = keyInfo;

            var obj = new DataObject();
            obj.Data = new[] { qualifying }.Cast<XmlNode>().ToList().AsNodeList();
            signed.AddObject(obj);

            signed.ComputeSignature();
            doc.DocumentElement.AppendChild(doc.ImportNode(signed.GetXml(), true));
            return doc.OuterXml;
        }

        private static XmlElement BuildQualifyingProperties(XmlDocument doc, X509Certificate2 cert, string signatureId, string propertiesId)
        {
            const string ds = SignedXml.XmlDsigNamespaceUrl;
            XmlElement E(string prefix, string name, string ns) => doc.CreateElement(prefix, name, ns);

            XmlElement qp = E("xades", "QualifyingProperties", XadesNs);
            qp.SetAttribute("xmlns:xades", XadesNs);
            qp.SetAttribute("Target", "#" + signatureId);
            XmlElement sp = E("xades", "SignedProperties", XadesNs);
            // Declared here again so the exclusive canonical form is the same inside and outside the document.
            sp.SetAttribute("xmlns:xades", XadesNs);
            sp.SetAttribute("xmlns:ds", ds);
            sp.SetAttribute("Id", propertiesId);
            qp.AppendChild(sp);
            XmlElement ssp = E("xades", "SignedSignatureProperties", XadesNs);
            sp.AppendChild(ssp);
            XmlElement time = E("xades", "SigningTime", XadesNs);
            time.InnerText = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
            ssp.AppendChild(time);
            XmlElement sc = E("xades", "SigningCertificate", XadesNs);
            ssp.AppendChild(sc);
            XmlElement c = E("xades", "Cert", XadesNs);
            sc.AppendChild(c);
            XmlElement cd = E("xades", "CertDigest", XadesNs);
            c.AppendChild(cd);
            XmlElement dm = E("ds", "DigestMethod", ds);
            dm.SetAttribute("Algorithm", SignedXml.XmlDsigSHA256Url);
            cd.AppendChild(dm);
            XmlElement dv = E("ds", "DigestValue", ds);
            dv.InnerText = Convert.ToBase64String(RsaOps.Sha256(cert.RawData));
            cd.AppendChild(dv);
            XmlElement iss = E("xades", "IssuerSerial", XadesNs);
            c.AppendChild(iss);
            XmlElement inm = E("ds", "X509IssuerName", ds);
            inm.InnerText = cert.Issuer;
            iss.AppendChild(inm);
            XmlElement isn = E("ds", "X509SerialNumber", ds);
            isn.InnerText = new System.Numerics.BigInteger(cert.GetSerialNumber().Concat(new byte[] { 0 }).ToArray()).ToString(CultureInfo.InvariantCulture);
            iss.AppendChild(isn);
            return qp;
        }

        /// <summary>
        /// Checks an enveloped signature made by <see cref="Sign"/> (used by the stand-in server). Returns the signer's
        /// certificate; throws <see cref="CryptographicException"/> when the signature is missing or wrong.
        /// </summary>
        internal static X509Certificate2 Verify(string signedXml, bool verifyCertificateChain, bool requireXades)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            try { doc.LoadXml(signedXml); }
            catch (XmlException e) { throw new CryptographicException("The signed document is not well-formed XML: " + e.Message, e); }

            XmlElement sigEl = doc.DocumentElement.ChildNodes.OfType<XmlElement>()
                .SingleOrDefault(e => e.LocalName == "Signature" && e.NamespaceURI == SignedXml.XmlDsigNamespaceUrl);
            if (sigEl == null) throw new CryptographicException("The document carries no enveloped signature.");

            var signed = new SignedXml(doc);
            signed.LoadXml(sigEl);
            X509Certificate2 cert = signed.KeyInfo?.OfType<KeyInfoX509Data>().SelectMany(d => d.Certificates.Cast<X509Certificate2>()).FirstOrDefault();
            if (cert == null) throw new CryptographicException("The signature carries no certificate.");

            var refs = signed.SignedInfo.References.Cast<Reference>().ToList();
            if (!refs.Any(r => r.Uri == "" && Enumerable.Range(0, r.TransformChain.Count).Any(i => r.TransformChain[i] is XmlDsigEnvelopedSignatureTransform)))
                throw new CryptographicException("The signature does not cover the whole document.");
            if (requireXades && !refs.Any(r => r.Type == SignedPropertiesType))
                throw new CryptographicException("The signature has no XAdES SignedProperties.");

            bool ok;
            RSA rsa = cert.GetRSAPublicKey();
            if (rsa != null) ok = signed.CheckSignature(rsa);
            else
            {
                EcdsaSha256SignatureDescription.Register();
                ECDsa ec = cert.GetECDsaPublicKey();
                if (ec == null) throw new CryptographicException("Unsupported key in the signing certificate.");
                ok = signed.CheckSignature(ec);
            }
            if (!ok) throw new CryptographicException("The XML signature is not valid.");

            DateTime now = DateTime.Now;
            if (now < cert.NotBefore || now > cert.NotAfter) throw new CryptographicException("The signing certificate is not valid now.");
            if (verifyCertificateChain)
            {
                using (var chain = new X509Chain())
                {
                    chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                    if (!chain.Build(cert)) throw new CryptographicException("The signing certificate's chain is not trusted.");
                }
            }
            return cert;
        }

        /// <summary>SignedXml that also finds the Id of the SignedProperties while they are not yet in the document.</summary>
        private sealed class XadesSignedXml : SignedXml
        {
            private readonly XmlElement _extra;
            public XadesSignedXml(XmlDocument doc, XmlElement extra) : base(doc) { _extra = extra; }

            public override XmlElement GetIdElement(XmlDocument document, string idValue)
            {
                XmlElement found = base.GetIdElement(document, idValue);
                if (found != null) return found;
                return _extra.SelectSingleNode("descendant-or-self::*[@Id='" + idValue.Replace("'", "") + "']") as XmlElement;
            }
        }
    }

    internal static class NodeListExtensions
    {
        public static XmlNodeList AsNodeList(this System.Collections.Generic.List<XmlNode> nodes) => new ListNodeList(nodes);

        private sealed class ListNodeList : XmlNodeList
        {
            private readonly System.Collections.Generic.List<XmlNode> _nodes;
            public ListNodeList(System.Collections.Generic.List<XmlNode> nodes) { _nodes = nodes; }
            public override int Count => _nodes.Count;
            public override XmlNode Item(int index) => index >= 0 && index < _nodes.Count ? _nodes[index] : null;
            public override System.Collections.IEnumerator GetEnumerator() => _nodes.GetEnumerator();
        }
    }

    /// <summary>ECDSA-SHA256 for SignedXml (the .NET Framework registers none). The signature value is r||s.</summary>
    internal sealed class EcdsaSha256SignatureDescription : SignatureDescription
    {
        private static bool _registered;

        public static void Register()
        {
            if (_registered) return;
            CryptoConfig.AddAlgorithm(typeof(EcdsaSha256SignatureDescription), SignatureService.EcdsaSha256);
            _registered = true;
        }

        public EcdsaSha256SignatureDescription()
        {
            KeyAlgorithm = typeof(ECDsa).AssemblyQualifiedName;
            DigestAlgorithm = typeof(SHA256).AssemblyQualifiedName;
        }

        public override HashAlgorithm CreateDigest() => SHA256.Create();
        public override AsymmetricSignatureFormatter CreateFormatter(AsymmetricAlgorithm key) => new Formatter((ECDsa)key);
        public override AsymmetricSignatureDeformatter CreateDeformatter(AsymmetricAlgorithm key) => new Deformatter((ECDsa)key);

        private sealed class Formatter : AsymmetricSignatureFormatter
        {
            private ECDsa _key;
            public Formatter(ECDsa key) { _key = key; }
            public override void SetKey(AsymmetricAlgorithm key) { _key = (ECDsa)key; }
            public override void SetHashAlgorithm(string strName) { }
            public override byte[] CreateSignature(byte[] rgbHash) => _key.SignHash(rgbHash);
        }

        private sealed class Deformatter : AsymmetricSignatureDeformatter
        {
            private ECDsa _key;
            public Deformatter(ECDsa key) { _key = key; }
            public override void SetKey(AsymmetricAlgorithm key) { _key = (ECDsa)key; }
            public override void SetHashAlgorithm(string strName) { }
            public override bool VerifySignature(byte[] rgbHash, byte[] rgbSignature) => _key.VerifyHash(rgbHash, rgbSignature);
        }
    }
}
