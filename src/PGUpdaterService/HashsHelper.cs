/*
 * Hashes bytes with MD5 and returns lowercase hex without dashes, so "AB-CD" becomes "abcd".
 */
using System;
using System.Security.Cryptography;

namespace PGUpdaterService
{
    class HashsHelper
    {
        public static string md5(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
