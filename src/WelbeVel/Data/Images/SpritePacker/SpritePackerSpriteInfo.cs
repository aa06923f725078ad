using SimpleSpritePacker;
using UnityEngine;

namespace WelbeVel.Data.Images.SpritePacker
{
	/// <summary>
	/// One packed sprite of a sprite-packer atlas.
	/// </summary>
	public class SpritePackerSpriteInfo : ISpriteInfo
	{
		readonly SPSpriteInfo _sprite;

		public SpritePackerSpriteInfo(SPSpriteInfo sprite)
		{
			_sprite = sprite;
		}

		public string Name
		{
			get { return _sprite.name; }
		}

		public Sprite TargetSprite
		{
			get { return _sprite.targetSprite; }
		}
	}
}
