namespace ETHotfix
{
    /// <summary>The five filter lists of this server; a text is legal when no list of its kind matches it.</summary>
    public class WordFilter
    {
        public static WordFilter I { get; } = new WordFilter();

        public RegexFilter BanName { get; } = new RegexFilter();
        public RegexFilter BanWord { get; } = new RegexFilter();
        public RegexFilter RegexName { get; } = new RegexFilter();
        public RegexFilter RegexWord { get; } = new RegexFilter();
        public RegexFilter RegexFraud { get; } = new RegexFilter();

        /// <summary>Whether a name is free of banned names and name patterns.</summary>
        public bool CheckName(string text) => !this.BanName.IsMatch(text) && !this.RegexName.IsMatch(text);

        /// <summary>Whether a text is free of banned words, word patterns and fraud patterns.</summary>
        public bool CheckWord(string text) => !this.BanWord.IsMatch(text) && !this.RegexWord.IsMatch(text) && !this.RegexFraud.IsMatch(text);
    }
}
