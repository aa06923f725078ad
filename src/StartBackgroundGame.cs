/*
 * Gives UI events separate calls to hide one or two objects and to show another; the second object
 * to hide is optional.
 */
using UnityEngine;

public class StartBackgroundGame : MonoBehaviour
{
    public GameObject _hideObject;
    public GameObject _hideOther;
    public GameObject _showObject;

    public void HideObjects()
    {
        _hideObject.SetActive(false);
        if (_hideOther != null) _hideOther.SetActive(false);
    }

    public void ShowObject()
    {
        _showObject.SetActive(true);
    }

}
