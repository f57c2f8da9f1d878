// Stand-in for Unity's SceneManager (not Unity's code): LoadScene changes the scene at the end of the
// frame; the Host API says which objects a scene name builds.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name) { this.name = name; }
        public string name { get; }
    }

    public static class SceneManager
    {
        internal static Scene active = new Scene("");
        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
    }
}

// Namespaces that scripts name in `using` lines and take nothing from: one plain type each.
namespace UnityEngine.SocialPlatforms { public interface ILocalUser { } }
namespace UnityEngine.Tilemaps { public class Tilemap : Component { } }
namespace UnityEngine.UIElements { public class VisualElement { } }
