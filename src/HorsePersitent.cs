/*
 * Holds a horse's ID, name and braiding steps, and saves or loads the name in PlayerPrefs under a
 * key built from the ID. SaveAll and LoadAll run the name step and then the braiding-style step,
 * in that order.
 */
using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;

public class HorsePersitent : IHorsePersitent {
    private const string HORSE_NAME_KEY = "_Name";
    private const string HORSE_BRAIDING_STYLE_KEY = "_BraidingStyle";

    private int _id;
    private string _name;
    private BraidingStep[] _braidingStyles;

    public HorsePersitent(int id, string name, BraidingStep[] braidingStyles) {
        _id = id;
        SetName(name);
        SetBraidingStyle(braidingStyles);
    }

    public int Id {
        get {
            return _id;
        }
    }

    public string Name {
        get {
            return _name;
        }
    }

    public BraidingStep[] BraidingStyles {
        get {
            return _braidingStyles;
        }
    }

    public void SetName(string name, bool overrideName = false) {
        this._name = name;
    }

    public void SetBraidingStyle(BraidingStep[] braidingStyles) {
        this._braidingStyles = braidingStyles;
    }

    public void SaveAll() {
        SaveName();
        SaveBraidingStyle();
    }

    public void LoadAll() {
        LoadName();
        LoadBraidingStyle();
    }

    public void SaveName() {
        PlayerPrefs.SetString(ConstructNameKey(HORSE_NAME_KEY), _name);
    }

    public void SaveBraidingStyle() {
    }

    public void LoadName() {
        // If no entry exists for this ID, GetString returns its default value, and that overwrites
        // the name currently held.
        _name = PlayerPrefs.GetString(ConstructNameKey(HORSE_NAME_KEY));
    }

    public void LoadBraidingStyle() {
    }

    private string ConstructNameKey(string key) {
        // For ID 3 and key "_Name" this gives "3_Name", so each horse ID has its own PlayerPrefs
        // entry.
        return string.Format("{0}{1}", _id, key);
    }

    private string ConstructBraidingKey(string key) {
        return string.Format("{0}{1}", _id, key);
    }
}
