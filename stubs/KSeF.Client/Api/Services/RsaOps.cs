// Stand-in for the KSeF.Client library of this project (the Ministry of Finance's KSeF client is not served by NuGet).
// RSA-OAEP(SHA-256) and RSA-PSS(SHA-256) as KSeF uses them. The platform is asked first (RSACng on Windows .NET
// Framework does both); Mono 6.8 has only RSACryptoServiceProvider, which knows neither ("Specified padding mode is
// not valid for this algorithm"), so the paddings are then done here (RFC 8017) over a raw RSA operation.
using System;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;

namespace KSeF.Client.Api.Services
{
    internal static class RsaOps
    {
        private const int HLen = 32; // SHA-256

        public static byte[] EncryptOaepSha256(RSA publicKey, byte[] data)
        {
            try { return publicKey.Encrypt(data, RSAEncryptionPadding.OaepSHA256); }
            catch (Exception e) when (IsUnsupported(e)) { }
            RSAParameters p = publicKey.ExportParameters(false);
            int k = p.Modulus.Length;
            if (data.Length > k - 2 * HLen - 2) throw new CryptographicException("Message too long for RSA-OAEP.");
            byte[] lHash = Sha256(new byte[0]);
            var db = new byte[k - HLen - 1];
            Buffer.BlockCopy(lHash, 0, db, 0, HLen);
            db[db.Length - data.Length - 1] = 0x01;
            Buffer.BlockCopy(data, 0, db, db.Length - data.Length, data.Length);
            byte[] seed = Random(HLen);
            Xor(db, Mgf1(seed, db.Length));
            Xor(seed, Mgf1(db, HLen));
            var em = new byte[k];
            Buffer.BlockCopy(seed, 0, em, 1, HLen);
            Buffer.BlockCopy(db, 0, em, 1 + HLen, db.Length);
            return RawPublic(p, em);
        }

        public static byte[] DecryptOaepSha256(RSA privateKey, byte[] cipher)
        {
            try { return privateKey.Decrypt(cipher, RSAEncryptionPadding.OaepSHA256); }
            catch (Exception e) when (IsUnsupported(e)) { }
            RSAParameters p = privateKey.ExportParameters(true);
            int k = p.Modulus.Length;
            if (cipher.Length != k || k < 2 * HLen + 2) throw new CryptographicException("RSA-OAEP decryption error.");
            byte[] em = RawPrivate(p, cipher);
            byte[] seed = em.Skip(1).Take(HLen).ToArray();
            byte[] db = em.Skip(1 + HLen).ToArray();
            Xor(seed, Mgf1(db, HLen));
            Xor(db, Mgf1(seed, db.Length));
            byte[] lHash = Sha256(new byte[0]);
            bool ok = em[0] == 0 && db.Take(HLen).SequenceEqual(lHash);
            int i = HLen;
            while (i < db.Length && db[i] == 0) i++;
            ok &= i < db.Length && db[i] == 0x01;
            if (!ok) throw new CryptographicException("RSA-OAEP decryption error.");
            return db.Skip(i + 1).ToArray();
        }

        public static byte[] SignPssSha256(RSA privateKey, byte[] data)
        {
            try { return privateKey.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pss); }
            catch (Exception e) when (IsUnsupported(e)) { }
            RSAParameters p = privateKey.ExportParameters(true);
            int modBits = ModBits(p.Modulus);
            int emBits = modBits - 1, emLen = (emBits + 7) / 8;
            byte[] mHash = Sha256(data);
            byte[] salt = Random(HLen);
            byte[] h = Sha256(new byte[8].Concat(mHash).Concat(salt).ToArray());
            var db = new byte[emLen - HLen - 1];
            db[db.Length - HLen - 1] = 0x01;
            Buffer.BlockCopy(salt, 0, db, db.Length - HLen, HLen);
            Xor(db, Mgf1(h, db.Length));
            db[0] &= (byte)(0xFF >> (8 * emLen - emBits));
            byte[] em = db.Concat(h).Concat(new byte[] { 0xBC }).ToArray();
            return RawPrivate(p, em);
        }

        public static bool VerifyPssSha256(RSA publicKey, byte[] data, byte[] signature)
        {
            try { return publicKey.VerifyData(data, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pss); }
            catch (Exception e) when (IsUnsupported(e)) { }
            RSAParameters p = publicKey.ExportParameters(false);
            int modBits = ModBits(p.Modulus);
            int emBits = modBits - 1, emLen = (emBits + 7) / 8;
            if (signature.Length != p.Modulus.Length) return false;
            byte[] full = RawPublic(p, signature);
            if (full.Take(full.Length - emLen).Any(b => b != 0)) return false;
            byte[] em = full.Skip(full.Length - emLen).ToArray();
            if (em[em.Length - 1] != 0xBC) return false;
            byte[] db = em.Take(emLen - HLen - 1).ToArray();
            byte[] h = em.Skip(emLen - HLen - 1).Take(HLen).ToArray();
            if ((db[0] & ~(0xFF >> (8 * emLen - emBits))) != 0) return false;
            Xor(db, Mgf1(h, db.Length));
            db[0] &= (byte)(0xFF >> (8 * emLen - emBits));
            int psLen = emLen - 2 * HLen - 2;
            if (db.Take(psLen).Any(b => b != 0) || db[psLen] != 0x01) return false;
            byte[] salt = db.Skip(db.Length - HLen).ToArray();
            byte[] h2 = Sha256(new byte[8].Concat(Sha256(data)).Concat(salt).ToArray());
            return h.SequenceEqual(h2);
        }

        private static bool IsUnsupported(Exception e) =>
            e is CryptographicException || e is NotSupportedException || e is NotImplementedException || e is PlatformNotSupportedException;

        private static byte[] RawPublic(RSAParameters p, byte[] input)
        {
            BigInteger n = ToInt(p.Modulus), m = ToInt(input);
            if (m >= n) throw new CryptographicException("RSA input out of range.");
            return ToBytes(BigInteger.ModPow(m, ToInt(p.Exponent), n), p.Modulus.Length);
        }

        private static byte[] RawPrivate(RSAParameters p, byte[] input)
        {
            BigInteger n = ToInt(p.Modulus), c = ToInt(input);
            if (c >= n) throw new CryptographicException("RSA input out of range.");
            BigInteger m;
            if (p.P != null && p.Q != null && p.DP != null && p.DQ != null && p.InverseQ != null)
            {
                BigInteger P = ToInt(p.P), Q = ToInt(p.Q);
                BigInteger m1 = BigInteger.ModPow(c % P, ToInt(p.DP), P);
                BigInteger m2 = BigInteger.ModPow(c % Q, ToInt(p.DQ), Q);
                BigInteger h = (ToInt(p.InverseQ) * (m1 - m2)) % P;
                if (h.Sign < 0) h += P;
                m = m2 + h * Q;
            }
            else
            {
                m = BigInteger.ModPow(c, ToInt(p.D), n);
            }
            return ToBytes(m, p.Modulus.Length);
        }

        private static int ModBits(byte[] modulus)
        {
            int i = 0;
            while (modulus[i] == 0) i++;
            int bits = (modulus.Length - i - 1) * 8;
            for (int b = modulus[i]; b != 0; b >>= 1) bits++;
            return bits;
        }

        private static BigInteger ToInt(byte[] bigEndian) =>
            new BigInteger(bigEndian.Reverse().Concat(new byte[] { 0 }).ToArray());

        private static byte[] ToBytes(BigInteger value, int length)
        {
            byte[] le = value.ToByteArray();
            var be = new byte[length];
            for (int i = 0; i < le.Length && i < length; i++) be[length - 1 - i] = le[i];
            return be;
        }

        private static byte[] Mgf1(byte[] seed, int length)
        {
            var mask = new byte[length];
            int done = 0;
            for (uint counter = 0; done < length; counter++)
            {
                byte[] block = Sha256(seed.Concat(new[] { (byte)(counter >> 24), (byte)(counter >> 16), (byte)(counter >> 8), (byte)counter }).ToArray());
                int n = Math.Min(block.Length, length - done);
                Buffer.BlockCopy(block, 0, mask, done, n);
                done += n;
            }
            return mask;
        }

        private static void Xor(byte[] target, byte[] mask)
        {
            for (int i = 0; i < target.Length; i++) target[i] ^= mask[i];
        }

        internal static byte[] Sha256(byte[] data)
        {
            using (var sha = SHA256.Create()) return sha.ComputeHash(data);
        }

        internal static byte[] Random(int length)
        {
            var b = new byte[length];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(b);
            return b;
        }

        internal static string Base64Url(byte[] data) => Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    }
}
