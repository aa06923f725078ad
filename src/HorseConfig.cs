/*
 * Persists the unlocked-horse count in PlayerPrefs, default 0; writes clamp to 0..GetMaxHorses(),
 * so with 5 horses, 7 stores 5.
 */
using UnityEngine;

public static class HorseConfig {
    /// CONST
    const string HORSE_UNLOCKED_KEY = "HorseUnlockedKey";

    public static int HorsesUnlocked { 
        get {
            return PlayerPrefs.GetInt(HORSE_UNLOCKED_KEY, 0);
        }
        set {
            PlayerPrefs.SetInt(HORSE_UNLOCKED_KEY, Mathf.Clamp(value, 0, HorseFactory.GetMaxHorses()));
        } 
    }
}
