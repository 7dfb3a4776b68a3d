// Stand-in for UnityEngine.UI, TMPro and UnityEngine.SceneManagement: the UI components the game's
// scripts set. Nothing is drawn; the host prints their sprites and texts.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite { get; set; }
    }

    public class ScrollRect : Component
    {
        public float verticalNormalizedPosition { get; set; }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.SceneManagement
{
    //--- Lanrefen_MenuButtonLVL only names this namespace.
    internal static class SceneManager
    {
    }
}
