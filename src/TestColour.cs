using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Applies the colour stored under ColourID to the Image on this object. It reloads every time the
/// object is enabled.
/// </summary>
public class TestColour : MonoBehaviour
{
	private Image _image;

	public string ColourID ="Body1";
	
	private void OnEnable()
	{
		_image = GetComponent<Image>();

		var colour = HorseColorFactory.LoadColor(ColourID);
		Debug.Log($"Colour Loaded : {colour}");
		_image.color = colour;
	}
}
