/*
 * Keeps one Tab visible at a time by hiding the previous tab before showing the next.
 */
using UnityEngine;

namespace Assets.PrincessCastleStory.Scripts.Tabs
{
    public class TabManager : MonoBehaviour
    {
        public Tab startTab;
        Tab currentTab;

        internal void Awake()
        {
            // With no start tab, nothing is shown until ChangeTab is first called.
            if (startTab != null)
            {
                ChangeTab(startTab);
            }
        }

        public void ChangeTab(Tab tab)
        {
            if (currentTab != null)
            {
                currentTab.Hide();
            }
            // The tab must not be null; passing the current tab hides it and shows it again.
            currentTab = tab;
            currentTab.Show();
        }
    }
}
