using System.Collections.Generic;

namespace ETModel
{
    /// <summary>A player's online session; pushes to the player are kept on it for the client's gate.</summary>
    public class PlayerSession
    {
        private readonly List<(ushort Opcode, DData Data)> pushes = new List<(ushort, DData)>();

        public PlayerSession(Player player)
        {
            this.Player = player;
        }

        public Player Player { get; }

        public List<(ushort Opcode, DData Data)> Pushes
        {
            get
            {
                lock (this.pushes)
                {
                    return new List<(ushort, DData)>(this.pushes);
                }
            }
        }

        public void Push(ushort opcode, DData data)
        {
            lock (this.pushes)
            {
                this.pushes.Add((opcode, data));
            }
        }
    }
}
