// Stands in for Unity's engine: loading the scenes that the start registers by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>
        /// Each scene's builder makes its objects; a load then wakes them.
        /// </summary>
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out Action build)) throw new ArgumentException("No scene is registered as " + sceneName);
            Engine.objects.Clear();
            Engine.starting.Clear();
            active.name = sceneName;
            build();
            foreach (GameObject gameObject in Engine.objects.ToArray())
            {
                Engine.Wake(gameObject);
            }
        }
    }
}
