namespace ETModel
{
    /// <summary>JSON posts to the platforms that authorise with a token header (Hive and the Korean web store).</summary>
    public static class HttpH
    {
        public static ETTask<string> PostJsonAsync(string url, string token, string json)
        {
            return HttpX.Post(url, json, "application/json", token);
        }

        public static ETTask<string> PostJsonBearerAsync(string url, string bearer, string json)
        {
            return HttpX.Post(url, json, "application/json", "Bearer " + bearer);
        }
    }
}
