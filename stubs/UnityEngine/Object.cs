// Stands in for Unity: UnityEngine.Object (fake null, Instantiate, Destroy, FindObjectOfType) and the attributes scripts use.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>Base of everything Unity owns. A destroyed Object compares equal to null, as in Unity.</summary>
    public class Object
    {
        private static int s_NextInstanceId;

        private string m_Name = "";
        private int m_InstanceId = ++s_NextInstanceId;
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public HideFlags hideFlags { get; set; }

        internal void InitCopy()
        {
            m_InstanceId = ++s_NextInstanceId;
            m_Name = "";
        }

        public int GetInstanceID()
        {
            return m_InstanceId;
        }

        internal static bool IsNull(Object o)
        {
            return (object)o == null || o.m_Destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x);
            bool yNull = IsNull(y);
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null && !(other is Object))
            {
                return false;
            }
            return this == o;
        }

        public override int GetHashCode()
        {
            return m_InstanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        // ---- Instantiate ----

        public static Object Instantiate(Object original)
        {
            return Cloner.Instantiate(original, null, false, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return Cloner.Instantiate(original, parent, false, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            return Cloner.Instantiate(original, parent, instantiateInWorldSpace, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Cloner.Instantiate(original, null, true, true, position, rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return Cloner.Instantiate(original, parent, true, true, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, parent);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Instantiate((Object)original, parent, worldPositionStays);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation, parent);
        }

        // ---- Destroy ----

        /// <summary>Inside a frame the object goes at the frame's end, as in Unity; between frames at once.</summary>
        public static void Destroy(Object obj)
        {
            StandIn.QueueDestroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            StandIn.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            StandIn.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
        }

        // ---- Find ----

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in StandIn.s_Objects)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    return go;
                }
                Component c = go.GetComponent(type);
                if (!IsNull(c))
                {
                    return c;
                }
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in StandIn.s_Objects)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.m_Components)
                {
                    if (c is T)
                    {
                        found.Add((T)(Object)c);
                    }
                }
            }
            return found.ToArray();
        }
    }

    /// <summary>Makes a private field serialized (copied by Instantiate).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    /// <summary>AddComponent adds the listed components first when they are missing.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public Type m_Type1;
        public Type m_Type2;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }

        public RequireComponent(Type requiredComponent, Type requiredComponent2)
        {
            m_Type0 = requiredComponent;
            m_Type1 = requiredComponent2;
        }

        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3)
        {
            m_Type0 = requiredComponent;
            m_Type1 = requiredComponent2;
            m_Type2 = requiredComponent3;
        }
    }

    /// <summary>
    /// Instantiate: clones a GameObject tree with its components. Engine components copy all their state;
    /// script fields copy as Unity serializes them (public or [SerializeField], not readonly, not [NonSerialized]).
    /// References to objects inside the tree point at the clones. Event listeners bound to objects in the tree
    /// are rebound to the clones (as an inspector-wired event would be).
    /// </summary>
    internal static class Cloner
    {
        private static readonly Dictionary<Type, List<System.Reflection.FieldInfo>> s_Fields = new Dictionary<Type, List<System.Reflection.FieldInfo>>();

        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, bool setPose, Vector3 position, Quaternion rotation)
        {
            if (Object.IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject srcRoot = original as GameObject;
            if ((object)srcRoot == null && original is Component)
            {
                srcRoot = ((Component)original).gameObject;
            }
            if ((object)srcRoot == null)
            {
                Object copy = (Object)CopyPlain(original, true, map);
                copy.name = original.name + "(Clone)";
                return copy;
            }

            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CloneTree(srcRoot, map, pairs);
            root.name = srcRoot.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                CopyFields(pair.Key, pair.Value, map);
            }

            Transform t = root.transform;
            if (setPose)
            {
                t.m_LocalPosition = position;
                t.m_LocalRotation = rotation;
            }
            else if ((object)srcRoot.transform.m_Parent != null)
            {
                t.m_LocalPosition = srcRoot.transform.position;
                t.m_LocalRotation = srcRoot.transform.rotation;
            }
            if (!Object.IsNull(parent))
            {
                if (!worldSpace && !setPose)
                {
                    t.m_LocalPosition = srcRoot.transform.m_LocalPosition;
                    t.m_LocalRotation = srcRoot.transform.m_LocalRotation;
                }
                t.AttachTo(parent, worldSpace);
            }
            StandIn.Activate(root);
            return (Object)map[original];
        }

        private static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name, src.transform is RectTransform);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            dst.layer = src.layer;
            dst.tag = src.tag;
            dst.hideFlags = src.hideFlags;
            map[src] = dst;
            Transform st = src.transform;
            Transform dt = dst.transform;
            dt.m_LocalPosition = st.m_LocalPosition;
            dt.m_LocalRotation = st.m_LocalRotation;
            dt.m_LocalScale = st.m_LocalScale;
            map[st] = dt;
            pairs.Add(new KeyValuePair<Component, Component>(st, dt));
            for (int i = 1; i < src.m_Components.Count; i++)
            {
                Component sc = src.m_Components[i];
                Component dc = (Component)Activator.CreateInstance(sc.GetType(), true);
                dc.m_GameObject = dst;
                dst.m_Components.Add(dc);
                StandIn.Register(dc);
                map[sc] = dc;
                pairs.Add(new KeyValuePair<Component, Component>(sc, dc));
            }
            foreach (Transform child in st.m_Children)
            {
                GameObject dc = CloneTree(child.gameObject, map, pairs);
                dc.transform.m_Parent = dt;
                dt.m_Children.Add(dc.transform);
            }
            return dst;
        }

        private static bool IsEngine(Type t)
        {
            return t.Assembly == typeof(Object).Assembly;
        }

        /// <summary>Fields copied from a level of the type chain; the object model's own bookkeeping is not.</summary>
        private static List<System.Reflection.FieldInfo> FieldsOf(Type t)
        {
            List<System.Reflection.FieldInfo> list;
            if (s_Fields.TryGetValue(t, out list))
            {
                return list;
            }
            list = new List<System.Reflection.FieldInfo>();
            bool skip = t == typeof(Object) || t == typeof(Component) || t == typeof(Transform)
                || t == typeof(GameObject) || t == typeof(MonoBehaviour);
            if (!skip)
            {
                bool engine = IsEngine(t);
                System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
                foreach (System.Reflection.FieldInfo f in t.GetFields(flags))
                {
                    if (engine)
                    {
                        list.Add(f);
                    }
                    else if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                    {
                        list.Add(f);
                    }
                }
            }
            s_Fields[t] = list;
            return list;
        }

        private static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                bool engine = IsEngine(t);
                foreach (System.Reflection.FieldInfo f in FieldsOf(t))
                {
                    bool ok;
                    object v = CopyValue(f.GetValue(src), engine, map, out ok);
                    if (ok)
                    {
                        f.SetValue(dst, v);
                    }
                }
            }
        }

        private static object CopyValue(object v, bool engine, Dictionary<object, object> map, out bool ok)
        {
            ok = true;
            if (v == null)
            {
                return null;
            }
            Type t = v.GetType();
            if (v is Object)
            {
                object mapped;
                return map.TryGetValue(v, out mapped) ? mapped : v;
            }
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType)
            {
                return v;
            }
            if (v is Delegate)
            {
                if (!engine)
                {
                    ok = false;
                    return null;
                }
                Delegate result = null;
                foreach (Delegate d in ((Delegate)v).GetInvocationList())
                {
                    object target;
                    Delegate one = d;
                    if (d.Target is Object && map.TryGetValue(d.Target, out target))
                    {
                        one = Delegate.CreateDelegate(d.GetType(), target, d.Method);
                    }
                    result = Delegate.Combine(result, one);
                }
                return result;
            }
            object done;
            if (map.TryGetValue(v, out done))
            {
                return done;
            }
            if (v is Array)
            {
                Array src = (Array)v;
                Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
                map[v] = dst;
                for (int i = 0; i < src.Length; i++)
                {
                    bool itemOk;
                    dst.SetValue(CopyValue(src.GetValue(i), engine, map, out itemOk), i);
                }
                return dst;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                System.Collections.IList src = (System.Collections.IList)v;
                System.Collections.IList dst = (System.Collections.IList)Activator.CreateInstance(t);
                map[v] = dst;
                foreach (object item in src)
                {
                    bool itemOk;
                    dst.Add(CopyValue(item, engine, map, out itemOk));
                }
                return dst;
            }
            if (v is System.Collections.IDictionary)
            {
                if (!engine)
                {
                    ok = false;
                    return null;
                }
                System.Collections.IDictionary src = (System.Collections.IDictionary)v;
                System.Collections.IDictionary dst = (System.Collections.IDictionary)Activator.CreateInstance(t);
                map[v] = dst;
                foreach (System.Collections.DictionaryEntry e in src)
                {
                    bool itemOk;
                    dst[e.Key] = CopyValue(e.Value, engine, map, out itemOk);
                }
                return dst;
            }
            if (IsEngine(t) || t.IsDefined(typeof(SerializableAttribute), false))
            {
                return CopyPlain(v, IsEngine(t), map);
            }
            if (engine)
            {
                return v;
            }
            ok = false;
            return null;
        }

        private static object CopyPlain(object v, bool engine, Dictionary<object, object> map)
        {
            Type t = v.GetType();
            object copy = t.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            if (copy is Object)
            {
                ((Object)copy).InitCopy();
            }
            map[v] = copy;
            CopyFields(v, copy, map);
            return copy;
        }
    }
}
