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
    }
}
