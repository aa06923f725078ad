/*
 * Builds and tracks one stall per horse and relays clicks from it. CreateNewStable instantiates
 * the stall and mane prefabs, fills in the door's ID and sprite, and registers the stall. A door
 * click is re-raised as OnDoorClick for the mediator. A horse click stores the current horse in
 * Persistance, shows the options canvas and plays a sound. Init must run before any stall is
 * added, because it creates the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;
using WelbeVel.Modules.Core.Views;

public class StableDoorsView : BaseView
{
    public event Action<int> OnDoorClick;

    [Header("Stable Prefab")]
    [SerializeField] private GameObject StablePrefab;
           [Header("Stable Prefab")]
    [SerializeField]
    private ManeContainer _maneContainer;
    [SerializeField] [Header("Stable List Parent")]
    private Transform _stableListParent;

    [Header("World Position of prefab stays")]
    [SerializeField] private bool _worldPositionStays;
        [Header("Options canvas")]
    [SerializeField]
    private CanvasGroup _options;
        [Header("Sound made when a horse is selected")]
    [SerializeField]
    private AudioSource _buttonSound;
    

    /// <summary>
    /// Holds every registered stall. Entries are added by AddStable and cleared by DestroyAll.
    /// </summary>
    private List<IStable> _stables;

    internal override void Init()
    {
        _stables = new List<IStable>();
    }

    internal override void CleanUp()
    {
        // Unsubscribes each stall but keeps the list, so the stalls can still be destroyed later.
        if(_stables!=null)
        foreach (IStable s in _stables)
        {
            if(s!=null)
                s.HorseClicked -= OnClicked;
        }
    }

    internal void CreateNewStable(BaseHorse baseHorse)
    {
        Debug.Log("Creating new stable: " + baseHorse.GetName());

        int id = baseHorse.GetID();        
        GameObject stableObj = Instantiate(StablePrefab);     
        IStable stable = stableObj.GetComponent<IStable>();
        // The mane prefab is chosen by the horse's mane ID, and its images are copied into the
        // stall's prefab before HorseFactory loads the horse into it.
        GameObject mane = Instantiate(_maneContainer.GetMane(baseHorse.GetManeID()));
        StableDoor door = stableObj.GetComponentInChildren<StableDoor>();
        Mane manescript = mane.GetComponent<Mane>();
        stable.Prefab.AddManeImages(manescript.GetManeImages());
        IHorse horse = HorseFactory.LoadHorse(baseHorse, stable.Prefab);

        // These checks run after both prefabs are instantiated, so a failure leaves those objects
        // in the scene.
        if (door == null) throw new NullReferenceException("door");
        if (horse == null)
            throw new NullReferenceException("horse");

        door.SetID(id);
        door.SetDoorSprite(HorseSpriteFactory.LoadSprite(HorseFactory.GetHorseConfiguration(baseHorse).DoorImageID));
        door.OnClick += DoorClicked;
        stable.SetStableDoor(door);
        // Without a parent, both the stall and its mane stay at the scene root.
        if (_stableListParent != null)
        {
            stableObj.transform.SetParent(_stableListParent, _worldPositionStays);   
            mane.transform.SetParent(stable.GetManeContainer().transform, _worldPositionStays);
        }
        AddStable(stable);
    }

    /// <summary>
    /// Unsubscribes and removes the stall from the list without destroying its GameObject.
    /// </summary>
    internal void RemoveStable(IStable stable)
    {
        if (stable == null) throw new ArgumentNullException("stable");
        stable.HorseClicked -= OnClicked;
        _stables.Remove(stable);
    }

    private void DoorClicked(int id)
    {
        if (OnDoorClick != null)
            OnDoorClick(id);
    }

    private void OnClicked(BaseHorse horse)
    {
        Persistance.SetCurrentHorse(horse);
        DisplayOptions(true);
        PlayClick();
    }
    private void PlayClick()
    {
        _buttonSound.Play();
    }
    /// <summary>
    /// Passing true shows the canvas and makes it clickable; false hides it and lets clicks pass
    /// through. Only true is used here.
    /// </summary>
    private void DisplayOptions(bool state)
    {
        _options.alpha = state? 1 : 0;
        _options.blocksRaycasts = state;
        _options.interactable = state;
    }

    private void AddStable(IStable stable)
    {
        if (stable == null) throw new ArgumentNullException("stable");
        stable.HorseClicked += OnClicked;
        _stables.Add(stable);
    }

    public void DestroyAll()
    {
        // Each entry is cast to Stable, so any other IStable implementation in the list throws
        // InvalidCastException.
        foreach (Stable stable in _stables)
        {
            Destroy(stable.gameObject);
        }
        _stables.Clear();
    }
}
