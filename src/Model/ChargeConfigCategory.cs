/*
 * Holds the charge product rows, loaded once from the "ChargeConfig" table with the singleton. It
 * finds a row by product id or by its QQ2 id, and both lookups give the first match or null.
 */
using System.Collections.Generic;

namespace ETModel
{
    public class ChargeConfigCategory
    {
        public static ChargeConfigCategory Instance { get; } = new ChargeConfigCategory();

        private readonly List<ChargeConfig> rows = ConfigHelper.LoadTable<ChargeConfig>("ChargeConfig");

        public ChargeConfig GetProduct(string product) => this.rows.Find(r => r.ProductId == product);

        /// <summary>The product a qqsy2 id stands for.</summary>
        public ChargeConfig GetOtherProduct(string remoteProduct) => this.rows.Find(r => r.QQ2 == remoteProduct);
    }
}
