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
	/// The sprites of one atlas by name. An unknown name gives null; with equal names the first
	/// wins.
	/// </summary>
	public class SpriteInfoContext : Context
	{
		readonly List<ISpriteInfo> _sprites = new List<ISpriteInfo>();

		public SpriteInfoContext(ISpriteInfoFactory factory)
		{
		}

		public SpriteInfoContext(ISpriteInfoFactory factory, List<SPSpriteInfo> sprites)
		{
			foreach (var sprite in sprites)
			{
				_sprites.Add(factory.GetSpriteInfo(sprite));
			}
		}

		public override void Add(object item)
		{
			base.Add(item);
			_sprites.Add((ISpriteInfo)item);
		}

		public override void Delete(object item)
		{
			base.Delete(item);
			_sprites.Remove((ISpriteInfo)item);
		}

		public override object Get(string name)
		{
			return _sprites.Find(s => s.Name == name);
		}

		public override void DeleteAll()
		{
			_sprites.Clear();
		}

		public override object[] GetAll()
		{
			return _sprites.ToArray();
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
