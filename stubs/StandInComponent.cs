// Stand-in: the base of the components of the game systems that this code only forwards to
// (zone cup, god region, ranks, ...). Their game rules are not part of this code; a stand-in
// system records each call here and a command answers what it was asked, so the handlers can run.
using System.Collections.Generic;

namespace ETModel
{
    public abstract class StandInComponent
    {
        private readonly Dictionary<string, int> counts = new Dictionary<string, int>();
        private readonly List<(string Cmd, DData Args)> calls = new List<(string, DData)>();

        /// <summary>The calls recorded so far, in order.</summary>
        public List<(string Cmd, DData Args)> Calls
        {
            get
            {
                lock (this.calls)
                {
                    return new List<(string, DData)>(this.calls);
                }
            }
        }

        private int Record(string cmd, DData args)
        {
            Log.Info($"stand-in {this.GetType().Name}: {cmd} {args}");
            lock (this.calls)
            {
                this.calls.Add((cmd, args));
                this.counts.TryGetValue(cmd, out int count);
                return this.counts[cmd] = count + 1;
            }
        }

        /// <summary>Records a command and answers {cmd, args, calls: how often cmd was called so far}.</summary>
        public ETTask<DData> Answer(string cmd, DData args)
        {
            int count = this.Record(cmd, args);
            return ETTask.FromResult(new DData("cmd", cmd, "args", args, "calls", count), false);
        }

        /// <summary>Records a message.</summary>
        public ETTask Note(string cmd, DData args)
        {
            this.Record(cmd, args);
            return ETTask.CompletedTask;
        }
    }
}
