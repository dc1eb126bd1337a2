namespace ETModel
{
    /// <summary>The Redis databases of the cluster, at the Redis setting's address.</summary>
    public static class Redis
    {
        private static RedisDb login;

        /// <summary>Login tickets.</summary>
        public static RedisDb LOGIN => login ??= new RedisDb(App.Config.Redis, 0);
    }
}
