/*
 * Team kinds numbered from 1, so an unset field's default 0 matches none of them.
 */
namespace ETModel
{
    public enum TeamType
    {
        BattleTeam = 1,
        Defence3V3 = 2,
        SingleTrialTowerAttackTeam = 3,
        TrialTowerAttackTeam = 4,
    }
}
