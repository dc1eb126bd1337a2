namespace ETModel
{
    public static class FrameHelper
    {
        /// <summary>Battle frames per second.</summary>
        public const int FrameRate = 30;

        /// <summary>The seconds a battle of this many frames lasts.</summary>
        public static float Frame2Time(this int frame) => frame / (float)FrameRate;
    }
}
