// Stands in for the Unity engine (not rebuilt here): scenes are recorded by name; the host builds
// their objects.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int handle { get; }

        internal Scene(string name, int handle)
        {
            this.name = name;
            this.handle = handle;
        }

        public GameObject[] GetRootGameObjects()
        {
            int handle = this.handle;
            return GameObject.all.Where(g => g.scene.handle == handle && g.transform.parent == null).ToArray();
        }
    }

    public static class SceneManager
    {
        static Scene active;
        static int scenesMade;

        public static void LoadScene(string sceneName)
        {
            // The active scene changes at once in this stub. Unity finishes LoadScene in the next
            // frame and unloads the old scene's objects itself.
            active = CreateScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static Scene CreateScene(string sceneName)
        {
            return new Scene(sceneName, ++scenesMade);
        }

        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            go.scene = scene;
        }
    }
}
