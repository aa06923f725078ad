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

		// LoadColor parses hex, so the ID's hex value is taken from the database's colour codes; an
		// unknown ID is parsed as it is.
		var code = System.Array.Find(((DatabaseContainer)Resources.Load("DatabaseContainer")).GetCachedDatabase().ColorCodes, c => c.ColorID == ColourID);
		var colour = HorseColorFactory.LoadColor(code != null ? code.HexValue : ColourID);
		Debug.Log($"Colour Loaded : {colour}");
		_image.color = colour;
	}
}
