/*
 * Turns any object into JSON text with Newtonsoft.Json, indented by default and on one line when
 * multiline is false.
 */
using Newtonsoft.Json;

namespace ETModel
{
    public class JsonTextSerializer
    {
        public string Serialize(object value, bool multiline = true)
        {
            return JsonConvert.SerializeObject(value, multiline ? Formatting.Indented : Formatting.None);
        }
    }
}
