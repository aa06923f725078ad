// Stand-in for the Unity engine's UnityEngine.UI.Graphic: the base of Image and Text, holding a colour.
namespace UnityEngine.UI
{
    // As in Unity: one Graphic per object (a second AddComponent gives null), on a RectTransform.
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField] Color m_Color = Color.white;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }
}
