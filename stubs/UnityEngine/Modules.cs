// Stand-ins for Unity's UI Text and SceneManager.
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
        public static void LoadScene(string sceneName)
        {
            // Loads at once here, where Unity finishes loading on the next frame.
            Engine.objects.Clear();
            Engine.coroutines.Clear();
            Engine.scenes[sceneName]();
        }
    }
}
