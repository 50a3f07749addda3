// Stands in for Jayrock.Json: the members ReadSaveSettingsVPac uses, handing the work on to Newtonsoft.Json.
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Jayrock.Json
{
    /// <summary>Members in insertion order; a missing key reads as null.</summary>
    public class JsonObject : OrderedDictionary
    {
        public override string ToString() => Newtonsoft.Json.JsonConvert.SerializeObject(this);
    }

    public class JsonArray : ArrayList
    {
    }

    public class JsonTextWriter
    {
        internal readonly Newtonsoft.Json.JsonTextWriter Inner;
        public JsonTextWriter(TextWriter writer) { Inner = new Newtonsoft.Json.JsonTextWriter(writer); }
        public bool PrettyPrint { set => Inner.Formatting = value ? Newtonsoft.Json.Formatting.Indented : Newtonsoft.Json.Formatting.None; }
        public void Flush() => Inner.Flush();
        public void Close() => Inner.Close();
    }

    public class JsonTextReader
    {
        internal readonly Newtonsoft.Json.JsonTextReader Inner;
        public JsonTextReader(TextReader reader) { Inner = new Newtonsoft.Json.JsonTextReader(reader) { DateParseHandling = Newtonsoft.Json.DateParseHandling.None }; }
        public void Close() => Inner.Close();
    }
}

namespace Jayrock.Json.Conversion
{
    public static class JsonConvert
    {
        public static void Export(object value, JsonTextWriter writer) => Newtonsoft.Json.JsonSerializer.CreateDefault().Serialize(writer.Inner, value);

        /// <summary>Objects become JsonObject, arrays JsonArray, numbers raw values whose ToString is their literal.</summary>
        public static object Import(JsonTextReader reader) => Import(JToken.ReadFrom(reader.Inner));

        static object Import(JToken token)
        {
            switch (token)
            {
                case JObject o:
                    var obj = new JsonObject();
                    foreach (var p in o.Properties()) obj[p.Name] = Import(p.Value);
                    return obj;
                case JArray a:
                    var arr = new JsonArray();
                    foreach (var t in a) arr.Add(Import(t));
                    return arr;
                case JValue v when v.Type == JTokenType.Integer || v.Type == JTokenType.Float:
                    // Jayrock itself gives a JsonNumber for a number, not a JRaw, so callers that
                    // test for JsonNumber will not match here, while those using ToString get the
                    // same literal text.
                    return new JRaw(v.ToString(Newtonsoft.Json.Formatting.None));
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
