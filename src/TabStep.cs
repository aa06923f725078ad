/*
 * Moves through an ordered tab list in steps by way of a TabManager, wrapping or stopping at the
 * ends, and remembers the last direction for Continue.
 */
using Assets.PrincessCastleStory.Scripts.Tabs;
using UnityEngine;

public class TabStep : MonoBehaviour
{
    public TabManager _tabManager;
    public Tab[] _tabList;
    public int _tabPosition;
    public bool _loop;

    /// <summary>
    /// The last direction used; Continue repeats it and starts forward.
    /// </summary>
    private int m_step = 1;

    public void PreviousTab()
    {
        m_step = -1;
        Step(-1);
    }

    public void NextTab()
    {
        m_step = 1;
        Step(1);
    }

    /// <summary>
    /// With 3 tabs at position 2, Step(1) gives 3: looping sets it to 0, otherwise it reverts to 2.
    /// An overshoot wraps to the far end, not by the remainder.
    /// </summary>
    public void Step(int amount)
    {
        //Next step
        _tabPosition += amount;

        //Out of range in negative
        if (_tabPosition < 0)
        {
            //Loop restart
            if (_loop)
            {
                _tabPosition = _tabList.Length - 1;
            }
            //Else relieve
            else
            {
                _tabPosition -= amount;
            }
        }
        //Out of range in positive
        else if (_tabPosition >= _tabList.Length)
        {
            //Loop restart
            if (_loop)
            {
                _tabPosition = 0;
            }
            //Else relieve
            else
            {
                _tabPosition -= amount;
            }
        }

        //Change Tabs
        _tabManager.ChangeTab(_tabList[_tabPosition]);
    }

    public void SwitchTab(int i)
    {
        //Switch to
        _tabPosition = i;
        // i must be a valid index into _tabList; m_step is left unchanged.
        _tabManager.ChangeTab(_tabList[_tabPosition]);
    }

    public void Continue()
    {
        Step(m_step);
    }
}
