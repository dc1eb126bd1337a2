namespace ETModel
{
    /// <summary>An item of a web mall's product list.</summary>
    public class EmallConfig
    {
        public string ProductId { get; set; }
        public string Name { get; set; }
        public int PriceCents { get; set; }

        /// <summary>The role level from which the item is shown.</summary>
        public int MinLevel { get; set; }

        public bool IsVisible(Role role) => role.Level >= this.MinLevel;
    }
}
