/*
 * Holds the head and body sprites and the color of a horse's optional markings, which
 * HorsePrefab.SetHorseMarkings reads to fill its marking images.
 */
using UnityEngine;

/// <summary>
/// This is a optional class because not every horse has Markings.
/// </summary>
public class HorseMarkings : IHorseMarkings {

    private Sprite _headSprite;
    private Sprite _bodySprite;
    private Color _color;

    /// <summary>
    /// Leaves both sprites null; HorsePrefab's marking sprite setters throw on a null sprite, so
    /// set both before passing this there.
    /// </summary>
    public HorseMarkings() {
        
    }

    public HorseMarkings(Sprite head, Sprite body, Color color) {
        SetHeadMarkings(head);
        SetBodyMarkings(body);
        SetMarkingsColor(color);
    }

    public Sprite HeadMarkings
    {
        get
        {
            return _headSprite;
        }
    }

    public Sprite BodyMarkings
    {
        get
        {
            return _bodySprite;
        }
    }

    public Color MarkingColor
    {
        get
        {
            return _color;
        }
    }

    public void SetHeadMarkings(Sprite sprite, object param = null) {
        _headSprite = sprite;
    }

    public void SetBodyMarkings(Sprite sprite, object param = null) {
        _bodySprite = sprite;
    }

    public void SetMarkingsColor(Color color) {
        _color = color;
    }
}
