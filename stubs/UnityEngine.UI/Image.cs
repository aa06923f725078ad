// Stand-in for the Unity engine's UnityEngine.UI.Image: a sprite and its fill amount; draws nothing.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        // Kept within 0..1, as Unity does.
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }

        // Would size the rect to the sprite; there is no layout here.
        public virtual void SetNativeSize()
        {
        }
    }
}
