// Stand-in for Unity's UnityEngine.JsonUtility (JSONSerializeModule): public and [SerializeField]
// fields only, no properties; handed on to Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                foreach (FieldInfo f in SerializedFields.Of(objectType))
                    if (f.DeclaringType.Assembly != typeof(Object).Assembly || objectType.Assembly == typeof(Object).Assembly)
                        members.Add(f);
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = true;
                p.Writable = true;
                return p;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract c = base.CreateObjectContract(objectType);
                // Like Unity, a class with only constructors that take arguments is made without one.
                if (objectType.IsClass && !objectType.IsAbstract && objectType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                {
                    c.DefaultCreator = () => SerializedFields.NewInstance(objectType);
                    c.DefaultCreatorNonPublic = false;
                }
                if (typeof(ISerializationCallbackReceiver).IsAssignableFrom(objectType))
                {
                    c.OnSerializingCallbacks.Add((o, ctx) => ((ISerializationCallbackReceiver)o).OnBeforeSerialize());
                    c.OnDeserializedCallbacks.Add((o, ctx) => ((ISerializationCallbackReceiver)o).OnAfterDeserialize());
                }
                return c;
            }
        }

        class ObjectReference : JsonConverter
        {
            public override bool CanConvert(Type objectType) => typeof(Object).IsAssignableFrom(objectType);

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteStartObject();
                writer.WritePropertyName("instanceID");
                writer.WriteValue(((Object)value).GetInstanceID());
                writer.WriteEndObject();
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                reader.Skip();
                return existingValue;
            }
        }

        static JsonSerializerSettings Settings(bool pretty, bool root)
        {
            var s = new JsonSerializerSettings
            {
                ContractResolver = new FieldsOnly(),
                ObjectCreationHandling = ObjectCreationHandling.Replace,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                Formatting = pretty ? Formatting.Indented : Formatting.None,
                FloatFormatHandling = FloatFormatHandling.DefaultValue
            };
            s.Converters.Add(new ObjectReference());
            return s;
        }

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            if (obj is Object)
            {
                // The object itself is written field by field, not as a reference.
                SerializedFields.BeforeSerialize(obj);
                var dict = new Dictionary<string, object>();
                foreach (FieldInfo f in SerializedFields.Of(obj.GetType()))
                    if (f.DeclaringType.Assembly != typeof(Object).Assembly) dict[f.Name] = f.GetValue(obj);
                return JsonConvert.SerializeObject(dict, Settings(prettyPrint, true));
            }
            // Any type goes to Newtonsoft here, so a bare array, list or dictionary is written as
            // a JSON array or object, and dictionary fields are written too. Unity's JsonUtility
            // handles only a class or struct at top level and skips dictionary fields.
            return JsonConvert.SerializeObject(obj, Settings(prettyPrint, true));
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            return JsonConvert.DeserializeObject(json, type, Settings(false, true));
        }
    }
}
