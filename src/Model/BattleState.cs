namespace ETModel
{
    /// <summary>A hook battle's state; LoseOver and every later state are terminal.</summary>
    public enum BattleState
    {
        None = 0,
        Hanging = 1,
        Waitting = 2,
        LoseOver = 3,
        WinOver = 4,
    }
}
