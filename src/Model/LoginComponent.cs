using System.Threading;

namespace ETModel.Config
{
    /// <summary>The game server's side of logins: creates roles and lets players enter and leave the world.</summary>
    public class LoginComponent
    {
        /// <summary>Role creation runs one at a time, so each role gets its own serial.</summary>
        public SemaphoreSlim CreateLock { get; } = new SemaphoreSlim(1);
    }
}
