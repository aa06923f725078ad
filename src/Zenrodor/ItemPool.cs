/*
 * Shows one item of _itemList through its Show methods and tracks that item's index in
 * _currentItem, with -1 meaning none. The ShowItem overloads hide the current item before
 * displaying another, and they toggle it off when it is picked again. ShowItemUnconditional skips
 * that toggle, and SaveGirl uses it when loading.
 */
using UnityEngine;

namespace Zenrodor
{
    public class ItemPool : MonoBehaviour
    {
        private int _currentItem = -1;
        public int CurrentItem
        {
            get
            {
                return _currentItem;
            }
        }

        public Item[] _itemList;

        [Space]
        public bool _hideOnDoubleClick = true;

        /// <summary>
        /// Choosing the shown item again hides it, and -1 clears everything, unless
        /// _hideOnDoubleClick is off.
        /// </summary>
        public void ShowItem(int item)
        {
            if (item == -1)
            {
                if (!_hideOnDoubleClick)
                {
                    return;
                }

                HideCurrent();
                _currentItem = item;
                return;
            }

            if (_currentItem != -1)
            {
                // As in the Item overload, the toggle hides only with _hideOnDoubleClick.
                if (item == _currentItem && !_itemList[_currentItem].IsHidden())
                {
                    if (!_hideOnDoubleClick)
                    {
                        return;
                    }

                    // HideCurrent also resets _currentItem to -1, so picking item 2 twice hides it
                    // and a third pick shows it again.
                    HideCurrent();
                    return;
                }
            }

            HideCurrent();
            _currentItem = item;
            // item must be a valid index into _itemList.
            _itemList[item].Display();
        }

        public void ShowItem(Item item)
        {
            if (_currentItem != -1)
            {
                if (item == _itemList[_currentItem] && !_itemList[_currentItem].IsHidden())
                {
                    if (!_hideOnDoubleClick)
                    {
                        return;
                    }

                    HideCurrent();
                    return;
                }
            }

            for(int i=0; i<_itemList.Length; i++)
            {
                // An Item not in the list matches nothing, leaving the shown item and the index
                // unchanged.
                if (_itemList[i] == item)
                {
                    HideCurrent();
                    _currentItem = i;
                    item.Display();
                }
            }
        }

        public void ShowItemUnconditional(int item)
        {
            if (item == -1)
            {
                if (!_hideOnDoubleClick)
                {
                    return;
                }

                HideCurrent();
                _currentItem = -1;
                return;
            }

            HideCurrent();
            // Unlike ShowItem, reapplying the shown index displays it again instead of hiding it.
            _currentItem = item;
            _itemList[item].Display();
        }

        public void HideAll()
        {
            // Every item is hidden but _currentItem keeps its value; that item now reports hidden,
            // so a later ShowItem of the same index displays it instead of toggling.
            foreach(Item item in _itemList)
            {
                item.Hide();
            }
        }

        public void HideCurrent()
        {
            // Does nothing when no item is shown.
            if (_currentItem != -1)
            {
                _itemList[_currentItem].Hide();
                _currentItem = -1;
            }
        }
    }
}
