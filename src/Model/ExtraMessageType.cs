namespace ETModel
{
    /// <summary>The kinds of extra messages a player's client is told about.</summary>
    public enum ExtraMessageType
    {
        HookBattle = 1,
    }
}
