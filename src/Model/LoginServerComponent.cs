namespace ETModel
{
    /// <summary>The login server: accounts and their roles are kept in Mongo.Admin as User records.</summary>
    public class LoginServerComponent
    {
    }
}
