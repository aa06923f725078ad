/*
 * Builds a horse prefab from the configuration stored for a horse's ID. Instantiation must be
 * called first: it stores the repository and counts its configurations once, and HorseConfig uses
 * that count as the unlock limit. LoadHorse looks the configuration up, creates the persistent
 * data, body and mane and hands them to the prefab, adds markings and spots when their IDs are
 * present, and finally links the prefab back to the source horse. A missing configuration or
 * sprite raises an exception.
 */
using UnityEngine;
using System;
using WelbeVel.HorseBraiding.SaveLoad;

public static class HorseFactory {

    /// <summary>
    /// Public and static, so the repository is shared by every caller.
    /// </summary>
    public static IHorseConfigurationRepository _configurationRepository;

    private static int _maxHorses;

    public static void Instantiation(IHorseConfigurationRepository configurationRepository)
    {
        Debug.Log("Configuration Repository - "+configurationRepository);
        _configurationRepository = configurationRepository;
        // GetAll() is read only here, so the count reflects the repository at the time of this
        // call.
        _maxHorses = _configurationRepository.GetAll().Length;
    }

    public static int GetMaxHorses()
    {
        return _maxHorses;
    }

    public static HorseConfiguration GetHorseConfiguration(BaseHorse horse)
    {
        return GetConfig(horse.GetID().ToString());
    }

    public static IHorse LoadHorse(BaseHorse horse, IHorse horsePrefab)
    {
        if (horse == null)
        {
            throw new ArgumentNullException("Base Horse");
        }

        HorseConfiguration config = GetConfig(horse.GetID().ToString());

        return GetHorse(config, horsePrefab, horse);
    }

    private static IHorse GetHorse(HorseConfiguration config, IHorse horsePrefab, BaseHorse horse) {
        if (config == null) {
            throw new ArgumentNullException("config");
        }

        string name = horse.GetName();
        // Only string.Empty falls back to the configured name; a null name from GetName is kept.
        if (name == string.Empty)
        {
            name = config.HorseName;
        }

        IHorsePersitent persitent = GetPersistent(config.ID, name, config.BraidingStyles);

        IHorseBody body = GetHorseBody(config.BodyImageIDs, config.BodyColor);

        IHorseMane mane = GetMane(config.ManeColor);

        // Body, mane and persistent data go in first; the optional parts are then set on the
        // already instantiated prefab.
        horsePrefab.Instantiation(body, mane, persitent);

        // Both IDs must be non-empty; with only one present, no markings are set.
        if (!string.IsNullOrEmpty(config.MarkingsHeadImageID) && !string.IsNullOrEmpty(config.MarkingsBodyImageID))
        {
            IHorseMarkings markings = GetMarkings(config.MarkingsHeadImageID, config.MarkingsBodyImageID, config.MarkingsColor);
            horsePrefab.SetHorseMarkings(markings);
        }

        // Spots are optional in the same way.
        if (!string.IsNullOrEmpty(config.SpotsHeadImageID) && !string.IsNullOrEmpty(config.SpotsBodyImageID))
        {
            horsePrefab.SetHorseSpots(GetHorseSpots(config.SpotsHeadImageID, config.SpotsBodyImageID));
        }

        // The same prefab object passed in is returned, now filled in and pointing at its
        // BaseHorse.
        horsePrefab.HorseBase = horse;

        return horsePrefab;
    }

    private static IHorsePersitent GetPersistent(int id, string name, BraidingStep[] braidingStyles)
    {
        return new HorsePersitent(id, name, braidingStyles);
    }

    private static IHorseBody GetHorseBody(string[] imageIDs, string colorSceneID) {
        Color bodyColor = HorseColorFactory.LoadColor(colorSceneID);

        return new HorseBody(bodyColor);
    }

    private static IHorseSpots GetHorseSpots(string headSpriteID, string bodySpriteID) {
        Debug.Log("Spots Load");
        Sprite headSprite = HorseSpriteFactory.LoadSprite(headSpriteID);
        Sprite bodySprite = HorseSpriteFactory.LoadSprite(bodySpriteID);

        if (headSprite == null) {
            throw new NullReferenceException("headSprite");
        }

        if (bodySprite == null) {
            throw new NullReferenceException("bodySprite");
        }

        return new HorseSpots(headSprite, bodySprite);
    }

    private static IHorseMarkings GetMarkings(string headSpriteID, string bodySpriteID, string colorSceneID) {
        Sprite headMarkings = HorseSpriteFactory.LoadSprite(headSpriteID);
        Sprite bodyMarkings = HorseSpriteFactory.LoadSprite(bodySpriteID);
        // The colour is loaded before the sprite checks, so a null colour code throws
        // ArgumentNullException before any missing sprite is reported.
        Color markingsColor = HorseColorFactory.LoadColor(colorSceneID);

        if (headMarkings == null) {
            throw new NullReferenceException("headSprite");
        }

        if (bodyMarkings == null) {
            throw new NullReferenceException("bodySprite");
        }

        return new HorseMarkings(headMarkings, bodyMarkings, markingsColor);
    }

    private static IHorseMane GetMane(string colorSceneID) {
        Color colorMane = HorseColorFactory.LoadColor(colorSceneID);

        return new HorseMane(colorMane);
    }

    private static HorseConfiguration GetConfig(string id)
    {
        return _configurationRepository.Get(id);
    }
}
