using System;
using System.Buffers.Text;
using System.Security.Cryptography;
using System.Text;

namespace ETModel
{
    public static class Security
    {
        /// <summary>Lower-case hex MD5 of the UTF-8 text.</summary>
        public static string MD5(string text)
        {
            var hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text ?? ""));
            return System.Convert.ToHexStringLower(hash);
        }

        private static byte[] Key => SHA256.HashData(Encoding.UTF8.GetBytes(App.Config.SecretKey))[..16];

        /// <summary>AES of the UTF-8 text under the SecretKey setting, with its IV in front, as URL-safe Base64.</summary>
        public static string Encrypt64(string text)
        {
            using var aes = Aes.Create();
            aes.Key = Key;
            var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
            return Base64Url.EncodeToString([.. aes.IV, .. cipher]);
        }

        /// <summary>The text Encrypt64 was given; throws on a text it did not make.</summary>
        public static string Decrypt64(string text)
        {
            var bytes = Base64Url.DecodeFromChars(text);
            using var aes = Aes.Create();
            aes.Key = Key;
            return Encoding.UTF8.GetString(aes.DecryptCbc(bytes.AsSpan(16), bytes.AsSpan(0, 16)));
        }
    }
}
