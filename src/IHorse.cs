using WelbeVel.HorseBraiding.SaveLoad;

/// <summary>
/// A horse in the scene, filled from its configuration by HorseFactory.
/// </summary>
public interface IHorse {
    BaseHorse HorseBase { get; set; }
    void Instantiation(IHorseBody body, IHorseMane mane, IHorsePersitent persitent);
    void SetHorseMarkings(IHorseMarkings horseMarkings);
    void SetHorseSpots(IHorseSpots horseSpots);
}
