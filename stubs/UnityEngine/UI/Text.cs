// Stand-in for the Unity engine's UI Text: a string shown on screen (the look command prints it).
namespace UnityEngine.UI
{
    public class Text : UnityEngine.UI.MaskableGraphic
    {
        private string m_text = string.Empty;

        public virtual string text
        {
            get { return m_text; }
            set { m_text = value ?? string.Empty; }
        }
    }
}
