/*
 * Shows one tab and hides the other whenever the toggle's value changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleTabs : MonoBehaviour {

	public Toggle _toggle;
	public Tab _on;
	public Tab _off;

	void Start () {
		// The toggle's initial state is not applied until its first change.
		_toggle.onValueChanged.AddListener(ToggleTab);
	}
	
	public void ToggleTab(bool check)
	{
		if(check)
		{
			_on.Show();
			_off.Hide();
		}
		else
		{
			_on.Hide();
			_off.Show();
		}
	}
}
