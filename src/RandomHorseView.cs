/*
 * Sells a random horse for tokens, then shows either a success notification or a not-enough-tokens
 * notification.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.HorseBraiding.SaveLoad;

public class RandomHorseView : View
{
    [Inject] public CreateNewStableSignal _createNewStableSignal { get; set; }

    public Button _button;
    public GameObject _horseNotification;
    public GameObject _showTokenNotification;
    public Text _text;
    public int _tokenPrice = 3;

    public void GiveHorse()
    {
        // A horse is granted only when RemoveTokens returns true; otherwise the token notification
        // is shown.
        if (Persistance.RemoveTokens(_tokenPrice))
        {
            Horse horse = new Horse();
            // Integer Random.Range excludes the maximum, e.g. a maximum of 5 gives IDs 0 to 4.
            horse.SetID(Random.Range(0, HorseFactory.GetMaxHorses()));
            Persistance.AddHorse(horse);
            // The stable is told about the horse before the save, and the token label is refreshed
            // after it.
            _createNewStableSignal.Dispatch(horse);
            Persistance.SaveGame();

            _text.text = Persistance.GetTokens().ToString();
            ShowHorseNotification();
        }
        else
        {
            ShowTokenNotification();
        }
    }

    private void ShowHorseNotification()
    {
        _horseNotification.SetActive(true);
    }

    private void ShowTokenNotification()
    {
        _showTokenNotification.SetActive(true);
    }
}
