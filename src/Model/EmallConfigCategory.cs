/*
 * Loads one named config table when the object is constructed and exposes its rows as a count and
 * a sequence; each subclass passes the table name.
 */
using System.Collections.Generic;

namespace ETModel
{
    /// <summary>A web mall's product list, read from config/{name}.json.</summary>
    public class EmallConfigCategory
    {
        private readonly List<EmallConfig> rows;

        protected EmallConfigCategory(string name)
        {
            this.rows = ConfigHelper.LoadTable<EmallConfig>(name);
        }

        public int Count => this.rows.Count;

        public IEnumerable<EmallConfig> Values => this.rows;
    }
}
