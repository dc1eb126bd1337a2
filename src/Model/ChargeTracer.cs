namespace ETModel
{
    public class ChargeTracer
    {
        /// <summary>Whether each store callback's data is logged.</summary>
        public bool EnableHttpTrace { get; set; } = true;
    }
}
