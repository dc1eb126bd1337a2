namespace ETModel
{
    public class HttpTracer
    {
        /// <summary>Whether the web malls log their failures.</summary>
        public bool EnableEmall { get; set; } = true;
    }
}
