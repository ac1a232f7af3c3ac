// Stand-in for UnityEngine.SceneManagement: a load takes effect at the end of the frame and builds
// the scene with the host's builder (Engine.SceneBuilder); scenes are in Engine.Scenes build order.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestScene(Engine.Scenes[sceneBuildIndex]);
        public static Scene GetActiveScene() =>
            new Scene { name = Engine.activeScene, buildIndex = Array.IndexOf(Engine.Scenes, Engine.activeScene) };
    }
}
