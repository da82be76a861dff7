// Stands in for Unity: Time, Application, Debug, Resources and SceneManager (loads what StandIn registered).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static int s_FrameCount;

        internal static double timeAsDouble { get { return s_FrameCount * 0.05; } }

        /// <summary>Seconds since start: one fixed step (deltaTime) per frame run.</summary>
        public static float time { get { return (float)timeAsDouble; } }
        public static float deltaTime { get { return 0.05f; } }
    }

    public static class Application
    {
        /// <summary>Stand-in: set by the host or a test.</summary>
        public static string streamingAssetsPath { get; set; }

        /// <summary>Stand-in: set by the host or a test.</summary>
        public static string persistentDataPath { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    /// <summary>Done on the next frame.</summary>
    public class AsyncOperation
    {
        internal bool m_Done;

        public bool isDone { get { return m_Done; } }
    }

    /// <summary>Done on the next frame; asset is null until then.</summary>
    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;

        public Object asset { get { return m_Done ? m_Asset : null; } }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        /// <summary>What StandIn registered under that path, else a blank placeholder of the asked type (the same one each time).</summary>
        private static Object Load(string path, Type type)
        {
            Object asset;
            if (StandIn.s_Resources.TryGetValue(path, out asset))
            {
                return type.IsInstanceOfType(asset) ? asset : null;
            }
            string key = path + "|" + type.FullName;
            if (StandIn.s_Placeholders.TryGetValue(key, out asset))
            {
                return asset;
            }
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(GameObject))
            {
                GameObject go = new GameObject(name);
                go.m_IsAsset = true;
                asset = go;
            }
            else
            {
                asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
            }
            StandIn.s_Placeholders[key] = asset;
            return asset;
        }

        /// <summary>Every registered asset of that type at the path or in the folder under it (none registered: none).</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = path.TrimEnd('/') + "/";
            List<T> found = new List<T>();
            foreach (KeyValuePair<string, Object> pair in StandIn.s_Resources)
            {
                if ((pair.Key == path || pair.Key.StartsWith(folder)) && pair.Value is T)
                {
                    found.Add((T)pair.Value);
                }
            }
            return found.ToArray();
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            ResourceRequest request = new ResourceRequest();
            request.m_Asset = Load(path, typeof(T));
            StandIn.s_PendingOperations.Add(request);
            return request;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Builds the scene StandIn registered under that name on the next frame, as Unity does; nothing if none.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            StandIn.s_PendingScenes.Add(new KeyValuePair<string, AsyncOperation>(sceneName, op));
            return op;
        }
    }
}
