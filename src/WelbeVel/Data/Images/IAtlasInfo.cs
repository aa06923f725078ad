using System.Collections.Generic;
using SimpleSpritePacker;

namespace WelbeVel.Data.Images
{
	/// <summary>
	/// A named sprite atlas and the packed sprites it holds.
	/// </summary>
	public interface IAtlasInfo
	{
		string Name { get; }
		List<SPSpriteInfo> SpriteInfos { get; }
	}
}
