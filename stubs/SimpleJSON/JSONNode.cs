// Stand-in for SimpleJSON (JSONNode, JSON.Parse): a node over a parsed JSON value, read the way
// Luban's generated config code (src/cfg) reads it. Parsing is handed on to Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public class JSONNode
    {
        // The wrapped value; null for a key or index that is not there (every IsX answers false).
        readonly JToken token;

        internal JSONNode(JToken token)
        {
            this.token = token;
        }

        public static JSONNode Parse(string aJSON)
        {
            using (var reader = new JsonTextReader(new StringReader(aJSON)))
            {
                // Strings stay strings: no date or decimal guessing.
                reader.DateParseHandling = DateParseHandling.None;
                reader.FloatParseHandling = FloatParseHandling.Double;
                JToken root = JToken.ReadFrom(reader);
                if (reader.Read()) throw new JsonReaderException("Unexpected content after the JSON value.");
                return new JSONNode(root);
            }
        }

        JTokenType Kind => token?.Type ?? JTokenType.None;

        public bool IsNumber => Kind == JTokenType.Integer || Kind == JTokenType.Float;
        public bool IsString => Kind == JTokenType.String;
        public bool IsBoolean => Kind == JTokenType.Boolean;
        public bool IsArray => Kind == JTokenType.Array;
        public bool IsObject => Kind == JTokenType.Object;

        /// <summary>The member of an object by key; a node that answers false to every IsX when absent.</summary>
        public JSONNode this[string aKey]
        {
            get
            {
                if (token is JObject obj && aKey != null && obj.TryGetValue(aKey, StringComparison.Ordinal, out JToken value))
                    return new JSONNode(value);
                // A missing key gives a node that only reads as empty; SimpleJSON instead returns
                // a JSONLazyCreator that adds the key when assigned to.
                return new JSONNode(null);
            }
        }

        /// <summary>The elements of an array, or the values of an object, in file order.</summary>
        public IEnumerable<JSONNode> Children
        {
            get
            {
                if (token is JArray array)
                {
                    foreach (JToken item in array) yield return new JSONNode(item);
                }
                else if (token is JObject obj)
                {
                    foreach (JProperty property in obj.Properties()) yield return new JSONNode(property.Value);
                }
            }
        }

        public int Count
        {
            get
            {
                if (token is JArray array) return array.Count;
                if (token is JObject obj) return obj.Count;
                return 0;
            }
        }

        double AsDouble
        {
            get
            {
                switch (Kind)
                {
                    case JTokenType.Integer:
                    case JTokenType.Float:
                        return token.Value<double>();
                    case JTokenType.Boolean:
                        return token.Value<bool>() ? 1 : 0;
                    case JTokenType.String:
                        return double.TryParse(token.Value<string>(), NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>The number truncated toward zero (a fractional value loses its fraction).</summary>
        public int AsInt
        {
            get
            {
                if (Kind == JTokenType.Integer && token is JValue v && v.Value is long l && l >= int.MinValue && l <= int.MaxValue) return (int)l;
                double d = AsDouble;
                // In this stub NaN gives 0 and numbers past the int range clamp to its limits,
                // where SimpleJSON casts the double to int directly.
                if (double.IsNaN(d)) return 0;
                return (int)Math.Clamp(Math.Truncate(d), int.MinValue, int.MaxValue);
            }
        }

        float AsFloat => (float)AsDouble;

        bool AsBool
        {
            get
            {
                switch (Kind)
                {
                    case JTokenType.Boolean:
                        return token.Value<bool>();
                    case JTokenType.String:
                        return bool.TryParse(token.Value<string>(), out bool b) && b;
                    case JTokenType.Integer:
                    case JTokenType.Float:
                        return AsDouble != 0;
                    default:
                        return false;
                }
            }
        }

        string AsString
        {
            get
            {
                switch (Kind)
                {
                    case JTokenType.None:
                    case JTokenType.Null:
                        return null;
                    case JTokenType.String:
                        return token.Value<string>();
                    case JTokenType.Integer:
                    case JTokenType.Float:
                        return AsDouble.ToString("R", CultureInfo.InvariantCulture);
                    case JTokenType.Boolean:
                        return token.Value<bool>() ? "true" : "false";
                    default:
                        return token.ToString(Formatting.None);
                }
            }
        }

        public static implicit operator int(JSONNode d) => d?.AsInt ?? 0;
        public static implicit operator float(JSONNode d) => d?.AsFloat ?? 0f;
        public static implicit operator bool(JSONNode d) => d?.AsBool ?? false;
        public static implicit operator string(JSONNode d) => d?.AsString;
    }

    public static class JSON
    {
        public static JSONNode Parse(string aJSON) => JSONNode.Parse(aJSON);
    }
}
