using UnityEngine;
using System;

/// <summary>
/// This class holds a Body for the horse.
/// </summary>
public class HorseBody : IColor, IHorseBody, ISpriteCollection {

    private Color _color;
    private Sprite[] _sprites;

    /// <summary>
    /// Constructor without parameter.
    /// </summary>
    public HorseBody() {

    }

    /// <summary>
    /// Constructor for the body with only a Color.
    /// </summary>
    /// <param name="color">Color of the body</param>
    public HorseBody(Color color) {
        SetColor(color);
    }

    /// <summary>
    /// Constructor for the body with only a Color and a Array of Sprites.
    /// </summary>
    /// <param name="sprites">Array of Body sprites</param>
    /// <param name="color">Color of the body</param>
    public HorseBody(Sprite[] sprites, Color color) {
        SetSprites(sprites);
        SetColor(color);
    }

    public Color Color {
        get {
            return _color;
        }
    }

    public Sprite[] Sprites {
        get {
            return _sprites;
        }
    }

    public void SetColor(Color color) {
        this._color = color;
    }

    public void SetSprites(Sprite[] sprites) {
        this._sprites = sprites;
    }
}
