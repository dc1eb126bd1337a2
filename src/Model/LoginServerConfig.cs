namespace ETModel
{
    /// <summary>The login server of a dist.</summary>
    public class LoginServerConfig : ServerConfig
    {
    }
}
