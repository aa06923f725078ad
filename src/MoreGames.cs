/*
 * Opens the more-games URL when this object's Button is clicked. The URL is read once in Awake,
 * and the listener is registered only while the object is enabled.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using WelbeVel.Modules.Common;

/// <summary>
/// Hyperlinks to the more games page
/// </summary>
public class MoreGames : MonoBehaviour
{

    Button _button;

    private string _moreGamesUrl = string.Empty;

    void Awake()
    {
        _button = GetComponent<Button>();

        _moreGamesUrl = Global.MoreGameUrl;
    }

    void OnEnable()
    {
        _button.onClick.AddListener(onClick);
    }

    void OnDisable()
    {
        _button.onClick.RemoveListener(onClick);
    }

    public void onClick()
    {
        Application.OpenURL(_moreGamesUrl);
    }
}
