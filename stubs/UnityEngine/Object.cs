// Stands in for Unity: UnityEngine.Object (fake null, Instantiate, Destroy, FindObjectOfType) and the attributes scripts use.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Base of everything Unity owns. A destroyed Object compares equal to null, as in Unity.</summary>
    public class Object
    {
        private static int s_NextInstanceId;

        private string m_Name = "";
        private readonly int m_InstanceId = ++s_NextInstanceId;
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public HideFlags hideFlags { get; set; }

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

        public override bool Equals(object other)
        {
            return (other == null || other is Object) && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return m_InstanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        /// <summary>The scripts instantiate GameObjects only.</summary>
        public static Object Instantiate(Object original)
        {
            // The cast to GameObject means a component or any other Object throws
            // InvalidCastException here, whereas Unity clones a component's whole GameObject and
            // returns the matching component on the clone.
            return Cloner.Instantiate((GameObject)original, null);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)(Object)Cloner.Instantiate((GameObject)(Object)original, parent);
        }

        /// <summary>Inside a frame the object goes at the frame's end, as in Unity; between frames at once.</summary>
        public static void Destroy(Object obj)
        {
            StandIn.QueueDestroy(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            // GameObject is never one of a GameObject's components, so
            // FindObjectOfType<GameObject>() returns null here, while Unity returns an active
            // GameObject.
            foreach (GameObject go in StandIn.s_Objects)
            {
                T found = go.activeInHierarchy ? go.GetComponent<T>() : null;
                if ((object)found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    /// <summary>Makes a private field serialized (copied by Instantiate).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>AddComponent adds the required component first when it is missing.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// This attribute holds one type, and its usage leaves AllowMultiple off, so a class cannot
        /// carry it twice; Unity's RequireComponent also takes two or three types and may be
        /// repeated on a class.
        /// </summary>
        public readonly Type m_Type;

        public RequireComponent(Type requiredComponent)
        {
            m_Type = requiredComponent;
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
        private static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();

        internal static GameObject Instantiate(GameObject original, Transform parent)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CloneTree(original, map, pairs);
            root.name = original.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                CopyFields(pair.Key, pair.Value, map);
            }

            // As in Unity: under a parent the local pose is kept, else the original's world pose.
            Transform t = root.transform;
            if (!Object.IsNull(parent))
            {
                t.AttachTo(parent, false);
            }
            else if ((object)original.transform.m_Parent != null)
            {
                t.m_LocalPosition = original.transform.position;
                t.m_LocalRotation = original.transform.rotation;
            }
            StandIn.Activate(root);
            return root;
        }

        private static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name, src.transform is RectTransform);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            dst.layer = src.layer;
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
        private static List<FieldInfo> FieldsOf(Type t)
        {
            List<FieldInfo> list;
            if (s_Fields.TryGetValue(t, out list))
            {
                return list;
            }
            list = new List<FieldInfo>();
            bool skip = t == typeof(Object) || t == typeof(Component) || t == typeof(Transform)
                || t == typeof(GameObject) || t == typeof(MonoBehaviour);
            if (!skip)
            {
                bool engine = IsEngine(t);
                BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (engine || (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))))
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
                foreach (FieldInfo f in FieldsOf(t))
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

        /// <summary>The copy of a field's value; ok is false for what Unity does not serialize (the clone keeps its own).</summary>
        private static object CopyValue(object v, bool engine, Dictionary<object, object> map, out bool ok)
        {
            ok = true;
            // A null field stays null in the clone here, while Unity's serialization fills a null
            // field of a [Serializable] class type with a new instance.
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
            if (t.IsValueType || v is string)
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
                ok = false;
                return null;
            }
            if (IsEngine(t) || t.IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(t, true);
                // The copy is recorded in map, so every field that referenced one instance gets
                // the same copy here; Unity serializes plain [Serializable] class fields by value,
                // so each such field gets its own copy.
                map[v] = copy;
                CopyFields(v, copy, map);
                return copy;
            }
            if (engine)
            {
                return v;
            }
            ok = false;
            return null;
        }
    }
}
