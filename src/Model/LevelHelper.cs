namespace ETModel
{
    public class LevelHelper
    {
        public const int LevelsPerChapter = 20;

        /// <summary>The stage's number counted over all chapters; inclusive counts the stage itself.</summary>
        public int GetTotalLevelCount(int chapter, int level, bool inclusive)
        {
            return (chapter - 1) * LevelsPerChapter + level - (inclusive ? 0 : 1);
        }
    }
}
