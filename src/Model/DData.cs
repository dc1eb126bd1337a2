/*
 * A string-keyed dictionary used as the common message format. It is built from key/value pairs or
 * JSON, read through lenient typed queries, and written as JSON, URL query or signing text. JSON
 * objects come back as nested DData, arrays as List<object>, and numbers as Json.NET's long or
 * double. The private To* helpers give every reader one set of conversion rules, and keys are
 * compared ordinally, so case matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ETModel
{
    /// <summary>
    /// The key/value bag every inner message, reply and HTTP body is made of. Its text form is
    /// compact JSON; the Query* readers convert leniently and give the default for a missing key.
    /// </summary>
    [JsonConverter(typeof(Converter))]
    public class DData : Dictionary<string, object>
    {
        /// <summary>Reads a DData held in another object as RestoreJson does, nested objects as DData; writes it as usual.</summary>
        private class Converter : JsonConverter
        {
            /// <summary>
            /// With CanWrite false, Json.NET writes a DData as an ordinary dictionary, and only
            /// reading goes through this converter.
            /// </summary>
            public override bool CanWrite => false;

            public override bool CanConvert(Type objectType) => typeof(DData).IsAssignableFrom(objectType);

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                // A JSON null gives a null DData rather than an empty one.
                return reader.TokenType == JsonToken.Null ? null : FromToken(JToken.Load(reader));
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                serializer.Serialize(writer, new Dictionary<string, object>((DData)value));
            }
        }

        /// <summary>A shared empty instance; Set on it throws.</summary>
        public static DData Empty { get; } = new DData();

        public DData() : base(StringComparer.Ordinal)
        {
        }

        public DData(int capacity) : base(capacity, StringComparer.Ordinal)
        {
        }

        /// <summary>
        /// A single string argument lands here, not in the pairs constructor, and is read as JSON.
        /// </summary>
        public DData(string json) : this()
        {
            this.Copy(RestoreJson(json));
        }

        public DData(params object[] keyValuePairs) : this(keyValuePairs.Length / 2)
        {
            // Keys must be strings, or the cast throws. An odd last element has no value and is
            // dropped: ("a", 1, "b") gives {"a":1}.
            for (int i = 0; i + 1 < keyValuePairs.Length; i += 2)
            {
                this.Set((string)keyValuePairs[i], keyValuePairs[i + 1]);
            }
        }

        public static DData RestoreJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new DData();
            }
            // Valid JSON that is not an object, such as an array or a number, gives an empty
            // DData. Invalid JSON throws from JToken.Parse.
            return FromToken(JToken.Parse(json)) as DData ?? new DData();
        }

        private static object FromToken(JToken token)
        {
            switch (token)
            {
                case JObject obj:
                    var data = new DData(obj.Count);
                    foreach (var p in obj.Properties())
                    {
                        data[p.Name] = FromToken(p.Value);
                    }
                    return data;
                case JArray array:
                    return array.Select(FromToken).ToList();
                case JValue value:
                    // Json.NET may read a date-like string as a DateTime, which is turned back
                    // into invariant text here.
                    return value.Value is DateTime ? value.ToString(CultureInfo.InvariantCulture) : value.Value;
                default:
                    return null;
            }
        }

        public object Query(string key)
        {
            // A null key gives null instead of the exception Dictionary would throw.
            return key != null && this.TryGetValue(key, out var value) ? value : null;
        }

        public string QueryString(string key, string defaultValue = null)
        {
            return ToText(this.Query(key)) ?? defaultValue;
        }

        public int QueryInt(string key, int defaultValue = 0)
        {
            // Reads through ToLong, so 7, 7L, "7" and 7.9 all give 7. Text that is not a number
            // gives defaultValue.
            return ToLong(this.Query(key), out var n) ? (int)n : defaultValue;
        }

        public long QueryLong(string key, long defaultValue = 0)
        {
            return ToLong(this.Query(key), out var n) ? n : defaultValue;
        }

        public float QueryFloat(string key, float defaultValue)
        {
            var n = ToNumber(this.Query(key));
            return n.HasValue ? (float)n.Value : defaultValue;
        }

        public bool QueryBoolean(string key)
        {
            // true/false values, or that text in any letter case, count as themselves. Anything
            // else is true only when it reads as a nonzero number, so "1" is true and "yes" is
            // false.
            var value = this.Query(key);
            if (value is bool b)
            {
                return b;
            }
            if (value is string s && bool.TryParse(s, out b))
            {
                return b;
            }
            var n = ToNumber(value);
            return n.HasValue && n.Value != 0;
        }

        /// <summary>A nested object; a JSON text is parsed, and a list gives its first element.</summary>
        public DData QueryData(string key)
        {
            return ToData(this.Query(key));
        }

        public T QueryEnum<T>(string key) where T : struct, Enum
        {
            // Enum.TryParse takes a name in any letter case, or numeric text. Other values go
            // through ToLong, and a missing or unreadable one gives the enum's 0 value.
            var value = this.Query(key);
            if (value is string s && Enum.TryParse(s, true, out T named))
            {
                return named;
            }
            ToLong(value, out var n);
            return (T)Enum.ToObject(typeof(T), n);
        }

        public void Set(string key, object value)
        {
            if (ReferenceEquals(this, Empty))
            {
                throw new InvalidOperationException("DData.Empty is shared and must not change");
            }
            // The indexer adds or overwrites, so setting an existing key replaces its value.
            this[key] = value;
        }

        public void SetData(string key, DData value) => this.Set(key, value);
        public void SetBoolean(string key, bool value) => this.Set(key, value);
        public void SetInt(string key, int value) => this.Set(key, value);
        public void SetLong(string key, long value) => this.Set(key, value);

        public void Copy(DData other)
        {
            // A null source copies nothing, and keys already present are overwritten by other's
            // values.
            if (other == null)
            {
                return;
            }
            foreach (var e in other)
            {
                this.Set(e.Key, e.Value);
            }
        }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.None);
        }

        public string ToJson() => this.ToString();

        /// <summary>The text a Redis value of this data is stored as.</summary>
        public string ToRedisX() => this.ToString();

        /// <summary>k=v&amp;k=v in insertion order, values as plain text.</summary>
        public string ToHttpParam()
        {
            return string.Join("&", this.Select(e => $"{e.Key}={ToText(e.Value)}"));
        }

        /// <summary>The url with this data appended as its URL-encoded query.</summary>
        public string BuildHttpUrl(string url)
        {
            // Keys and values are URL-encoded; for example, "p?x=1" with {"a":"b c"} becomes
            // "p?x=1&a=b+c". With no fields the url is returned unchanged.
            var query = string.Join("&", this.Select(e => $"{WebUtility.UrlEncode(e.Key)}={WebUtility.UrlEncode(ToText(e.Value))}"));
            return query.Length == 0 ? url : url + (url.Contains('?') ? "&" : "?") + query;
        }

        private static string ToText(object value)
        {
            switch (value)
            {
                case null:
                    return null;
                case string s:
                    return s;
                case bool b:
                    // Lower-case, unlike bool.ToString, so signing text and URLs read "true".
                    return b ? "true" : "false";
                case IDictionary or IList:
                    // Nested dictionaries and lists become compact JSON.
                    return JsonConvert.SerializeObject(value, Formatting.None);
                case IFormattable f:
                    // The invariant culture keeps 1.5 as "1.5" whatever the server's locale.
                    return f.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }

        private static bool ToLong(object value, out long result)
        {
            switch (value)
            {
                // long and int are taken exactly, and integer text is parsed without going through
                // double.
                case long l:
                    result = l;
                    return true;
                case int i:
                    result = i;
                    return true;
                case string s when long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result):
                    return true;
            }
            var n = ToNumber(value);
            // Other numbers are truncated toward zero by the cast: 2.9 gives 2 and -2.9 gives -2.
            result = n.HasValue ? (long)n.Value : 0;
            return n.HasValue;
        }

        private static double? ToNumber(object value)
        {
            switch (value)
            {
                case null:
                    return null;
                case bool b:
                    return b ? 1 : 0;
                case string s:
                    return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : null;
                // DateTime is excluded because its conversion to double throws. Other IConvertible
                // values that cannot convert also give null.
                case IConvertible c when value is not DateTime:
                    try
                    {
                        return c.ToDouble(CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                default:
                    return null;
            }
        }

        private static DData ToData(object value)
        {
            switch (value)
            {
                // A DData is returned as the same instance, so changes to it show in the parent.
                case DData data:
                    return data;
                // Text that looks like a JSON object or array is parsed and then converted by
                // these same rules; malformed text throws.
                case string s when s.TrimStart().StartsWith("{") || s.TrimStart().StartsWith("["):
                    return ToData(FromToken(JToken.Parse(s)));
                // Other dictionaries are copied one level deep into a new DData.
                case IDictionary<string, object> dict:
                    var copy = new DData(dict.Count);
                    foreach (var e in dict)
                    {
                        copy[e.Key] = e.Value;
                    }
                    return copy;
                case IList list:
                    // A list stands for its first element: [{"a":1},{"a":2}] gives {"a":1}, and an
                    // empty list gives null.
                    return list.Count > 0 ? ToData(list[0]) : null;
                default:
                    return null;
            }
        }
    }
}
