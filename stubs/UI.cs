// Stand-in for Unity's UI (UnityEngine.UI): the values that would be drawn are kept.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        private float m_fillAmount;
        public float fillAmount { get { return m_fillAmount; } set { m_fillAmount = Mathf.Clamp01(value); } }
    }

    public class Text : Component
    {
        public string text;
    }
}
