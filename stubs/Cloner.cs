// Stand-in for Unity's Instantiate: clones a GameObject hierarchy (or a ScriptableObject) by copying
// serialized fields only; references into the cloned hierarchy point at the clone's own objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Transform TransformOf(Object o) => o is GameObject g ? g.transform : ((Component)o).transform;

        internal static T Clone<T>(T original, Transform parent) where T : Object
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            if (original is ScriptableObject so)
            {
                Object copy = (Object)Activator.CreateInstance(so.GetType());
                map[so] = copy;
                CopyFields(so, copy, map);
                FillDefaults(copy);
                copy.name = so.name + "(Clone)";
                Runtime.Message(copy, "Awake");
                return (T)copy;
            }
            GameObject source = original is GameObject g ? g : ((Component)(Object)original).gameObject;
            Runtime.suspended++;
            GameObject root;
            try
            {
                root = CloneTree(source, map);
                foreach (var pair in map.ToList())
                    if (pair.Key is Component) { CopyFields(pair.Key, pair.Value, map); FillDefaults(pair.Value); }
                root.name = source.name + "(Clone)";
                if (parent != null) root.transform.SetParent(parent, false);
            }
            finally { Runtime.suspended--; }
            if (Runtime.InScene(root)) Runtime.WakeTree(root);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform);
            copy.tag = source.tag;
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
                map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerialized(f)) yield return f;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType())) f.SetValue(to, Copy(f.GetValue(from), map));
        }

        /// <summary>As Unity's serializer does, gives null serialized arrays, lists, strings and
        /// serializable classes an empty value.</summary>
        internal static void FillDefaults(object o, int depth = 0)
        {
            foreach (FieldInfo f in SerializedFields(o.GetType()))
            {
                Type ft = f.FieldType;
                if (f.GetValue(o) != null || typeof(Object).IsAssignableFrom(ft) || ft.IsValueType) continue;
                object value = ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0)
                    : ft == typeof(string) ? "" : ft.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(ft) : RuntimeHelpers.GetUninitializedObject(ft);
                f.SetValue(o, value);
                // Nested serializable classes are filled only 7 levels deep here, while Unity's
                // serializer goes down to 10 levels.
                if (depth < 7 && !(value is IList) && !(value is string)) FillDefaults(value, depth + 1);
            }
        }

        static bool IsStandIn(Type t) => t.Assembly == typeof(Object).Assembly;

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized || f.IsDefined(typeof(CompilerGeneratedAttribute))) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)) && !IsStandIn(f.DeclaringType)) return false;
            return IsSerializable(f.FieldType, true);
        }

        static bool IsSerializable(Type t, bool allowCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return allowCollection && t.GetArrayRank() == 1 && IsSerializable(t.GetElementType(), false);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return allowCollection && IsSerializable(t.GetGenericArguments()[0], false);
            if (t.IsGenericType || t.IsInterface || t.IsAbstract || typeof(Delegate).IsAssignableFrom(t)) return typeof(UnityEventBase).IsAssignableFrom(t);
            return t.IsSerializable || IsStandIn(t);
        }

        static object Copy(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case string _: return value;
                case Array a:
                    Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map), i);
                    return na;
                case IList l when value.GetType().IsGenericType:
                    IList nl = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object e in l) nl.Add(Copy(e, map));
                    return nl;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum) return value;
            object copy = RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(value, copy, map);
            return copy;
        }
    }
}
