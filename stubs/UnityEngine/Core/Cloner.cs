// Stand-in for the Unity engine: the copy made by Object.Instantiate (not a Unity API). A GameObject is cloned with its
// child hierarchy; each component gets its public and [SerializeField] fields copied (engine components: all fields),
// and references into the original hierarchy are pointed at the matching clone.
#pragma warning disable SYSLIB0050
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        private static readonly Assembly s_EngineAssembly = typeof(Object).Assembly;

        internal static Object Clone(Object original, Transform parent)
        {
            return Clone(original, parent, false, Vector3.zero, Quaternion.identity);
        }

        internal static Object Clone(Object original, Transform parent, bool place, Vector3 position, Quaternion rotation)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject sourceGo = original as GameObject;
            Component sourceComp = original as Component;
            if (sourceGo == null && sourceComp != null) sourceGo = sourceComp.gameObject;
            if (sourceGo == null)
            {
                Object copy = (Object)CloneAsset(original);
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool wasCreatingAssets = EngineLoop.CreatingAssets;
            EngineLoop.CreatingAssets = false;
            GameObject root;
            try
            {
                root = CloneTree(sourceGo, map);
            }
            finally
            {
                EngineLoop.CreatingAssets = wasCreatingAssets;
            }
            root.name = sourceGo.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                Component src = pair.Key as Component;
                if (src == null || src is Transform) continue;
                CopyFields(src, pair.Value, src.GetType(), map);
            }
            if (parent != null) root.transform.SetParent(parent, false);
            if (place)
            {
                root.transform.position = position;
                root.transform.rotation = rotation;
            }
            // Awake/OnEnable for the new objects, parents first.
            List<GameObject> created = new List<GameObject>();
            Collect(root, created);
            foreach (GameObject go in created)
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    EngineLoop.OnComponentAdded(c);
                }
            }
            if (sourceComp != null) return map[sourceComp];
            return root;
        }

        private static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.m_Children) Collect(child.gameObject, list);
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.m_ActiveSelf = source.m_ActiveSelf;
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            foreach (Component c in source.m_Components)
            {
                if (Object.IsNull(c)) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.AttachComponent(cc);
                map[c] = cc;
                if (c is Transform)
                {
                    ((Transform)cc).CopyPoseFrom((Transform)c);
                    if (c is RectTransform) ((RectTransform)cc).CopyRectFrom((RectTransform)c);
                }
            }
            foreach (Transform child in source.transform.m_Children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                Transform ct = childCopy.transform;
                ct.m_Parent = copy.transform;
                copy.transform.m_Children.Add(ct);
            }
            return copy;
        }

        private static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsLiteral || f.IsInitOnly) return false;
            if ((f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
            if (f.DeclaringType.Assembly == s_EngineAssembly) return true;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        private static void CopyFields(object source, object target, Type type, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerializedField(f)) continue;
                    f.SetValue(target, CopyValue(f.GetValue(source), map, 0));
                }
            }
            Behaviour sb = source as Behaviour;
            if (sb != null) ((Behaviour)target).enabledNoNotify = sb.enabled;
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null) return null;
            Object uo = value as Object;
            if (uo != null)
            {
                Object mapped;
                return map.TryGetValue(uo, out mapped) ? mapped : value;
            }
            // Delegates (runtime listeners, callbacks) are not part of the copy.
            if (value is Delegate) return null;
            Type type = value.GetType();
            // Past depth 8 a nested object is handed back as it is, so the original and the clone
            // share it; Unity copies through serialization, so its clone does not share such an
            // object with the original.
            if (type.IsPrimitive || type.IsEnum || value is string || depth > 8) return value;
            if (type.IsArray)
            {
                Array src = (Array)value;
                // Unity does not serialize arrays of rank above one, so its clone keeps what its
                // constructor set; here they are cloned shallowly, and their elements stay shared
                // with the original.
                if (src.Rank != 1) return src.Clone();
                Array dst = Array.CreateInstance(type.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++) dst.SetValue(CopyValue(src.GetValue(i), map, depth + 1), i);
                return dst;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)value;
                IList dst = (IList)Activator.CreateInstance(type);
                if (typeof(Delegate).IsAssignableFrom(type.GetGenericArguments()[0])) return dst;
                foreach (object item in src) dst.Add(CopyValue(item, map, depth + 1));
                return dst;
            }
            if (type.IsValueType)
            {
                if (type.Assembly == s_EngineAssembly || type.IsDefined(typeof(SerializableAttribute), false)) return CopyPlain(value, type, map, depth);
                // A project struct without [Serializable] is copied as a plain value, and any
                // reference fields in it still point at the original's objects; Unity does not
                // serialize it, so its clone keeps what the constructor set.
                return value;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                return CopyPlain(value, type, map, depth);
            }
            // Anything else, such as a Dictionary or a class without [Serializable], is shared by
            // reference between the original and the clone; Unity skips such fields, so its clone
            // has its own, as the constructor made them.
            return value;
        }

        private static object CopyPlain(object value, Type type, Dictionary<Object, Object> map, int depth)
        {
            object copy = type.IsValueType ? value : Activator.CreateInstance(type, true);
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsStatic || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
                    if (f.DeclaringType.Assembly != s_EngineAssembly && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    if (type.IsValueType)
                    {
                        if (f.FieldType.IsValueType || f.FieldType == typeof(string)) continue;
                        f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
                        continue;
                    }
                    f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
                }
            }
            return copy;
        }

        // As the engine's serializer leaves them on a new component: serialized string fields "", arrays and lists empty,
        // [Serializable] class fields a new instance (object references stay null). Project-declared fields only.
        internal static void ApplySerializedDefaults(object target, int depth)
        {
            if (depth > 7) return;
            for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                if (t.Assembly == s_EngineAssembly) break;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsLiteral || f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    if (f.FieldType.IsValueType || f.GetValue(target) != null) continue;
                    object value = DefaultFor(f.FieldType, depth);
                    if (value != null) f.SetValue(target, value);
                }
            }
        }

        private static object DefaultFor(Type type, int depth)
        {
            if (type == typeof(string)) return string.Empty;
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 && IsSerializableElement(type.GetElementType()) ? Array.CreateInstance(type.GetElementType(), 0) : null;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableElement(type.GetGenericArguments()[0]) ? Activator.CreateInstance(type) : null;
            }
            if (IsPlainSerializableClass(type))
            {
                try
                {
                    object instance = Activator.CreateInstance(type, true);
                    ApplySerializedDefaults(instance, depth + 1);
                    return instance;
                }
                catch (MissingMethodException)
                {
                    return null;
                }
                catch (TargetInvocationException)
                {
                    return null;
                }
            }
            return null;
        }

        private static bool IsPlainSerializableClass(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.IsGenericType && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
                && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        private static bool IsSerializableElement(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                || (type.IsValueType && (type.Assembly == s_EngineAssembly || type.IsDefined(typeof(SerializableAttribute), false)))
                || IsPlainSerializableClass(type);
        }

        private static object CloneAsset(Object original)
        {
            // An asset that is not a GameObject is copied memberwise, so its lists, arrays and
            // nested objects stay shared with the original; Unity's Instantiate copies it through
            // serialization and gives the copy its own.
            MethodInfo mc = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            Object copy = (Object)mc.Invoke(original, null);
            copy.m_Destroyed = false;
            copy.m_DontDestroyOnLoad = false;
            return copy;
        }
    }
}
