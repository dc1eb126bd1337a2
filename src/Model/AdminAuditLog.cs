namespace ETModel
{
    /// <summary>An audited admin operation, kept in Mongo.Admin by its transaction id ("_tid").</summary>
    public class AdminAuditLog
    {
        public string Id { get; set; }
        public string Action { get; set; }
        public string Args { get; set; }
        public int Time { get; set; }
    }
}
