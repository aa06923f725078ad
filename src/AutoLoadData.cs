/*
 * Seeds saved data when none loads: on Awake it tries to load the game and then the purchases, and
 * for each load that fails it adds the preset horses or the default background IDs to Persistance
 * and saves at once, so the next start finds data.
 */
using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;

public class AutoLoadData : MonoBehaviour
{
    public Horse[] _newGamePreset;
    public int[] _defaultBackgroundIDs;

    private void Awake()
    {
        if (!Persistance.LoadGame())
        {
            Debug.Log("Load failed- creating new game");

            foreach (BaseHorse horse in _newGamePreset)
            {
                Debug.Log("Horse: " + horse.GetID());
                Persistance.AddHorse(horse);
            }
            Persistance.SaveGame();
        }

        if(!Persistance.LoadPurchases())
        {
            Debug.Log("Purchase Load failed");
            foreach(int backgroundID in _defaultBackgroundIDs)
            {
                Persistance.AddBackground(backgroundID);
            }
            Persistance.SavePurchase();
        }
    }
}
