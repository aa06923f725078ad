/*
 * Fills a SpriteView's image at registration. It reads the view's image ID, maps it to an atlas
 * name and sprite name through the image-ID repository, finds the atlas, builds a sprite-info
 * repository over that atlas's sprite infos and hands the found sprite to the view. A null at any
 * step throws, so a missing ID, atlas or sprite stops registration with an exception instead of
 * leaving an empty image.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using WelbeVel.Modules.Core.Views;
using WelbeVel.Data.Entities;
using WelbeVel.Data.Images;

using WelbeVel.Data.Common;

namespace WelbeVel.Modules.Database.Views
{
	public class SpriteMediator : BaseMediator
	{
		[Inject]
		public IAtlasInfoRepository _spritePackerAtlasRepository{get;set;}
		[Inject]
		public IImageIDRepository _imageIDRepository {get;set;}
		[Inject]
		public ISpriteInfoFactory _spriteInfoFactory {get;set;}

		private SpriteView _view;

		IContext _imageContext;
		ISpriteInfoRepository _spriteInfoRepository;

		public override void PreRegister()
		{
			// GetComponent finds the SpriteView on the same object; this has to run before
			// Register, which reads _view.
			SetView(GetComponent<SpriteView>());
		}

		protected override void SetView(BaseView view)
		{
			base.SetView(view);
			// The as cast leaves _view null if the view passed in is not a SpriteView.
			_view = view as SpriteView;
		}

		protected override void Register()
		{
			base.Register();
			string imageID = _view.GetImageID();

			// An image ID the repository doesn't know throws on the next check.
			ISpriteLocation location = _imageIDRepository.Get(imageID);

			if(location == null)
			{
				throw new NullReferenceException("spriteLocation");
			}

			string atlasName = location.AtlasName;
			string spriteName = location.SpriteName;

			Load(atlasName, spriteName);
		}

		protected override void Remove()
		{
			base.Remove();
		}		

		private void Load(string atlasName, string spriteName)
		{          
			var spInstance = GetAtlas(atlasName);
			if(spInstance == null)
			{
				throw new NullReferenceException("spInstance");
			}
			var spriteinfo = GetImage(spInstance, spriteName);
			if(spriteinfo == null)
			{
				throw new NullReferenceException("spriteinfo");
			}
			SetSprite(spriteinfo.TargetSprite);

		}

		private IAtlasInfo GetAtlas(string atlasName)
		{
			if(atlasName == null)
			{
				throw new ArgumentNullException("atlasname");
			}
			if(_spritePackerAtlasRepository == null)
			{
				throw new NullReferenceException("spritePackerAtlasRepository");
			}
			var atlasInfo = _spritePackerAtlasRepository.Get(atlasName);

			if(atlasInfo == null)
			{
				throw new NullReferenceException("atlasInfo");
			}
			return atlasInfo;
		}

		private ISpriteInfo GetImage(IAtlasInfo atlasInfo, string spriteName)
		{
			if(atlasInfo == null)
			{
				throw new ArgumentNullException("spInstance");
			}
			if(spriteName == null)
			{
				throw new ArgumentNullException("spriteName");
			}

			// A new context and repository are built over the atlas's sprite infos on every load
			// and overwrite the previous ones.
			_imageContext = new SpriteInfoContext(_spriteInfoFactory, atlasInfo.SpriteInfos);
			_spriteInfoRepository = new SpriteInfoRepository(_imageContext);

			ISpriteInfo spriteInfo = _spriteInfoRepository.Get(spriteName);

			if(spriteInfo == null)
			{
				throw new NullReferenceException("spriteinfo");
			}


			return spriteInfo;    
		}

		private void SetSprite(Sprite sprite)
		{
			// SpriteView.SetSprite throws on a null sprite and resizes the image to the sprite's
			// native size.
			_view.SetSprite(sprite);
		}
	}
}
