namespace ETModel
{
    /// <summary>The message keys that error replies carry in "errDesc"; the client shows their localised text.</summary>
    public enum Message
    {
        Server_Args_Invalid,
        Server_Login_CheckFailed,
        Server_Login_OverTime,
        User_Account_Not_Found,
        User_Player_Not_Found,
        User_Role_Not_Found,
        User_Role_Bound,
        User_Role_Exists,
    }
}
