// Stand-in for Unity's scene loading (UnityEngine.SceneManagement). The host hands in the code that
// builds each scene, as Unity would load it from the build settings.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action<int> buildScene;
        public static string[] sceneNames;
        public static int activeSceneIndex = -1;

        /// <summary>
        /// Drops the old scene's objects, has the host build the new one, then wakes its active
        /// behaviours. Start and Update follow in the frames after.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.objects.Clear();
            Engine.loads.Clear();
            Engine.levelToLoad = -1;
            Engine.building = true;
            buildScene(sceneBuildIndex);
            Engine.building = false;
            activeSceneIndex = sceneBuildIndex;
            Engine.AwakeActive();
        }
    }
}
