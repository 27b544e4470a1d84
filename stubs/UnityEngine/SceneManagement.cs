// Stand-in for Unity's scene loading: the host registers a builder for each scene name, where Unity reads the editor's scene files.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal string scene;
        public bool allowSceneActivation = true;
        /// <summary>
        /// Progress is fixed at 0.9 from the start, whereas Unity's climbs from 0 and holds at 0.9
        /// while activation is off.
        /// </summary>
        public float progress = 0.9f;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static List<GameObject> objects = new List<GameObject>();
        static string active;
        static AsyncOperation pending;

        public static Scene GetActiveScene() => new Scene { name = active };

        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

        public static AsyncOperation LoadSceneAsync(string sceneName) => pending = new AsyncOperation { scene = sceneName };

        internal static void LoadPending()
        {
            if (pending != null && pending.allowSceneActivation)
            {
                objects.ForEach(g => g.destroyed = true);
                objects.Clear();
                active = pending.scene;
                pending = null;
                scenes[active]();
            }
        }
    }
}
