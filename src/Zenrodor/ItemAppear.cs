/*
 * Shows or hides its GameObject and tracks a flag that starts true, so IsHidden reports true until
 * the first Display, whatever the object's starting state.
 */
using UnityEngine;

namespace Zenrodor
{
    public class ItemAppear : Item
    {
        private bool isHidden = true;

        public override void Display()
        {
            isHidden = false;
            gameObject.SetActive(true);
        }

        public override void Hide()
        {
            isHidden = true;
            gameObject.SetActive(false);
        }

        public override bool IsHidden()
        {
            return isHidden;
        }
    }
}
