// Stand-in for the Unity engine's UnityEngine.UI.Graphic: the base of Image and Text, holding a colour.
namespace UnityEngine.UI
{
    // Unity allows one Graphic per GameObject.
    [DisallowMultipleComponent]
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
