// Stand-in for the Unity engine's UI module: state only, nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        Sprite overridden;
        public Sprite overrideSprite { get { return overridden != null ? overridden : sprite; } set { overridden = value; } }
        public Color color = Color.white;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}
