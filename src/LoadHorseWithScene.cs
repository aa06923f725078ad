/*
 * On Awake it builds the current saved horse from _horsePrefab through HorseFactory, sets its mane
 * ID to 0 and saves, so every load of this scene stores mane 0.
 */
using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;

public class LoadHorseWithScene : MonoBehaviour
{
    public HorsePrefab _horsePrefab;

    private IHorse m_horse;

    private void Awake()
    {
        InitHorse();
    }

    private void InitHorse()
    {
        m_horse = HorseFactory.LoadHorse(Persistance.GetCurrentHorse(), _horsePrefab);
        m_horse.HorseBase.SetManeID(0);
        m_horse.HorseBase.SaveHorse();
    }
}
