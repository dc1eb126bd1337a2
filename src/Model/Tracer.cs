namespace ETModel
{
    /// <summary>Trace switches of the charge and mall paths.</summary>
    public static class Tracer
    {
        public static StoreTracer Store { get; } = new StoreTracer();
        public static ChargeTracer Charge { get; } = new ChargeTracer();
        public static HttpTracer Http { get; } = new HttpTracer();
    }
}
