namespace ETModel
{
    /// <summary>The manager server of a dist.</summary>
    public class ManagerServerConfig : ServerConfig
    {
    }
}
