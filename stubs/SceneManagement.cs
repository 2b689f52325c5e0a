// Stand-in of the engine's scene loading: the scenes are the ones the start registers in Engine.Scenes.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Applies at the end of the frame, as in the engine.
        public static void LoadScene(string sceneName)
        {
            if (!Engine.Scenes.ContainsKey(sceneName))
                throw new System.ArgumentException("Scene '" + sceneName + "' is not in the build settings");
            Engine.pendingScene = sceneName;
        }

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
