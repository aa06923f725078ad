/*
 * Abstract item that ItemPool shows and hides through Display, Hide and IsHidden.
 */
using UnityEngine;

namespace Zenrodor
{
    public abstract class Item : MonoBehaviour
    {
        public abstract void Display();

        public abstract void Hide();

        public abstract bool IsHidden();

    }
}
