/*
 * Keeps horse configurations in a list and serves them through the generic Context add, delete,
 * lookup and clear operations. Add and Delete hand the object to the base class first, then throw
 * if the list is null or the object is not a HorseConfiguration. Get parses the name as an integer
 * ID and scans the whole list. If nothing matches, it logs a warning and returns a new empty
 * configuration rather than null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Data.Common;

public class HorseConfigurationContext : Context {

    private readonly List<HorseConfiguration> _configurations;

    public HorseConfigurationContext() : base() {
        _configurations = new List<HorseConfiguration>();
    }

    /// <summary>
    /// Stores the given list reference, so later changes made through either side are shared; a
    /// null list makes every other member throw.
    /// </summary>
    public HorseConfigurationContext(List<HorseConfiguration> list) : base() {
        _configurations = list;
    }

    public override void Add(object objectToAdd) {
        base.Add(objectToAdd);

        if (_configurations == null) {
            throw new NullReferenceException("_configurations");
        }

        // The as cast gives null for any other type, and that is reported as a
        // NullReferenceException only after base.Add has already received the object.
        HorseConfiguration configuration = objectToAdd as HorseConfiguration;

        if (configuration == null) {
            throw new NullReferenceException("configuration");
        }

        _configurations.Add(configuration);
    }

    public override void Delete(object objectToDelete) {
        base.Delete(objectToDelete);

        if (_configurations == null) {
            throw new NullReferenceException("_configurations");
        }

        HorseConfiguration configuration = objectToDelete as HorseConfiguration;

        if (configuration == null) {
            throw new NullReferenceException("configuration");
        }

        _configurations.Remove(configuration);
    }

    public override object Get(string name) {
        if (_configurations == null) {
            throw new NullReferenceException("_configurations");
        }

        HorseConfiguration returnValue = null;

        // int.Parse throws a FormatException for non-numeric names such as "abc"; "7" selects the
        // configuration whose ID is 7.
        int id = int.Parse(name);
        foreach (var config in _configurations)
        {
            // The loop does not stop at the first hit, so with duplicate IDs the last matching
            // configuration in the list is returned.
            if (config.ID.Equals(id))
            {
                returnValue = config;
            }
        }

        if (returnValue == null)
        {
            Debug.LogWarning("The configuration is null, so I return a empty one.");
            returnValue = new HorseConfiguration();
        }

        return returnValue;
    }

    public override void DeleteAll() {
        if (_configurations == null) {
            throw new NullReferenceException("_configurations");
        }

        _configurations.Clear();
    }

    public override object[] GetAll() {
        if (_configurations == null) {
            throw new NullReferenceException("_configurations");
        }

        return _configurations.ToArray();
    }
}
