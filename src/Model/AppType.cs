using System;

namespace ETModel
{
    /// <summary>The servers of the cluster; one process runs one or several of them.</summary>
    [Flags]
    public enum AppType
    {
        None = 0,
        Manager = 1,
        Login = 1 << 1,
        Game = 1 << 2,
        Store = 1 << 3,
        Charge = 1 << 4,
        Zone = 1 << 5,
        Area = 1 << 6,
        Battle = 1 << 7,
        AdminManager = 1 << 8,
        Dist = 1 << 9,
        AllServer = Manager | Login | Game | Store | Charge | Zone | Area | Battle | AdminManager | Dist,
    }
}
