// Stand-in for the Unity engine's UI Image: shows a sprite, optionally partly filled.
namespace UnityEngine.UI
{
    public class Image : UnityEngine.UI.MaskableGraphic
    {
        private Sprite m_sprite;
        private float m_fillAmount = 1f;

        public Sprite sprite
        {
            get { return m_sprite; }
            set { m_sprite = value; }
        }

        public float fillAmount
        {
            get { return m_fillAmount; }
            set { m_fillAmount = Mathf.Clamp01(value); }
        }

        public void SetNativeSize()
        {
            if (m_sprite == null)
            {
                return;
            }
            Canvas parentCanvas = canvas;
            float referencePixelsPerUnit = parentCanvas != null ? parentCanvas.referencePixelsPerUnit : 100f;
            float scale = referencePixelsPerUnit / m_sprite.pixelsPerUnit;
            Rect pixels = m_sprite.rect;
            // The anchors are left as they are; Unity first sets anchorMax to anchorMin.
            rectTransform.sizeDelta = new Vector2(pixels.width * scale, pixels.height * scale);
        }
    }
}
