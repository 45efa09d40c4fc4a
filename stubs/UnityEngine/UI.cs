// Stand-ins for UnityEngine.UI (Text, Image, Button, Slider) and UnityEngine.EventSystems: what the
// game's scripts read and set; nothing is drawn.
namespace UnityEngine
{
    public enum TextAnchor
    {
        MiddleLeft,
        MiddleCenter,
        MiddleRight
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public TextAnchor alignment = TextAnchor.MiddleCenter;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public class AsyncOperation
    {
    }

    public static class SceneManager
    {
        /// <summary>The scene the host registered under sceneName replaces the current one at the frame's end.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Host.LoadSceneLater(sceneName);
            return new AsyncOperation();
        }
    }
}
