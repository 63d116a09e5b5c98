// Stand-in for the Unity engine's CanvasGroup: alpha, raycast blocking and interactability for a UI subtree.
namespace UnityEngine
{
    public sealed class CanvasGroup : UnityEngine.Behaviour
    {
        private float m_alpha = 1f;
        private bool m_blocksRaycasts = true;
        private bool m_interactable = true;

        public float alpha
        {
            get { return m_alpha; }
            set { m_alpha = Mathf.Clamp01(value); }
        }

        public bool blocksRaycasts
        {
            get { return m_blocksRaycasts; }
            set { m_blocksRaycasts = value; }
        }

        public bool interactable
        {
            get { return m_interactable; }
            set { m_interactable = value; }
        }
    }
}
