using ETModel;

namespace ETHotfix
{
    public static class TrialTowerTeamExtension
    {
        /// <summary>
        /// The single trial tower team's sub-team for its own wave (its "waves", counted from 1),
        /// set up against the enemy's shape; a team without waves is its own sub-team.
        /// </summary>
        public static DData GetTrialTowerSingleTeamDb(this DData team, int myWave, int shape)
        {
            var waves = team.Query("waves") as System.Collections.IList;
            var selected = waves != null && myWave >= 1 && myWave <= waves.Count ? new DData(waves[myWave - 1].ToString()) : new DData(team.ToString());
            selected.Remove("waves");
            selected.SetInt("shape", shape);
            selected.SetInt("wave", myWave);
            return selected;
        }
    }
}
