// Stand-in for the Unity engine's UnityEngine.UI.Selectable: the interactable state and target graphic of a control.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        [SerializeField] bool m_Interactable = true;
        [SerializeField] Graphic m_TargetGraphic;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public Graphic targetGraphic
        {
            get { return m_TargetGraphic; }
            set { m_TargetGraphic = value; }
        }

        public Image image
        {
            get { return m_TargetGraphic as Image; }
            set { m_TargetGraphic = value; }
        }

        // Like Unity, the target graphic defaults to the Graphic on the same object.
        protected virtual void Awake()
        {
            if (m_TargetGraphic == null)
            {
                m_TargetGraphic = GetComponent<Graphic>();
            }
        }

        public virtual bool IsActive()
        {
            return enabled && gameObject.activeInHierarchy;
        }

        // Off when this control or a CanvasGroup on it or a parent is not interactable.
        public virtual bool IsInteractable()
        {
            if (!m_Interactable)
            {
                return false;
            }
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
                {
                    if (!group.interactable)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
