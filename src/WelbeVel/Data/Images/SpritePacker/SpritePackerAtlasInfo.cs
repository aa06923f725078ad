using System.Collections.Generic;
using SimpleSpritePacker;

namespace WelbeVel.Data.Images.SpritePacker
{
	/// <summary>
	/// A sprite-packer atlas: its asset name and its packed sprites.
	/// </summary>
	public class SpritePackerAtlasInfo : IAtlasInfo
	{
		readonly SPInstance _atlas;

		public SpritePackerAtlasInfo(SPInstance atlas)
		{
			_atlas = atlas;
		}

		public string Name
		{
			get { return _atlas.name; }
		}

		public List<SPSpriteInfo> SpriteInfos
		{
			get { return _atlas.sprites; }
		}
	}
}
