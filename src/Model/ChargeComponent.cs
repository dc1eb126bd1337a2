namespace ETModel
{
    /// <summary>The game server's side of charges: the role's products and orders, and delivering paid ones.</summary>
    public class ChargeComponent
    {
    }
}
