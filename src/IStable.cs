using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;

/// <summary>
/// One stall of the stable, holding a horse prefab and its door.
/// </summary>
public interface IStable {
    event System.Action<BaseHorse> HorseClicked;
    HorsePrefab Prefab { get; }
    void SetStableDoor(IStableDoor door);
    GameObject GetManeContainer();
}

public interface IStableDoor {
}

public interface IStableCollection {
}

public enum CollectionAction {
    Added,
    Removed
}
