namespace CybeVel.CommonExt.Utils
{
    /// <summary>
    /// String-in, string-out front of Cryptography: Encrypt returns the AES-256 cipher text of
    /// the pass phrase as base64 (so it can be written to a text file), Decrypt reverses it, and
    /// GetHash returns a hash as lower-case hex (usable as a file name).
    /// </summary>
    public class CryptographyHelper
    {
        public enum EncryptionType
        {
            HASH, Symmetric
        }

        public enum CryptoProviders
        {
            BCrypt
        }

        public enum HashType
        {
            MD5
        }

        public CryptographyHelper(EncryptionType encryptionType)
        {
        }

        public CryptographyHelper(CryptoProviders cryptoProvider)
        {
        }

        public string Encrypt(string plainText, string passphrase)
        {
            Cryptography crypt = new Cryptography(passphrase);
            return crypt.BytesToBase64(crypt.Encrypt(plainText));
        }

        public string Decrypt(string cipherText, string passphrase)
        {
            Cryptography crypt = new Cryptography(passphrase);
            return crypt.Decrypt(crypt.Base64ToBytes(cipherText));
        }

        public string GetHash(string text, HashType hashType)
        {
            Cryptography crypt = new Cryptography();
            return crypt.BytesToHexString(crypt.CreateMD5Hash(text));
        }
    }
}
