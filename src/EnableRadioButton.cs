using UnityEngine;
using UnityEngine.UI;

public class EnableRadioButton : MonoBehaviour {
	public Toggle _toggleButton;
	/// <summary>
	/// OnEnable runs on every activation, so the toggle is clickable again each time this object is
	/// shown.
	/// </summary>
	private void OnEnable() {
	_toggleButton.interactable=true;
         }
} // end of the class EnableRadioButton
