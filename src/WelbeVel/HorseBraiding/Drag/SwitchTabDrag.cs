/*
 * On a drag reaction, toggles a tab: hides _tabSelect if it reports active, otherwise asks the
 * TabManager to switch to it; in both cases the dragged Target is then destroyed.
 */
using Assets.PrincessCastleStory.Scripts.Tabs;
using UnityEngine;

namespace WelbeVel.HorseBraiding.Drag
{
    public class SwitchTabDrag : BaseDragReaction
    {

        public TabManager _tabManager;
        public Tab _tabSelect;

        public override void DragReaction()
        {
            SwitchTab();
        }

        void SwitchTab()
        {
            if (_tabSelect.ActiveState() == true)
            {
                HideSelectedTab();
            }
            else
            {
                ActivateSelectedTab();
            }

        }

        void ActivateSelectedTab()
        {
            _tabManager.ChangeTab(_tabSelect);
            Destroy(Target);
        }

        void HideSelectedTab()
        {
            _tabSelect.Hide();
            Destroy(Target);
        }
    }
}
