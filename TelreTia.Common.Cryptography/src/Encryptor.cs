/*
 * Encrypts and decrypts strings under a key derived from a text phrase. The phrase is hashed into
 * a key and IV, which Encrypt and Decrypt pass to a Rijndael cipher with 256-bit blocks; plaintext
 * travels as UTF-8 and ciphertext as Base64. The phrase comes from the constructor argument, from
 * the Phrase setter, or from a shared value set by the static Init before construction, and each
 * change reruns GenerateKeys. DecryptCRM works on its own: it derives a separate SHA-1 based key
 * and IV from the same phrase and decrypts with 128-bit blocks.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace TelreTia.Common.Cryptography
{
    /// <summary>
    /// Defines class that wraps RijndaelManaged for Encryption/Decryption
    /// needs.
    /// 
    /// </summary>
    public class Encryptor
    {
        /// <summary>
        /// Shared by every instance but read only by the parameterless constructor, so Init must
        /// run before such objects are built to affect them; objects built earlier keep their
        /// phrase.
        /// </summary>
        static string _PreInitPhrase;
        public static void Init(string phrase)
        {
            _PreInitPhrase = phrase;
        }

        #region Private fields

        private string _phrase = null;
        private byte[] _key;
        private byte[] _iv;
        private RijndaelManaged rijndael = null;

        private byte[] _keyCRM;
        private byte[] _ivCRM;
        #endregion

        #region Constructors

        /// <summary>
        /// Takes the shared phrase if one was set, otherwise a built-in phrase, then derives keys.
        /// </summary>
        public Encryptor()
        {
            if (_PreInitPhrase != null)
                _phrase = _PreInitPhrase;
            else
                _phrase = "DEFAULT_PHRASE_PLACEHOLDER";
            Init();
        }

        /// <summary>
        /// Goes through the Phrase setter, so a null or empty phrase throws ArgumentNullException
        /// before Init runs.
        /// </summary>
        public Encryptor(string phrase)
        {
            Phrase = phrase;
            Init();
        }

        #endregion

        #region Open methods

        /// <summary>
        /// Initialize the Encryptor.
        /// </summary>
        private void Init()
        {
            // Key and IV depend only on _phrase and are handed over on each
            // CreateEncryptor/CreateDecryptor call rather than stored in rijndael.
            GenerateKeys();

            rijndael = new RijndaelManaged();
            // A 256-bit block needs a 32-byte IV, which GenerateKeys supplies; the default CBC
            // mode and PKCS7 padding are left unchanged.
            rijndael.BlockSize = 256;
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Set secret phrase.
        /// Phrase can't be null or empty string.
        /// </summary>
        public string Phrase
        {
            set
            {
                if (value == null || value.Length == 0)
                    throw new System.ArgumentNullException("Phrase", string.Format("{0} must not be null or empty string!", "Phrase"));

                _phrase = value;
                // Regenerates key and IV, so the next Encrypt or Decrypt uses the new phrase.
                GenerateKeys();
            }
        }
        #endregion

    /// <summary>
    /// Encrypt specified string with the given key and initial vector.
    /// </summary>
    /// <param name="toEncrypt">String to encrypt.</param>
    /// <returns>Encrypted string.</returns>
    public string Encrypt(string toEncrypt)
    {
        // Empty input is rejected too, with ArgumentNullException rather than ArgumentException.
        if (toEncrypt == null || toEncrypt.Length == 0)
            throw new System.ArgumentNullException("toEncrypt", string.Format("{0} must not be null or empty string!", "toEncrypt"));

        string encryptedString = null;
        CryptoStream cryptoStream = null;
        ICryptoTransform encrypto = null;
        MemoryStream memoryStream = null;

        try
        {
            if (toEncrypt.Length > 0)
            {
                byte[] toEncryptArray = System.Text.Encoding.UTF8.GetBytes(toEncrypt);

                encrypto = rijndael.CreateEncryptor(_key, _iv);
                memoryStream = new MemoryStream();
                cryptoStream = new CryptoStream(memoryStream, encrypto, CryptoStreamMode.Write);

                cryptoStream.Write(toEncryptArray, 0, toEncryptArray.Length);

                // Pads the final block, so output is always whole 32-byte blocks: "hello" (5
                // bytes) becomes 32 bytes, which is 44 Base64 characters, and a 32-byte input
                // grows to 64 bytes.
                cryptoStream.FlushFinalBlock();
                encryptedString = Convert.ToBase64String(memoryStream.ToArray());
            }
            else
            {
                encryptedString = "";
            }
        }
        finally
        {
            if (rijndael != null)
                rijndael.Clear();

            if (encrypto != null)
                encrypto.Dispose();

            if (memoryStream != null)
                memoryStream.Close();
        }

        return encryptedString;
    }

    /// <summary>
    /// Decrypt specified string with the given key and initial vector.
    /// </summary>
    /// <param name="toDecrypt">String to decrypt.</param>
    /// <returns>Decrypted string.</returns>
    public string Decrypt(string toDecrypt)
    {
        if (toDecrypt == null || toDecrypt.Length == 0)
            throw new System.ArgumentNullException("toDecrypt", string.Format("{0} must not be null or empty string!", "toDecrypt"));

        string decryptedString = null;
        CryptoStream cryptoStream = null;
        ICryptoTransform decrypto = null;
        MemoryStream memoryStream = null;

        try
        {
            //Perform decryption
            if (toDecrypt.Length > 0)
            {
                // Input that is not valid Base64 throws FormatException here.
                byte[] toDecryptArray = Convert.FromBase64String(toDecrypt);

                decrypto = rijndael.CreateDecryptor(_key, _iv);
                memoryStream = new MemoryStream();
                cryptoStream = new CryptoStream(memoryStream, decrypto, CryptoStreamMode.Write);

                cryptoStream.Write(toDecryptArray, 0, toDecryptArray.Length);

                // Strips padding; a wrong phrase or damaged ciphertext usually fails the padding
                // check with CryptographicException.
                cryptoStream.FlushFinalBlock();
                decryptedString = System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
            }
            else
            {
                decryptedString = "";
            }
        }
        finally
        {
            if (rijndael != null)
                rijndael.Clear();

            if (decrypto != null)
                decrypto.Dispose();

            if (memoryStream != null)
                memoryStream.Close();
        }

        return decryptedString;
    }

    /// <summary>
    /// Does not use _key, _iv or the shared rijndael. Each call rebuilds _keyCRM and _ivCRM from
    /// the SHA-1 of the phrase's ASCII bytes, then decrypts Base64 input in CBC mode at the default
    /// 128-bit block size.
    /// </summary>
    public string DecryptCRM(string cipherText)
    {
        // Messed with output key and initialization vector size of the Sha-1 hash on purpose.
        _keyCRM = new byte[32];
        _ivCRM = new byte[16];

        byte[] passwordbytes = System.Text.Encoding.ASCII.GetBytes(_phrase);
        SHA1Managed sha1 = new SHA1Managed();
        sha1.ComputeHash(passwordbytes);
        byte[] resultText = sha1.Hash;

        // All 20 hash bytes go into the 32-byte key; bytes 20 to 31 keep their initial value of
        // zero.
        for (int i = 0; i <= 19; i++)
            // 0..19 exactly 20 bytes with Sha-1
            _keyCRM[i] = resultText[i];

        // The IV is hash bytes 4 to 19, which overlap the key's bytes.
        for (int j = 0; j <= 15; j++)
            // 0..15 equals total 16-byte =128 bits
            _ivCRM[j] = resultText[j + 4];

        byte[] cipherbytes = Convert.FromBase64String(cipherText);
        RijndaelManaged rijndaelmanaged = new RijndaelManaged();
        rijndaelmanaged.Mode = CipherMode.CBC;

        ICryptoTransform transform = rijndaelmanaged.CreateDecryptor(_keyCRM, _ivCRM);

        MemoryStream ms = new MemoryStream(cipherbytes);
        CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Read);

        // Unpadded plaintext is never longer than the ciphertext, so this buffer is large enough;
        // readedSum limits decoding to the bytes actually returned.
        byte[] resultByte = new byte[cipherbytes.Length];

        int readedSum = cs.Read(resultByte, 0, resultByte.Length);

        ms.Close();
        cs.Close();

        string result = System.Text.Encoding.UTF8.GetString(resultByte, 0, readedSum);

        return result;
    }

    /// <summary>
    /// Hashes the phrase's ASCII bytes with SHA-512 and splits the 64-byte digest: bytes 0 to 31
    /// form the 256-bit key and bytes 32 to 63 the 32-byte IV. Each non-ASCII character encodes as
    /// '?', so phrases that differ only in such characters give the same key.
    /// </summary>
    private void GenerateKeys()
    {
        _key = new byte[32];
        _iv = new byte[32];

        byte[] passwordbytes = System.Text.Encoding.ASCII.GetBytes(_phrase);

        SHA512Managed sha512 = new SHA512Managed();
        sha512.ComputeHash(passwordbytes);
        byte[] resultText = sha512.Hash;

        for (int i = 0; i < 32; i++)
            _key[i] = resultText[i];

        for (int i = 32; i < 64; i++)
            _iv[i - 32] = resultText[i];

    }

    }
}
