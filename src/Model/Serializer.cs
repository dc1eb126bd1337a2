/*
 * Process-wide shared serializer instances, one per text format, created on the first use of the
 * class.
 */
namespace ETModel
{
    public static class Serializer
    {
        public static TextSerializer Text { get; } = new TextSerializer();
        public static JsonTextSerializer JsonText { get; } = new JsonTextSerializer();
    }
}
