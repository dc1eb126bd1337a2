/*
 * Reads string values from one Redis database at the given address, through a ServiceStack client
 * pool that each read borrows from.
 */
using ServiceStack.Redis;

namespace ETModel
{
    public class RedisDb
    {
        public RedisDb(string address, int db)
        {
            this.Manager = new RedisManagerPool(address, db);
        }

        public IRedisClientsManagerAsync Manager { get; }

        /// <summary>The value of the key; null when there is none.</summary>
        public async ETTask<string> GetValueAsync(string key)
        {
            // Disposing the borrowed client at the end of the read, even when the read throws,
            // hands it back to the pool.
            await using var client = await this.Manager.GetClientAsync();
            return await client.GetValueAsync(key);
        }
    }
}
