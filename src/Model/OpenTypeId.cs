namespace ETModel
{
    /// <summary>Opcodes of the pushes to a player's client.</summary>
    public enum OpenTypeId : ushort
    {
        HostRefresh = 1,
        HostRequest = 2,
        BattleCheck = 3,
    }
}
