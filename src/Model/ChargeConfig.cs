namespace ETModel
{
    /// <summary>A product (config/ChargeConfig.json) and the ids the stores know it by.</summary>
    public class ChargeConfig
    {
        public string ProductId { get; set; }
        public string Name { get; set; }

        /// <summary>Price in cents.</summary>
        public int Price { get; set; }

        /// <summary>The product's id at the qqsy2 store, after its app's prefix.</summary>
        public string QQ2 { get; set; }

        /// <summary>The LD product ids on Google Play and on the App Store.</summary>
        public string LD_GO { get; set; }
        public string LD_AP { get; set; }
    }
}
