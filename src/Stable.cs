/*
 * Unity component for one stable slot. It forwards clicks on its button as a HorseClicked event
 * carrying the horse shown in its HorsePrefab, and saves the name when editing of the name field
 * ends. Listeners are added in OnEnable and removed in OnDisable, so the button and the prefab's
 * name field must be set before the object is enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.HorseBraiding.SaveLoad;

public class Stable : MonoBehaviour, IStable {

    IStableDoor _door;
    public Button _button;
    public GameObject _maneSpawnPoint;
    [SerializeField()]
    private HorsePrefab m_horsePrefab;

    public float scale = 1f;

    public event System.Action<BaseHorse> HorseClicked; 

    public IStableDoor Door {
        get {
            return _door;
        }
    }

    public HorsePrefab Prefab
    {
        get
        {
            return m_horsePrefab;
        }
        set
        {
            m_horsePrefab = value;
        }
    }

    public Button ShowOptionsButton {
        get {
            return _button;
        }
    }

    void OnEnable() {

        _button.onClick.AddListener(Clicked);
        m_horsePrefab.NameText.onEndEdit.AddListener(SaveName);
    }

    void OnDisable() {
        _button.onClick.RemoveListener(Clicked);
        m_horsePrefab.NameText.onEndEdit.RemoveListener(SaveName);
    }

    void Start() {
        // The uniform scale is applied once at Start, so later changes to scale have no effect.
        gameObject.transform.localScale = new Vector3(scale, scale, scale);
    }

    void Clicked() {
        HorseClicked.Invoke(m_horsePrefab.HorseBase);
    }

    public void SetStableDoor(IStableDoor door) {
        _door = door;
    }

    public void SaveName(string name)
    {
        // The name is set on the horse before saving, so the save includes the edited name.
        m_horsePrefab.HorseBase.SetName(name);
        m_horsePrefab.HorseBase.SaveHorse();
    }

    public GameObject GetManeContainer()
    {
        return _maneSpawnPoint;
    }
}
