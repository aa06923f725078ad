using UnityEngine;
using System;

/// <summary>
/// Class to store the Mane information.
/// </summary>
public class HorseMane : IColor, IHorseMane, ISpriteCollection {

    private Color _color;
    private Sprite[] _sprites;

    /// <summary>
    /// Constructor without parameters.
    /// </summary>
    public HorseMane() {

    }
    
    /// <summary>
    /// Constructor for the mane with only a Color.
    /// </summary>
    /// <param name="color">Color of the mane</param>
    public HorseMane(Color color) {
        SetColor(color);
    }

    /// <summary>
    /// Constructer for the mane with only a Color and a Array of Sprites.
    /// </summary>
    /// <param name="sprites">Array of Body sprites</param>
    /// <param name="color">Color of the mane</param>
    public HorseMane(Sprite[] sprites, Color color) {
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
