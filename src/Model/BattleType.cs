namespace ETModel
{
    /// <summary>The battles that can hang (hook).</summary>
    public enum BattleType
    {
        None = 0,
        Normal = 1,
        Tower = 2,
        RaceTower = 3,
        TrialTowerSingle = 4,
        TrialTowerAll = 5,
    }
}
