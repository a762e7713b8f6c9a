// Part of the stand-in's engine: which fields Unity's serializer would keep (public or
// [SerializeField], not [NonSerialized], not static or readonly), used by Instantiate and
// JsonUtility. The stand-in's own components keep all their fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();
        static readonly Assembly stubs = typeof(Object).Assembly;

        /// <summary>Every instance field of the type and its bases, private ones included.</summary>
        public static IEnumerable<FieldInfo> AllFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        public static FieldInfo Find(Type type, string name)
        {
            foreach (FieldInfo f in AllFields(type))
                if (f.Name == name) return f;
            return null;
        }

        public static FieldInfo[] Of(Type type)
        {
            if (cache.TryGetValue(type, out FieldInfo[] fields)) return fields;
            var list = new List<FieldInfo>();
            foreach (FieldInfo f in AllFields(type))
                if (IsSerialized(f)) list.Add(f);
            fields = list.ToArray();
            cache[type] = fields;
            return fields;
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsLiteral || f.IsNotSerialized) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            if (f.DeclaringType.Assembly == stubs) return !f.IsInitOnly || f.FieldType.IsValueType;
            if (f.IsInitOnly) return false;
            bool marked = f.IsPublic || f.IsDefined(typeof(SerializeField), false) || f.IsDefined(typeof(SerializeReference), false);
            return marked && IsSerializableType(f.FieldType, f.IsDefined(typeof(SerializeReference), false));
        }

        public static bool IsSerializableType(Type t, bool byReference = false)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            // Unity's serializer skips jagged arrays and nested containers. This check only
            // recurses on the element type, so int[][] or List<List<int>> count as serializable
            // here. The list branch below passes those types as well.
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            if (t.Assembly == stubs) return true;
            if (byReference) return true;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsInterface || t.IsAbstract) return false;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>)) return false;
            return t.IsSerializable;
        }

        /// <summary>A new instance without running a constructor when there is no parameterless one.</summary>
        public static object NewInstance(Type t)
        {
            if (t.IsValueType) return Activator.CreateInstance(t);
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null) return ctor.Invoke(null);
            return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
        }

        public static bool IsList(Type t, out Type element)
        {
            for (Type b = t; b != null; b = b.BaseType)
                if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(List<>))
                {
                    element = b.GetGenericArguments()[0];
                    return true;
                }
            element = null;
            return false;
        }

        public static bool IsDictionary(Type t, out Type key, out Type value)
        {
            for (Type b = t; b != null; b = b.BaseType)
                if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                {
                    key = b.GetGenericArguments()[0];
                    value = b.GetGenericArguments()[1];
                    return true;
                }
            key = value = null;
            return false;
        }

        public static void AfterDeserialize(object o)
        {
            if (o is ISerializationCallbackReceiver r)
            {
                try
                {
                    r.OnAfterDeserialize();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        public static void BeforeSerialize(object o)
        {
            if (o is ISerializationCallbackReceiver r)
            {
                try
                {
                    r.OnBeforeSerialize();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
