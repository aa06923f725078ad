/*
 * Receives a CreateNewStableSignal through strange injection on its [Inject] property.
 */
using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;

public class LoadHorseList : MonoBehaviour
{
    [Inject]
    public CreateNewStableSignal _createNewStableSignal { get; set; }

    public void SetHorses()
    {
        foreach (BaseHorse h in Persistance.HorseList)
        {
        }
    }
}
