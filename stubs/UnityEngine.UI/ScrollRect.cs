// Stand-in for the Unity engine's UnityEngine.UI.ScrollRect: scroll position and velocity as plain state; nothing moves.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : MonoBehaviour
    {
        [SerializeField] float m_HorizontalNormalizedPosition;
        [SerializeField] float m_VerticalNormalizedPosition;
        [SerializeField] Vector2 m_Velocity;

        public float horizontalNormalizedPosition
        {
            get { return m_HorizontalNormalizedPosition; }
            // Only stores the value, whereas Unity's setter moves the content and its getter reads
            // the position back from the content.
            set { m_HorizontalNormalizedPosition = value; }
        }

        public float verticalNormalizedPosition
        {
            get { return m_VerticalNormalizedPosition; }
            set { m_VerticalNormalizedPosition = value; }
        }

        public Vector2 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; }
        }
    }
}
