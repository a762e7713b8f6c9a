// Part of the stand-in's engine: Instantiate. A hierarchy is copied with its components' serialized
// fields; references that point inside the copied hierarchy are re-pointed to the copy, the
// others are kept. Awake and OnEnable follow once the copy is in the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        public static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return CloneAsset(original);

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CloneTree(source, map, pairs);
            copy.name = source.name + "(Clone)";
            foreach (var pair in pairs)
            {
                SerializedFields.BeforeSerialize(pair.Key);
                CopyFields(pair.Key, pair.Value, map);
            }
            foreach (var pair in pairs) SerializedFields.AfterDeserialize(pair.Value);

            Transform src = source.transform, t = copy.transform;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
                SetScene(copy, parent.gameObject.sceneData);
                if (worldStays && position == null)
                {
                    t.position = src.position;
                    t.rotation = src.rotation;
                }
            }
            else
            {
                Engine.AddRoot(copy, SceneManagement.SceneManager.activeSceneData);
                SetScene(copy, copy.sceneData);
                t.localPosition = src.position;
                t.localRotation = src.rotation;
            }
            if (position != null) t.position = position.Value;
            if (rotation != null) t.rotation = rotation.Value;

            if (copy.sceneData != null)
            {
                foreach (var pair in pairs)
                    if (pair.Value is MonoBehaviour mb) Engine.RegisterBehaviour(mb);
                Engine.RefreshState(copy);
            }
            return original is GameObject ? copy : map[original];
        }

        static void SetScene(GameObject go, SceneData scene)
        {
            go.sceneData = scene;
            foreach (Transform child in go.transform.children) SetScene(child.gameObject, scene);
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(src.name, false);
            go.tag = src.tag;
            go.layer = src.layer;
            go.SetActiveSilently(src.activeSelf);
            if (src.transform is RectTransform) Engine.MakeRectTransform(go);
            map[src] = go;
            map[src.transform] = go.transform;
            pairs.Add(new KeyValuePair<Component, Component>(src.transform, go.transform));
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObjectRef = go;
                go.components.Add(nc);
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cc = CloneTree(child.gameObject, map, pairs);
                cc.transform.parentTransform = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }

        static Object CloneAsset(Object original)
        {
            var copy = (Object)SerializedFields.NewInstance(original.GetType());
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance) { [original] = copy };
            SerializedFields.BeforeSerialize(original);
            CopyFields(original, copy, map);
            SerializedFields.AfterDeserialize(copy);
            copy.name = original.name + "(Clone)";
            if (copy is ScriptableObject so) ScriptableObject.Wake(so);
            return copy;
        }

        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields.Of(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _:
                    return value;
                case Delegate _:
                    return null;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum) return value;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (SerializedFields.IsList(t, out _))
            {
                var list = (IList)SerializedFields.NewInstance(t);
                foreach (object item in (IList)value) list.Add(CopyValue(item, map));
                CopyFieldsOfCollection(value, list, map);
                return list;
            }
            if (SerializedFields.IsDictionary(t, out _, out _))
            {
                var dict = (IDictionary)SerializedFields.NewInstance(t);
                CopyFieldsOfCollection(value, dict, map);
                foreach (DictionaryEntry e in (IDictionary)value) dict[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
                return dict;
            }
            if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return value;
            if (!SerializedFields.IsSerializableType(t, true)) return value;
            SerializedFields.BeforeSerialize(value);
            object result = SerializedFields.NewInstance(t);
            CopyFields(value, result, map);
            SerializedFields.AfterDeserialize(result);
            return result;
        }

        /// <summary>Serialized fields that a list or dictionary subclass adds of its own.</summary>
        static void CopyFieldsOfCollection(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields.Of(from.GetType()))
            {
                Type d = f.DeclaringType;
                if (d.IsGenericType && (d.GetGenericTypeDefinition() == typeof(List<>) || d.GetGenericTypeDefinition() == typeof(Dictionary<,>))) continue;
                if (d.Assembly == typeof(object).Assembly) continue;
                f.SetValue(to, CopyValue(f.GetValue(from), map));
            }
        }
    }
}
