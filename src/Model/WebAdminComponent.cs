using System.Threading;

namespace ETModel
{
    /// <summary>The manager's web admin: named commands and audited mail operations.</summary>
    public class WebAdminComponent
    {
        /// <summary>Audits run one at a time, so a transaction id is kept once.</summary>
        public SemaphoreSlim AuditLock { get; } = new SemaphoreSlim(1);
    }
}
