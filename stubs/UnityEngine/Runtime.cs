// Stands in for Unity: Time, Application, Debug, Resources and SceneManager (loads what StandIn registered).
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        internal static int s_FrameCount;
        private static readonly Stopwatch s_Clock = Stopwatch.StartNew();

        internal static double timeAsDouble { get { return s_FrameCount * 0.05; } }

        /// <summary>Seconds since start: one fixed step (deltaTime) per frame run.</summary>
        public static float time { get { return (float)timeAsDouble; } }
        public static float deltaTime { get { return 0.05f; } }
        public static int frameCount { get { return s_FrameCount; } }
        public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
    }

    public static class Application
    {
        /// <summary>Stand-in: set by the host or a test.</summary>
        public static string streamingAssetsPath { get; set; }

        /// <summary>Stand-in: set by the host or a test.</summary>
        public static string persistentDataPath { get; set; }

        public static bool isPlaying { get { return true; } }

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void Log(object message, Object context)
        {
            Log(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogWarning(object message, Object context)
        {
            LogWarning(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogError(object message, Object context)
        {
            LogError(message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            LogWarning(string.Format(format, args));
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            LogError(string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("Exception: " + exception);
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;

        public bool isDone { get { return m_Done; } }
        public float progress { get { return m_Done ? 1f : 0f; } }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
    }

    /// <summary>Done on the next frame; asset is null until then.</summary>
    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;

        public Object asset { get { return m_Done ? m_Asset : null; } }
    }

    public static class Resources
    {
        private static readonly System.Collections.Generic.Dictionary<string, Object> s_Placeholders =
            new System.Collections.Generic.Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        /// <summary>What StandIn registered under that path, else a blank placeholder of the asked type (the same one each time).</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            if (StandIn.s_Resources.TryGetValue(path, out asset))
            {
                if (systemTypeInstance.IsInstanceOfType(asset))
                {
                    return asset;
                }
                if (asset is GameObject && typeof(Component).IsAssignableFrom(systemTypeInstance))
                {
                    return ((GameObject)asset).GetComponent(systemTypeInstance);
                }
                return null;
            }
            string key = path + "|" + systemTypeInstance.FullName;
            if (s_Placeholders.TryGetValue(key, out asset) && !Object.IsNull(asset))
            {
                return asset;
            }
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject) || typeof(Component).IsAssignableFrom(systemTypeInstance))
            {
                GameObject go = new GameObject(name);
                go.m_IsAsset = true;
                asset = systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject) ? (Object)go : go.AddComponent(systemTypeInstance);
            }
            else
            {
                asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
                asset.name = name;
            }
            s_Placeholders[key] = asset;
            return asset;
        }

        /// <summary>Every registered asset of that type at the path or in the folder under it (none registered: none).</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = path.TrimEnd('/') + "/";
            System.Collections.Generic.List<T> found = new System.Collections.Generic.List<T>();
            foreach (System.Collections.Generic.KeyValuePair<string, Object> pair in StandIn.s_Resources)
            {
                if ((pair.Key == path || pair.Key.StartsWith(folder)) && pair.Value is T)
                {
                    found.Add((T)pair.Value);
                }
            }
            return found.ToArray();
        }

        public static ResourceRequest LoadAsync(string path)
        {
            return LoadAsync(path, typeof(Object));
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            return LoadAsync(path, typeof(T));
        }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest request = new ResourceRequest();
            request.m_Asset = Load(path, type);
            StandIn.s_PendingOperations.Add(request);
            return request;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.m_Done = true;
            return op;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string m_Name;

        public string name { get { return m_Name; } }
    }

    public static class SceneManager
    {
        internal static string s_ActiveScene = "";

        /// <summary>Builds the scene StandIn registered under that name on the next frame, as Unity does; nothing if none.</summary>
        public static void LoadScene(string sceneName)
        {
            StandIn.s_PendingScenes.Add(new System.Collections.Generic.KeyValuePair<string, AsyncOperation>(sceneName, null));
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            StandIn.s_PendingScenes.Add(new System.Collections.Generic.KeyValuePair<string, AsyncOperation>(sceneName, op));
            return op;
        }

        public static Scene GetActiveScene()
        {
            Scene scene = new Scene();
            scene.m_Name = s_ActiveScene;
            return scene;
        }
    }
}
