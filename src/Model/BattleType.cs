namespace ETModel
{
    /// <summary>The battles that can hang (hook); Trial_Tower and Trial_Tower_All are the trial tower's other names.</summary>
    public enum BattleType
    {
        None = 0,
        Normal = 1,
        Tower = 2,
        RaceTower = 3,
        TrialTowerSingle = 4,
        TrialTowerAll = 5,
        Trial_Tower = TrialTowerSingle,
        Trial_Tower_All = TrialTowerAll,
    }
}
