using System.Linq;

namespace ETHotfix
{
    /// <summary>
    /// The length and content rules of the texts a player writes. Each Verify answers null or its
    /// own error key; allowEmpty lets an empty text pass, checkName also runs the name filter.
    /// </summary>
    public class PlayerHelper
    {
        public static PlayerHelper Instance { get; } = new PlayerHelper();

        public const int NameLength = 12;
        public const int NoticeLength = 200;
        public const int SloganLength = 50;
        public const int CommentLength = 100;

        private static string Verify(string text, bool allowEmpty, int maxLength, string key)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return allowEmpty ? null : key + "_Empty";
            }
            return text.Length > maxLength ? key + "_TooLong" : null;
        }

        private static string VerifyName(string text, bool allowEmpty, bool checkName, string key)
        {
            return Verify(text, allowEmpty, NameLength, key) ?? (checkName && !string.IsNullOrEmpty(text) && !WordFilter.I.CheckName(text) ? key + "_Ban" : null);
        }

        public string VerifyName(string text, bool allowEmpty, bool checkName) => VerifyName(text, allowEmpty, checkName, "Name");

        public string VerifyTeamName(string text, bool allowEmpty) => Verify(text, allowEmpty, NameLength, "Team_Name");

        public string VerifyLegionName(string text, bool allowEmpty, bool checkName) => VerifyName(text, allowEmpty, checkName, "Legion_Name");

        public string VerifyLegionNotice(string text, bool allowEmpty) => Verify(text, allowEmpty, NoticeLength, "Legion_Notice");

        public string VerifyLegionSlogan(string text, bool allowEmpty) => Verify(text, allowEmpty, SloganLength, "Legion_Slogan");

        public string VerifyHeroComment(string text, bool allowEmpty) => Verify(text, allowEmpty, CommentLength, "Hero_Comment");

        /// <summary>A name of letters, digits and '_' only, that the name filter lets pass.</summary>
        public bool IsLegalName(string text)
        {
            return !string.IsNullOrEmpty(text) && text.All(c => char.IsLetterOrDigit(c) || c == '_') && WordFilter.I.CheckName(text);
        }
    }
}
