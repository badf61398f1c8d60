// Stand-in for Unity's UnityEngine.SceneManagement: a plain replacement, since no registry serves
// the Unity engine. Loading a scene destroys the current objects; the host fills the new scene
// from sceneLoaded.
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.BuildIndex };

        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject go in Engine.objects.ToList()) Object.Destroy(go);
            Engine.BuildIndex = sceneBuildIndex;
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }
    }
}
