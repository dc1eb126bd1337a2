/*
 * Loads the charge server table once into a shared instance and picks a charge server by app id,
 * falling back to the first row.
 */
using System.Collections.Generic;

namespace ETModel
{
    public class ChargeServerConfigCategory
    {
        public static ChargeServerConfigCategory Instance { get; } = new ChargeServerConfigCategory();

        /// <summary>
        /// A missing table file gives an empty list, so Select then returns null.
        /// </summary>
        private readonly List<ChargeServerConfig> rows = ConfigHelper.LoadTable<ChargeServerConfig>("ChargeServerConfig");

        /// <summary>The charge server of the app, else the first one.</summary>
        public ChargeServerConfig Select(int appId) => this.rows.Find(r => r.AppId == appId) ?? (this.rows.Count > 0 ? this.rows[0] : null);
    }
}
