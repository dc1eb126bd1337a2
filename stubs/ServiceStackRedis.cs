// Stand-in for ServiceStack.Redis (not served by the package registry): the two client interfaces
// that the login code calls, handed on to StackExchange.Redis against a real redis-server.
using System;
using System.Threading;
using System.Threading.Tasks;
using StackExchange.Redis;

namespace ServiceStack.Redis
{
    public interface IRedisClientsManagerAsync
    {
        ValueTask<IRedisClientAsync> GetClientAsync(CancellationToken token = default);
    }

    public interface IRedisClientAsync : IAsyncDisposable
    {
        ValueTask SetValueAsync(string key, string value, TimeSpan expireIn, CancellationToken token = default);
        ValueTask<string> GetValueAsync(string key, CancellationToken token = default);
    }

    /// <summary>One shared connection; a client is a view of one database on it.</summary>
    public class RedisManagerPool : IRedisClientsManagerAsync
    {
        private readonly Lazy<Task<ConnectionMultiplexer>> connection;
        private readonly int db;

        public RedisManagerPool(string address, int db = 0)
        {
            this.connection = new Lazy<Task<ConnectionMultiplexer>>(() => ConnectionMultiplexer.ConnectAsync(address + ",abortConnect=false"));
            this.db = db;
        }

        public async ValueTask<IRedisClientAsync> GetClientAsync(CancellationToken token = default)
        {
            return new Client((await this.connection.Value).GetDatabase(this.db));
        }

        private class Client : IRedisClientAsync
        {
            private readonly IDatabase database;

            public Client(IDatabase database)
            {
                this.database = database;
            }

            public async ValueTask SetValueAsync(string key, string value, TimeSpan expireIn, CancellationToken token = default)
            {
                await this.database.StringSetAsync(key, value, expireIn);
            }

            public async ValueTask<string> GetValueAsync(string key, CancellationToken token = default)
            {
                return await this.database.StringGetAsync(key);
            }

            /// <summary>
            /// Disposing a client does nothing in this stub, and the one shared connection stays
            /// open; in ServiceStack, disposing a client from RedisManagerPool hands it back to the
            /// pool.
            /// </summary>
            public ValueTask DisposeAsync() => ValueTask.CompletedTask;
        }
    }
}
