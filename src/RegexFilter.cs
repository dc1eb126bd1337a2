using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace ETHotfix
{
    /// <summary>One filter list: its lines, each a pattern as it stands, are alternatives of one case-insensitive pattern.</summary>
    public class RegexFilter
    {
        private Regex regex;

        /// <summary>Takes the list; a list that is not a valid pattern throws and the filter keeps its old list.</summary>
        public void Init(string content)
        {
            var lines = (content ?? "").Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).Where(v => v.Length > 0);
            string pattern = string.Join('|', lines);
            this.regex = pattern.Length == 0 ? null : new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        public bool IsMatch(string text) => this.regex != null && text != null && this.regex.IsMatch(text);
    }
}
