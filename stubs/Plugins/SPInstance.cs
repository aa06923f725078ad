// Stand-in for the SimpleSpritePacker plug-in's atlas asset: SPInstance (a named atlas) and its SPSpriteInfo entries.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SimpleSpritePacker
{
    /// <summary>A packed atlas: its name is the asset's name; sprites lists what it holds.</summary>
    public class SPInstance : ScriptableObject
    {
        public List<SPSpriteInfo> sprites = new List<SPSpriteInfo>();
    }

    /// <summary>One packed sprite: the name it is looked up by and the sprite in the atlas.</summary>
    [Serializable]
    public class SPSpriteInfo
    {
        public string name;
        public Sprite targetSprite;
    }
}
