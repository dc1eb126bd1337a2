namespace ETModel
{
    /// <summary>A charge server (config/ChargeServerConfig.json).</summary>
    public class ChargeServerConfig : ServerConfig
    {
    }
}
