/*
 * Encrypts and decrypts strings with AES-256 in CBC mode, taking both key and IV from a SHA-256
 * hash of a passphrase, and adds helpers for Base64 and hex encoding and for MD5, SHA-1, SHA-256
 * and SHA-512 hashing. Setting EncryptionKey configures the shared RijndaelManaged instance, and
 * Encrypt and Decrypt reuse it. Both return null until a key has been set without error. All text
 * becomes bytes as UTF-16 through the one UnicodeEncoding field, so ciphertexts and hashes match
 * only code that encodes the same way.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CybeVel.CommonExt.Utils
{
    public class Cryptography
    {
        /// <summary>
        /// Non-null only after the EncryptionKey setter finished without an exception, which is
        /// what Encrypt and Decrypt check before doing any work.
        /// </summary>
        private string strKey = null;
        private byte[] bytKey = null;
        private UnicodeEncoding textConverter = new UnicodeEncoding();
        private RijndaelManaged rijndael = new RijndaelManaged();

        /// <summary>
        /// An empty default leaves the key unset, so Encrypt and Decrypt return null until
        /// EncryptionKey is assigned.
        /// </summary>
        public Cryptography(string encryption_key = "" )
        {
            if ( encryption_key != "")
            {
                this.EncryptionKey = encryption_key;
            }

        }
        ~Cryptography()
        {
            if (this.textConverter != null)
            {
                this.textConverter = null;
            }
            if (this.rijndael != null)
            {
                this.rijndael = null;
            }
            this.strKey = null;
            this.bytKey = null;
        }

        public string EncryptionKey
        {
            get
            {
                return this.strKey;
            }
            set
            {
                try
                {
                    this.strKey = value;
                    System.Security.Cryptography.SHA256Managed sha256hasher = new SHA256Managed();
                    // A null passphrase makes GetBytes throw, and the catch below then clears
                    // strKey, leaving the object without a usable key.
                    this.bytKey = sha256hasher.ComputeHash(this.textConverter.GetBytes(this.strKey));
                    sha256hasher = null;
                    if (this.bytKey.Length - 1 >= 0)
                    {
                        byte[] privateKeyByte = new byte[(32)];
                        byte[] privateIVByte = new byte[16];
                        int fixIVByteSelection = 5;
                        int i;
                        i = 0;
                        int j = 0;
                        int k = 0;
                        // decided to go with 32 byte key size for AES256
                        this.rijndael.KeySize = 256;
                        // Copies the 32 hash bytes into the key one for one, so j never wraps for
                        // a SHA-256 digest. In the same pass, i runs from 6 to 20 inside the IV
                        // range, so hash bytes 6 through 20 fill IV positions 0 through 14 and
                        // position 15 keeps its initial zero.
                        for (i = 0; i <= privateKeyByte.Length - 1; i++)
                        {
                            privateKeyByte[i] = this.bytKey[j];
                            // make the private initialized vector byte array from bytKey, skipping the first 6 bytes of the hash
                            if (i > fixIVByteSelection & i <= privateIVByte.Length-1 + fixIVByteSelection)
                            {
                                privateIVByte[k] = this.bytKey[j];
                                k += 1;
                            }
                            j += 1;
                            if (j > bytKey.Length - 1)
                            {
                                j = 0;
                            }
                        }
                        this.rijndael.Key = privateKeyByte;
                        this.rijndael.IV = privateIVByte;
                    }

                }
                catch
                {
                    // Any failure while deriving leaves strKey null, and Encrypt and Decrypt then
                    // return null.
                    this.strKey = null;

                }
            }

        }
        public byte [] Encrypt(string clear_text)
        {
            byte[] returnValue = null;
            if (this.strKey!=null)
            {
                byte[] bytIn = this.textConverter.GetBytes(clear_text);
                ICryptoTransform transform = rijndael.CreateEncryptor();
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
                cryptStream.Write(bytIn, 0, bytIn.Length);
                // FlushFinalBlock writes the padded last block, without which the final partial
                // block would be missing. For example, "abc" is 6 UTF-16 bytes and becomes one
                // 16-byte block.
                cryptStream.FlushFinalBlock();
                returnValue = memoryStream.ToArray();
                memoryStream.Dispose();
                cryptStream.Dispose();
            }
            return returnValue;
        }
        public string Decrypt(byte [] encrypted_text)
        {
            string returnValue = null;
            if (this.strKey!=null)
            {
                ICryptoTransform transform = rijndael.CreateDecryptor();
                MemoryStream memoryStream = new MemoryStream(encrypted_text);
                CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Read);
                // The buffer is as long as the ciphertext, which after padding is at least as long
                // as the plaintext. For the 16-byte "abc" ciphertext, 6 bytes are read and 10 stay
                // zero.
                byte[] resultBytes = new byte[encrypted_text.Length-1+1];
                int totalRead = 0;
                int bytesRead;
                // Read may return fewer bytes than asked, so the loop keeps reading until the
                // buffer is full or the stream returns 0.
                while (totalRead < resultBytes.Length && (bytesRead = cryptoStream.Read(resultBytes, totalRead, resultBytes.Length - totalRead)) > 0)
                {
                    totalRead += bytesRead;
                }
                returnValue = this.textConverter.GetString(resultBytes);
                // The leftover zero bytes decode to trailing null characters, here "abc" plus
                // five, which StripEndNull removes. A plaintext that itself ended in nulls loses
                // them as well.
                StripEndNull(ref returnValue);
                memoryStream.Dispose();
                cryptoStream.Dispose();
            }
            return returnValue;
        }
        public string BytesToBase64(byte[] input_bytes)
        {
            return System.Convert.ToBase64String(input_bytes);

        }
        public byte [] Base64ToBytes(string input_base64)
        {
            return System.Convert.FromBase64String(input_base64);
        }
        /// <summary>
        /// Two lowercase hex digits per byte, so { 0x0A, 0xFF } gives "0aff".
        /// </summary>
        public string BytesToHexString(byte[] input_bytes)
        {
            string returnValue = null;
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i <= input_bytes.Length - 1; i++)
            {
                stringBuilder.AppendFormat("{0:x2}", input_bytes[i]);
            }
            returnValue = stringBuilder.ToString();
            stringBuilder = null;
            return returnValue;

        }
        public byte [] HexStringToBytes(string input_hex_string)
        {
            byte[] returnValue = null;
            int i = 0;
            int j = 0;
            // Integer division sizes the result, so 5 characters give 2 bytes. A non-hex pair
            // makes ToInt32 throw a FormatException.
            returnValue = new byte[((input_hex_string.Length / 2) - 1) + 1];
            // a trailing odd character is ignored
            while (input_hex_string.Length > (i + 1))
            {
                long byteValue = System.Convert.ToInt32(input_hex_string.Substring(i, 2), 16);
                returnValue[j] = System.Convert.ToByte(byteValue);
                i += 2;
                j += 1;
            }
            return returnValue;

        }
        /// <summary>
        /// Hashes the UTF-16 bytes of the input, so the digest differs from one over UTF-8 text
        /// with the same characters. The same holds for the SHA methods below.
        /// </summary>
        public byte[] CreateMD5Hash(string input)
        {
            byte[] returnValue = null;
            byte[] inBytes = this.textConverter.GetBytes(input);
            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
            returnValue = md5Hasher.ComputeHash(inBytes);
            md5Hasher = null;
            return returnValue;
        }
        public byte[] CreateSHA1Hash(string input)
        {
            byte[] returnValue = null;
            byte[] inBytes = this.textConverter.GetBytes(input);
            SHA1CryptoServiceProvider sha1Hasher = new SHA1CryptoServiceProvider();
            returnValue = sha1Hasher.ComputeHash(inBytes);
            sha1Hasher = null;
            return returnValue;
        }
        public byte[] CreateSHA256Hash(string input)
        {
            byte[] returnValue = null;
            byte[] inBytes = this.textConverter.GetBytes(input);
            SHA256CryptoServiceProvider sha256Hasher = new SHA256CryptoServiceProvider();
            returnValue = sha256Hasher.ComputeHash(inBytes);
            sha256Hasher = null;
            return returnValue;
        }
        public byte[] CreateSHA512Hash(string input)
        {
            byte[] returnValue = null;
            byte[] inBytes = this.textConverter.GetBytes(input);
            SHA512CryptoServiceProvider sha512Hasher = new SHA512CryptoServiceProvider();
            returnValue = sha512Hasher.ComputeHash(inBytes);
            sha512Hasher = null;
            return returnValue;

        }

        /// <summary>
        /// Scans back to the last non-null character and cuts after it. A string made only of nulls
        /// becomes empty.
        /// </summary>
        private void StripEndNull(ref string input_string)
        {
            char nullChar = System.Convert.ToChar(0);
            if (input_string.Length > 0)
            {
                if (input_string.EndsWith(nullChar.ToString()))
                {
                    for (int i = input_string.Length - 1; i >= 0; i--)
                    {
                        if (input_string[i] != nullChar)
                        {
                            input_string = input_string.Substring(0, i + 1);
                            break;
                        }
                        if (i == 0)
                        {
                            input_string = "";
                        }
                    }
                }
            }
        }
    }
}
