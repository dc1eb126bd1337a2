namespace ETModel
{
    /// <summary>The admin operations a server runs for the manager.</summary>
    public class AdminComponent
    {
    }
}
