using System.Collections.Generic;
using SimpleSpritePacker;
using UnityEngine;
using WelbeVel.Data.Common;
using WelbeVel.Data.Images.SpritePacker;

namespace WelbeVel.Data.Images
{
	/// <summary>
	/// One sprite of an atlas, by name.
	/// </summary>
	public interface ISpriteInfo
	{
		string Name { get; }
		Sprite TargetSprite { get; }
	}

	public interface ISpriteInfoRepository
	{
		ISpriteInfo Get(string spriteName);
	}

	/// <summary>
	/// Makes the sprite infos of an atlas's packed sprites.
	/// </summary>
	public interface ISpriteInfoFactory
	{
		ISpriteInfo GetSpriteInfo(SPSpriteInfo sprite);
	}

	public class SpriteInfoFactory : ISpriteInfoFactory
	{
		public SpriteInfoFactory()
		{
		}

		public ISpriteInfo GetSpriteInfo(SPSpriteInfo sprite)
		{
			return new SpritePackerSpriteInfo(sprite);
		}
	}

	/// <summary>
	/// The sprites of one atlas, by name.
	/// </summary>
	public class SpriteInfoContext : NamedContext<ISpriteInfo>
	{
		public SpriteInfoContext(ISpriteInfoFactory factory) : base(sprite => sprite.Name)
		{
		}

		public SpriteInfoContext(ISpriteInfoFactory factory, List<SPSpriteInfo> sprites) : this(factory)
		{
			foreach (var sprite in sprites)
			{
				Add(factory.GetSpriteInfo(sprite));
			}
		}
	}

	public class SpriteInfoRepository : ISpriteInfoRepository
	{
		readonly IContext _context;

		public SpriteInfoRepository(IContext context)
		{
			_context = context;
		}

		public ISpriteInfo Get(string spriteName)
		{
			return _context.Get(spriteName) as ISpriteInfo;
		}
	}
}
