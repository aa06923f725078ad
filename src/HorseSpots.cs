/*
 * Holds the head and body sprites of a horse's optional spots, which HorsePrefab.SetHorseSpots
 * reads.
 */
using UnityEngine;

/// <summary>
/// This is a optional class because not every horse has spots.
/// </summary>
public class HorseSpots : IHorseSpots {

    private Sprite _headSprite;
    private Sprite _bodySprite;

    /// <summary>
    /// HorsePrefab.SetHorseSpots throws on a null sprite, so both must be set before the object is
    /// used there.
    /// </summary>
    public HorseSpots(Sprite headSprite, Sprite bodySprite) {
        _headSprite = headSprite;
        _bodySprite = bodySprite;
    }

    public Sprite HeadSpots
    {
        get
        {
            return _headSprite;
        }
    }

    public Sprite BodySpots
    {
        get
        {
            return _bodySprite;
        }
    }

    public void SetHeadSpots(Sprite sprite) {
        _headSprite = sprite;
    }

    public void SetBodySpots(Sprite sprite) {
        _bodySprite = sprite;
    }
}
