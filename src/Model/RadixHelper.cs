using System.Text;

namespace ETModel
{
    /// <summary>
    /// Role guids are base-36 texts of a role's UID; the UID carries the game server's app id
    /// above its low 32 bits, so AppId(guid) finds the server that owns the role.
    /// </summary>
    public static class RadixHelper
    {
        private const string Digits = "0123456789abcdefghijklmnopqrstuvwxyz";

        public static string UID(this long id)
        {
            if (id == 0)
            {
                return "0";
            }
            var sb = new StringBuilder();
            for (ulong v = (ulong)id; v > 0; v /= 36)
            {
                sb.Insert(0, Digits[(int)(v % 36)]);
            }
            return sb.ToString();
        }

        /// <summary>The UID of a guid; 0 for a text that is not base 36.</summary>
        public static long UID(this string guid)
        {
            ulong v = 0;
            foreach (var c in guid?.ToLowerInvariant() ?? "")
            {
                int d = Digits.IndexOf(c);
                if (d < 0)
                {
                    return 0;
                }
                v = v * 36 + (ulong)d;
            }
            return (long)v;
        }

        public static long MakeUID(int appId, uint serial) => ((long)appId << 32) | serial;

        public static int AppId(string roleId) => (int)(UID(roleId) >> 32);
    }
}
