// Stand-in for Unity's uGUI (UnityEngine.UI): an Image's fill and a Text's text, drawn nowhere.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        float fill = 1f;

        /// <summary>Kept within 0..1, as Unity does.</summary>
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0f, 1f); } }
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
