namespace ETModel
{
    /// <summary>The build's publishing facts.</summary>
    public static class VER
    {
        /// <summary>The GameChannel this build is published on, from the Channel setting.</summary>
        public static int Channel => App.Config.Channel;
    }
}
