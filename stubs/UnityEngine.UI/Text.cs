// Stand-in for the Unity engine's UnityEngine.UI.Text: a label's string; draws nothing.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        [SerializeField] string m_Text = string.Empty;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }
}
