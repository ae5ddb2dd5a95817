/*
 * Produces random byte arrays from one shared cryptographic generator, optionally with a leading
 * length byte.
 */
using System;
using System.Security.Cryptography;
using System.Security;

namespace TelreTia.Common.AppManagement
{
    public class EncryptionUtils
    {
        static RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

        public static byte[] GetRandomBytes(int length, bool addByte)
        {
            if ((addByte == true) && (length > 255)) throw new ArgumentException("Length must be 1 byte <256");

            byte[] rnd = new byte[length + (addByte == true ? 1 : 0)];
            rng.GetBytes(rnd);
            // The first random byte is overwritten with the count, so length 16 with addByte gives
            // 17 bytes starting with 16.
            if (addByte == true) rnd[0] = (byte)length;
            return rnd;
        }
    }
}
