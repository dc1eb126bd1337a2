namespace ETModel
{
    /// <summary>A stored word filter list (Mongo.Admin), by its type.</summary>
    public class BlackWord
    {
        public string Type { get; set; }
        public string Content { get; set; }
    }
}
