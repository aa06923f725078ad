/*
 * Keeps a list of stables and raises OnCollectionChanged for each add or removal that happens.
 */
using System;
using System.Collections.Generic;

public class StableCollection : IStableCollection {

    List<IStable> _stables;

    public StableCollection() {
        _stables = new List<IStable>();
    }

    public event System.Action<CollectionAction, IStable> OnCollectionChanged;

    public List<IStable> Stables {
        get {
            return _stables;
        }
    }

    public void Add(IStable stable) {
        if (stable == null) {
            throw new ArgumentNullException("stable");
        }

        // The event fires before the list changes, so handlers still see the old contents; a
        // duplicate stable is added and reported again.
        CollectionChanged(CollectionAction.Added, stable);

        _stables.Add(stable);
    }

    public void Remove(IStable stable) {
        if (stable == null) {
            throw new ArgumentNullException("stable");
        }

        // Removing a stable that is not in the list changes nothing and raises no event.
        if (_stables.Contains(stable)) {
            CollectionChanged(CollectionAction.Removed, stable);

            _stables.Remove(stable);
        }
    }

    void CollectionChanged(CollectionAction action, IStable stable) {
        if (OnCollectionChanged != null) {
            OnCollectionChanged(action, stable);
        }
    }
}
