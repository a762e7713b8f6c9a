// Part of the stand-in's engine: the plain asset format of src/Resources (see the README).
//   ScriptableObject: {"type": "so.EnemyData", ...fields by their C# names}
//   Prefab: {"name", "active", "tag", "layer", "position", "rotation", "scale",
//            "components": [{"type": "ui.X", ...fields}], "children": [...same shape]}
//   A field of a UnityEngine.Object type holds the Resources path of what it points to, or
//   "#Child/Path" for an object inside the same prefab ("#" is the prefab's root).
//   TextAsset: the file's text. Missing art loads as a blank placeholder named after its path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    internal static class AssetReader
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>Art and media types: loaded as blank placeholders when no file gives them.</summary>
        public static bool IsArt(Type t)
        {
            return typeof(Object).IsAssignableFrom(t) && t != typeof(Object) && !t.IsAbstract
                && !typeof(GameObject).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t)
                && !typeof(ScriptableObject).IsAssignableFrom(t) && !typeof(TextAsset).IsAssignableFrom(t);
        }

        public static Object Placeholder(Type t, string path)
        {
            var o = (Object)SerializedFields.NewInstance(t);
            o.name = Path.GetFileName(path);
            return o;
        }

        /// <summary>The loaded asset as the type asked for (a prefab's component when a component type is asked).</summary>
        public static Object As(Object asset, Type type, string path)
        {
            if (type.IsInstanceOfType(asset)) return asset;
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return null;
        }

        public static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type found)) return found;
            // The game's assemblies loaded beside this one come first (a host may load the game
            // more than once, each in its own load context).
            var own = System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(Object).Assembly);
            foreach (Assembly a in own.Assemblies)
            {
                found = a.GetType(name, false);
                if (found != null) break;
            }
            if (found == null)
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    found = a.GetType(name, false);
                    if (found != null) break;
                }
            types[name] = found;
            return found;
        }

        /// <summary>register is told of the asset before its fields are filled, so assets that point at each other load once.</summary>
        public static Object Read(string file, string path, Type requested, Action<Object> register)
        {
            string text = File.ReadAllText(file);
            string fileName = Path.GetFileNameWithoutExtension(file);
            if (requested == typeof(TextAsset) || Path.GetExtension(file) != ".json")
                return new TextAsset(text) { name = fileName };
            JToken token;
            try
            {
                token = JToken.Parse(text);
            }
            catch (Exception e)
            {
                Debug.LogError($"Resources {path}: {e.Message}");
                return null;
            }
            if (!(token is JObject json)) return new TextAsset(text) { name = fileName };
            if (json["components"] != null || json["children"] != null) return BuildPrefab(json, fileName, path, register);
            Type type = requested;
            if (json["type"] != null)
            {
                type = FindType((string)json["type"]);
                if (type == null)
                {
                    Debug.LogError($"Resources {path}: no type {(string)json["type"]}");
                    return null;
                }
            }
            if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return new TextAsset(text) { name = fileName };
            var asset = (Object)SerializedFields.NewInstance(type);
            asset.name = fileName;
            register(asset);
            Fill(asset, json, new Context(null, path));
            if (asset is ScriptableObject so) ScriptableObject.Wake(so);
            return asset;
        }

        // Prefabs -----------------------------------------------------------------------------

        static GameObject BuildPrefab(JObject json, string fileName, string path, Action<Object> register)
        {
            var pending = new List<KeyValuePair<Component, JObject>>();
            GameObject root = BuildNode(json, fileName, pending, path);
            register(root);
            var ctx = new Context(root, path);
            foreach (var pair in pending) Fill(pair.Key, pair.Value, ctx);
            return root;
        }

        static GameObject BuildNode(JObject json, string defaultName, List<KeyValuePair<Component, JObject>> pending, string path)
        {
            var go = new GameObject((string)json["name"] ?? defaultName, false);
            if (json["active"] != null) go.SetActiveSilently((bool)json["active"]);
            if (json["tag"] != null) go.tag = (string)json["tag"];
            if (json["layer"] != null)
                go.layer = json["layer"].Type == JTokenType.String ? LayerMask.NameToLayer((string)json["layer"]) : (int)json["layer"];
            if (json["components"] is JArray comps)
                foreach (JObject c in comps)
                {
                    string typeName = (string)c["type"];
                    Type type = typeName == null ? null : FindType(typeName);
                    if (type == null)
                    {
                        Debug.LogError($"Resources {path}: no component type {typeName}");
                        continue;
                    }
                    Component component = type == typeof(Transform) ? go.transform : Engine.AddComponent(go, type, false);
                    if (component != null) pending.Add(new KeyValuePair<Component, JObject>(component, c));
                }
            Transform t = go.transform;
            if (json["position"] != null) t.localPosition = (Vector3)Convert(json["position"], typeof(Vector3), null);
            if (json["rotation"] != null)
                t.localRotation = json["rotation"].Type == JTokenType.Array
                    ? Quaternion.Euler((Vector3)Convert(json["rotation"], typeof(Vector3), null))
                    : Quaternion.Euler(0, 0, (float)json["rotation"]);
            if (json["scale"] != null)
                t.localScale = json["scale"].Type == JTokenType.Array
                    ? (Vector3)Convert(json["scale"], typeof(Vector3), null)
                    : Vector3.one * (float)json["scale"];
            if (json["children"] is JArray children)
                foreach (JObject c in children)
                {
                    GameObject child = BuildNode(c, "GameObject", pending, path);
                    child.transform.parentTransform = t;
                    t.children.Add(child.transform);
                }
            return go;
        }

        internal class Context
        {
            public readonly GameObject root;
            public readonly string path;

            public Context(GameObject root, string path)
            {
                this.root = root;
                this.path = path;
            }

            public Object Resolve(string reference, Type type)
            {
                if (root == null)
                {
                    Debug.LogWarning($"Resources {path}: {reference} points inside a prefab, but this is no prefab");
                    return null;
                }
                string inner = reference.Substring(1).Trim('/');
                Transform t = inner.Length == 0 || inner == "." ? root.transform : root.transform.Find(inner);
                if (t == null)
                {
                    Debug.LogWarning($"Resources {path}: no child {inner}");
                    return null;
                }
                if (type.IsAssignableFrom(typeof(GameObject))) return t.gameObject;
                Component c = t.gameObject.GetComponent(type);
                if (c == null) Debug.LogWarning($"Resources {path}: no {type.Name} on {inner}");
                return c;
            }
        }

        // Fields ------------------------------------------------------------------------------

        /// <summary>Sets the target's fields (or, failing a field, its settable properties) from JSON.</summary>
        public static object Fill(object target, JObject json, Context ctx)
        {
            Type type = target.GetType();
            foreach (JProperty p in json.Properties())
            {
                if (p.Name == "type") continue;
                FieldInfo f = SerializedFields.Find(type, p.Name);
                if (f != null && !f.IsStatic)
                {
                    f.SetValue(target, Convert(p.Value, f.FieldType, ctx, f.GetValue(target)));
                    continue;
                }
                // Unity's serializer sets no properties; this reader also writes a settable
                // property of that name when no serialized field matches.
                PropertyInfo prop = type.GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (prop != null && prop.CanWrite)
                {
                    prop.SetValue(target, Convert(p.Value, prop.PropertyType, ctx));
                    continue;
                }
                Debug.LogWarning($"Resources {ctx?.path}: {type.Name} has no field {p.Name}");
            }
            FillDefaults(target, 0);
            SerializedFields.AfterDeserialize(target);
            return target;
        }

        /// <summary>
        /// As Unity's serializer does, a serialized field of a plain [Serializable] class, a list or
        /// an array that the asset leaves null gets a new instance (its field initializers), to the
        /// serializer's depth limit.
        /// </summary>
        static void FillDefaults(object target, int depth)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in SerializedFields.Of(target.GetType()))
            {
                Type t = f.FieldType;
                object value = f.GetValue(target);
                if (value != null || t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                    || f.IsDefined(typeof(SerializeReference), false)) continue;
                if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                else if (t.IsAbstract || t.IsInterface || t.IsGenericTypeDefinition) continue;
                else
                {
                    value = SerializedFields.NewInstance(t);
                    if (!SerializedFields.IsList(t, out _) && !SerializedFields.IsDictionary(t, out _, out _)) FillDefaults(value, depth + 1);
                }
                f.SetValue(target, value);
            }
        }

        public static object Convert(JToken tok, Type t, Context ctx, object existing = null)
        {
            if (tok == null || tok.Type == JTokenType.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (Nullable.GetUnderlyingType(t) is Type under) return Convert(tok, under, ctx);
            if (t == typeof(string)) return tok.Type == JTokenType.String ? (string)tok : tok.ToString();
            if (t.IsEnum)
            {
                if (tok.Type == JTokenType.String) return Enum.Parse(t, (string)tok, true);
                return Enum.ToObject(t, (long)tok);
            }
            if (t.IsPrimitive || t == typeof(decimal)) return tok.ToObject(t);
            if (t == typeof(object)) return tok.ToObject<object>();
            if (typeof(Object).IsAssignableFrom(t))
            {
                if (tok.Type != JTokenType.String) return null;
                string s = (string)tok;
                if (s.StartsWith("#")) return ctx?.Resolve(s, t);
                Object o = Resources.Load(s, t);
                if (o == null) Debug.LogWarning($"Resources {ctx?.path}: {s} was not found");
                return o;
            }
            if (t == typeof(LayerMask))
            {
                if (tok.Type == JTokenType.Integer) return (LayerMask)(int)tok;
                var names = tok.Type == JTokenType.Array ? tok.ToObject<string[]>() : new[] { (string)tok };
                return (LayerMask)LayerMask.GetMask(names);
            }
            if (tok is JArray array)
            {
                if (t.IsArray)
                {
                    Type e = t.GetElementType();
                    var result = Array.CreateInstance(e, array.Count);
                    for (int i = 0; i < array.Count; i++) result.SetValue(Convert(array[i], e, ctx), i);
                    return result;
                }
                if (SerializedFields.IsList(t, out Type element))
                {
                    var list = (IList)SerializedFields.NewInstance(t);
                    foreach (JToken item in array) list.Add(Convert(item, element, ctx));
                    return list;
                }
                if (t.IsValueType) return FromNumbers(array, t);
            }
            if (t == typeof(Color) && tok.Type == JTokenType.String)
            {
                ColorUtility.TryParseHtmlString((string)tok, out Color c);
                return c;
            }
            if (tok is JObject obj)
            {
                // Unity does not serialize dictionaries; here a JSON object fills one, clearing
                // and reusing the field's current instance when there is one.
                if (SerializedFields.IsDictionary(t, out Type keyType, out Type valueType))
                {
                    var dict = (IDictionary)(existing ?? SerializedFields.NewInstance(t));
                    dict.Clear();
                    foreach (JProperty p in obj.Properties())
                        dict[Convert(new JValue(p.Name), keyType, ctx)] = Convert(p.Value, valueType, ctx);
                    return dict;
                }
                Type concrete = t;
                if (obj["type"] != null && FindType((string)obj["type"]) is Type named && t.IsAssignableFrom(named)) concrete = named;
                object target = SerializedFields.NewInstance(concrete);
                return Fill(target, obj, ctx);
            }
            if (t.IsPrimitive == false && tok is JValue v && v.Value != null && t.IsInstanceOfType(v.Value)) return v.Value;
            return tok.ToObject(t);
        }

        /// <summary>Vectors, colors, rects and quaternions written as arrays of numbers.</summary>
        static object FromNumbers(JArray a, Type t)
        {
            float At(int i, float d = 0) => i < a.Count ? (float)a[i] : d;
            if (t == typeof(Vector2)) return new Vector2(At(0), At(1));
            if (t == typeof(Vector3)) return new Vector3(At(0), At(1), At(2));
            if (t == typeof(Vector4)) return new Vector4(At(0), At(1), At(2), At(3));
            if (t == typeof(Vector2Int)) return new Vector2Int((int)At(0), (int)At(1));
            if (t == typeof(Vector3Int)) return new Vector3Int((int)At(0), (int)At(1), (int)At(2));
            if (t == typeof(Color)) return new Color(At(0), At(1), At(2), At(3, 1));
            if (t == typeof(Rect)) return new Rect(At(0), At(1), At(2), At(3));
            if (t == typeof(Quaternion)) return a.Count == 4 ? new Quaternion(At(0), At(1), At(2), At(3)) : Quaternion.Euler(At(0), At(1), At(2));
            return a.ToObject(t);
        }
    }
}
