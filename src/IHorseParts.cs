/*
 * Interfaces for the pieces of a horse: body and mane each give one colour, markings give head and
 * body sprites plus a colour, and spots give head and body sprites only.
 */
using UnityEngine;

/// <summary>
/// The parts a horse is built from (see HorseFactory).
/// </summary>
public interface IColor {
}

public interface ISpriteCollection {
}

public interface IHorseBody {
    Color Color { get; }
}

public interface IHorseMane {
    Color Color { get; }
}

public interface IHorseMarkings {
    Sprite HeadMarkings { get; }
    Sprite BodyMarkings { get; }
    Color MarkingColor { get; }
}

public interface IHorseSpots {
    Sprite HeadSpots { get; }
    Sprite BodySpots { get; }
}

public interface IHorsePersitent {
    string Name { get; }
    void SetName(string name, bool overrideName = false);
}
