using System;
using System.Collections.Concurrent;
using System.Linq;

namespace ETModel
{
    /// <summary>The loaded players of a game server, by the role's UID.</summary>
    public class PlayerComponent
    {
        private readonly ConcurrentDictionary<long, Player> players = new ConcurrentDictionary<long, Player>();

        /// <summary>The player of the role, loaded from the database on first use; null when there is no such role.</summary>
        public async ETTask<Player> GetOrLoad(long uid)
        {
            if (this.players.TryGetValue(uid, out var player))
            {
                return player;
            }
            string guid = uid.UID();
            var role = (await Mongo.Admin.FindManyAsync<Role>(r => r.Guid == guid)).FirstOrDefault();
            return role == null ? null : this.players.GetOrAdd(uid, _ => new Player(role));
        }

        /// <summary>Queues the action on the role's player, who is loaded first; the role is saved after it.</summary>
        public void SendAction(string guid, Func<Role, ETTask> action, string name)
        {
            this.LoginAndRun(guid.UID(), action, name).Coroutine();
        }

        /// <summary>Loads the player of uid and runs the action in its queue; false when there is no such role.</summary>
        public async ETTask<bool> LoginAndRun(long uid, Func<Role, ETTask> action, string name)
        {
            var player = await this.GetOrLoad(uid);
            if (player == null)
            {
                Log.Warning($"{name}: no role {uid.UID()}");
                return false;
            }
            await player.Enqueue(async () =>
            {
                await action(player.Role);
                await Mongo.Admin.ReplaceAsync<Role>(r => r.Guid == player.Role.Guid, player.Role, true);
            });
            return true;
        }

        /// <summary>Pushes to the player's session; a player who is not online misses it.</summary>
        public void Send(long uid, ushort opcode, DData data)
        {
            if (SingleComponent<PlayerSessionComponent>.Instance.Sessions.TryGetValue(uid, out var session))
            {
                session.Push(opcode, data);
            }
            else
            {
                Log.Info($"push {opcode} to {uid}: not online");
            }
        }
    }
}
