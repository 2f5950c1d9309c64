// Stand-in for the Unity engine, not the engine itself: only what the scripts in src/ and the
// example call, so that they build and run outside Unity.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Not a Unity member: the scene a script asked to load, else null, for the host to read.
        /// </summary>
        public static string requestedScene { get; internal set; }

        public static void LoadScene(string sceneName)
        {
            requestedScene = sceneName;
        }
    }
}
