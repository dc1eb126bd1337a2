namespace ETModel
{
    /// <summary>The charge server: orders are kept as OrderLog in Mongo.Admin.</summary>
    public class ChargeServerComponent
    {
    }
}
