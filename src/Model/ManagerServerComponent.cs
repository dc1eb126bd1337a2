namespace ETModel
{
    /// <summary>The manager server: the dists of GameServerConfig.</summary>
    public class ManagerServerComponent
    {
    }
}
