// Stands in for Unity's player loop: the frame loop hosts and tests drive (StandIn is not Unity API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop of the Unity stand-in. RunFrame advances Time by one step (0.05 s) and runs, in Unity's
    /// order: pending scene loads, Start of newly live behaviours, Update, coroutines, Invoke/InvokeRepeating,
    /// LateUpdate, then destroys what Destroy queued during the frame.
    /// A registered GameObject resource is a prefab asset: never active, so nothing on it wakes (register the
    /// empty root first, then build under it, to keep Awake off the prefab); Instantiate clones it into the scene.
    /// </summary>
    public static class StandIn
    {
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly Dictionary<string, Object> s_Resources = new Dictionary<string, Object>();
        internal static readonly Dictionary<string, Object> s_Placeholders = new Dictionary<string, Object>();
        internal static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        internal static readonly List<KeyValuePair<string, AsyncOperation>> s_PendingScenes = new List<KeyValuePair<string, AsyncOperation>>();
        internal static readonly List<AsyncOperation> s_PendingOperations = new List<AsyncOperation>();
        private static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        private static readonly List<Object> s_PendingDestroy = new List<Object>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        private static bool s_InFrame;

        private sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public double Time;
            public double Rate;
            public bool Cancelled;
        }

        // ---- Host API ----

        public static void RunFrame()
        {
            s_InFrame = true;
            try
            {
                Time.s_FrameCount++;
                foreach (AsyncOperation op in s_PendingOperations)
                {
                    op.m_Done = true;
                }
                s_PendingOperations.Clear();
                LoadPendingScenes();
                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                {
                    if (mb.m_Live && !mb.m_Started && !mb.m_Destroyed)
                    {
                        mb.m_Started = true;
                        CallMagic(mb, "Start");
                    }
                }
                CallAll("Update");
                RunCoroutines();
                RunInvokes();
                CallAll("LateUpdate");
            }
            finally
            {
                s_InFrame = false;
            }
            foreach (Object obj in s_PendingDestroy.ToArray())
            {
                DestroyNow(obj);
            }
            s_PendingDestroy.Clear();
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                RunFrame();
            }
        }

        /// <summary>Destroys every object, forgets resources, scenes, coroutines and invokes; time back to 0.</summary>
        public static void Reset()
        {
            s_InFrame = false;
            foreach (GameObject go in s_Objects.ToArray())
            {
                if ((object)go.m_Transform.m_Parent == null)
                {
                    DestroyNow(go);
                }
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_PendingDestroy.Clear();
            s_Resources.Clear();
            s_Placeholders.Clear();
            s_Scenes.Clear();
            s_PendingScenes.Clear();
            s_PendingOperations.Clear();
            Time.s_FrameCount = 0;
        }

        /// <summary>What Resources.Load returns for that path. A GameObject becomes a prefab asset (never active).</summary>
        public static void RegisterResource(string path, Object asset)
        {
            GameObject go = asset as GameObject;
            if ((object)go != null)
            {
                bool was = go.activeInHierarchy;
                go.transform.AttachTo(null, true);
                go.m_IsAsset = true;
                HierarchyChanged(go, was);
            }
            s_Resources[path] = asset;
        }

        /// <summary>Run when SceneManager loads the scene of that name.</summary>
        public static void RegisterScene(string name, Action build)
        {
            s_Scenes[name] = build;
        }

        // ---- Object model ----

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour)
            {
                s_Behaviours.Add((MonoBehaviour)c);
            }
        }

        /// <summary>The most derived instance method of that name without parameters (private too).</summary>
        private static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> cache;
            if (!s_Methods.TryGetValue(type, out cache))
            {
                cache = new Dictionary<string, MethodInfo>();
                s_Methods[type] = cache;
            }
            MethodInfo found;
            if (cache.TryGetValue(name, out found))
            {
                return found;
            }
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == 0)
                    {
                        found = m;
                        break;
                    }
                }
            }
            cache[name] = found;
            return found;
        }

        /// <summary>Calls the method if the script has it; an exception is logged and the frame goes on, as in Unity.</summary>
        private static void CallMagic(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null)
            {
                return;
            }
            try
            {
                // The return value is dropped, so an IEnumerator Start only creates its enumerator
                // and runs none of its body here, while Unity runs such a Start as a coroutine.
                m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        private static void CallAll(string name)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Live && mb.m_Started && !mb.m_Destroyed)
                {
                    CallMagic(mb, name);
                }
            }
        }

        internal static void Awaken(MonoBehaviour mb)
        {
            if (!mb.m_Awoken && !mb.m_Destroyed)
            {
                mb.m_Awoken = true;
                CallMagic(mb, "Awake");
            }
        }

        internal static void EnableIfLive(MonoBehaviour mb)
        {
            if (!mb.m_Live && mb.m_Awoken && mb.m_Enabled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
            {
                mb.m_Live = true;
                CallMagic(mb, "OnEnable");
            }
        }

        internal static void Disable(MonoBehaviour mb, bool stopCoroutines)
        {
            if (mb.m_Live)
            {
                mb.m_Live = false;
                CallMagic(mb, "OnDisable");
            }
            if (stopCoroutines)
            {
                mb.StopAllCoroutines();
            }
        }

        /// <summary>After activeSelf or the parent changed: fire OnEnable or OnDisable down the tree if the hierarchy state flipped.</summary>
        internal static void HierarchyChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now && !wasActive)
            {
                Activate(go);
            }
            else if (!now && wasActive)
            {
                Deactivate(go);
            }
        }

        /// <summary>Awake (first time) and OnEnable for every behaviour active in the tree.</summary>
        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null)
                {
                    Awaken(mb);
                    EnableIfLive(mb);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                Activate(child.gameObject);
            }
        }

        private static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null)
                {
                    Disable(mb, true);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (child.gameObject.m_ActiveSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (s_InFrame)
            {
                s_PendingDestroy.Add(obj);
            }
            else
            {
                // Outside RunFrame the object goes at once, whereas Unity always delays Destroy
                // until after the current update loop.
                DestroyNow(obj);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
            {
                return;
            }
            GameObject go = obj as GameObject;
            if ((object)go != null)
            {
                if (go.activeInHierarchy)
                {
                    Deactivate(go);
                }
                if ((object)go.m_Transform.m_Parent != null)
                {
                    go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
                }
                DestroyTree(go);
                return;
            }
            Component c = obj as Component;
            if ((object)c != null)
            {
                // Passing a Transform removes it from its GameObject here, while Unity refuses to
                // destroy a Transform and logs an error instead.
                DestroyComponent(c);
                c.m_GameObject.m_Components.Remove(c);
                return;
            }
            obj.m_Destroyed = true;
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                DestroyComponent(c);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                DestroyTree(child.gameObject);
            }
            go.m_Destroyed = true;
            s_Objects.Remove(go);
        }

        private static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null)
            {
                Disable(mb, true);
                CancelInvoke(mb, null);
                if (mb.m_Awoken)
                {
                    CallMagic(mb, "OnDestroy");
                }
                s_Behaviours.Remove(mb);
            }
            c.m_Destroyed = true;
        }

        // ---- Coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.m_Owner = owner;
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            co.m_Done = true;
            s_Coroutines.Remove(co);
        }

        /// <summary>
        /// Runs the coroutine until its next yield; a yielded IEnumerator is pushed and run at once, anything else
        /// (the scripts yield null) waits for the next frame.
        /// </summary>
        private static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                if (co.m_Stack.Count == 0)
                {
                    StopCoroutine(co);
                    return;
                }
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    StopCoroutine(co);
                    return;
                }
                if (!more)
                {
                    co.m_Stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    co.m_Stack.Push((IEnumerator)y);
                    continue;
                }
                // A yielded WaitForSeconds, WaitForEndOfFrame or Coroutine therefore also resumes
                // one frame later, where Unity waits for that time, for the end of the frame or
                // for that coroutine to finish.
                co.m_YieldFrame = Time.s_FrameCount;
                return;
            }
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done)
                {
                    continue;
                }
                if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy)
                {
                    StopCoroutine(co);
                }
                else if (co.m_YieldFrame < Time.s_FrameCount)
                {
                    Step(co);
                }
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            InvokeEntry e = new InvokeEntry();
            e.Owner = owner;
            e.Method = method;
            e.Time = Time.timeAsDouble + time;
            e.Rate = rate;
            s_Invokes.Add(e);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.Owner == owner && (method == null || e.Method == method))
                {
                    e.Cancelled = true;
                    s_Invokes.Remove(e);
                }
            }
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
            {
                if (e.Owner == owner && e.Method == method)
                {
                    return true;
                }
            }
            return false;
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.Cancelled || Time.timeAsDouble + 1e-4 < e.Time)
                {
                    continue;
                }
                if (e.Rate > 0)
                {
                    e.Time += e.Rate;
                }
                else
                {
                    s_Invokes.Remove(e);
                }
                if (FindMethod(e.Owner.GetType(), e.Method) == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
                    continue;
                }
                CallMagic(e.Owner, e.Method);
            }
        }

        // ---- Scenes ----

        private static void LoadPendingScenes()
        {
            KeyValuePair<string, AsyncOperation>[] pending = s_PendingScenes.ToArray();
            s_PendingScenes.Clear();
            foreach (KeyValuePair<string, AsyncOperation> pair in pending)
            {
                Action build;
                if (s_Scenes.TryGetValue(pair.Key, out build))
                {
                    // The built objects are added beside everything already there, whereas Unity's
                    // LoadSceneAsync in its default single mode destroys the current scene's
                    // objects.
                    build();
                }
                // An unregistered name still completes here, while Unity logs an error and returns
                // null for a scene it cannot load.
                pair.Value.m_Done = true;
            }
        }
    }
}
