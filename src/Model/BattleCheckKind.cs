namespace ETModel
{
    /// <summary>What the battle server is asked to check.</summary>
    public enum BattleCheckKind
    {
        Battle = 1,
    }
}
