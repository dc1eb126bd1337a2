namespace ETModel
{
    public static class CommonConfig
    {
        /// <summary>The battle speed of each FightSpeed setting.</summary>
        public static float[] GameTimeScale { get; } = { 1f, 2f, 3f };
    }
}
