/*
 * Moves the blocker and then the chosen tab to the end of their sibling order, leaving the tab
 * last and the blocker just before it.
 */
using UnityEngine;

public class HighlightTab : MonoBehaviour
{
    public GameObject _blocker;

    public GameObject _startTab;

    private void Start()
    {
        if(_startTab != null)
        {
            SetTab(_startTab);
        }
    }

    public void SetTab(GameObject tab)
    {
        _blocker.transform.SetAsLastSibling();
        tab.transform.SetAsLastSibling();
    }
}
