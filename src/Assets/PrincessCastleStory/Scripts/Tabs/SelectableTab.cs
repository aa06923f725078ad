/*
 * A tab that shows or hides its own GameObject and remembers which it did last.
 */
using UnityEngine;

namespace Assets.PrincessCastleStory.Scripts.Tabs
{
    public class SelectableTab : Tab
    {
        /// <summary>
        /// Starts false and changes only through Show and Hide, not through SetActive calls made
        /// elsewhere.
        /// </summary>
        bool m_active;

        public override bool ActiveState()
        {
            return m_active;
        }

        public override void Show()
        {
            m_active = true;
            gameObject.SetActive(true);
        }

        public override void Hide()
        {
            m_active = false;
            gameObject.SetActive(false);
        }
    }
}
