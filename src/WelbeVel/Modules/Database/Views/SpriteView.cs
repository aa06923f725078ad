/*
 * Holds a scene Image and the ID of the sprite it should show; SetSprite assigns a sprite and
 * resizes the Image to the sprite's native size, throwing if either one is null.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.Database.Views
{
	public class SpriteView : BaseView
	{
		[Header("Image in the scene")]
		[SerializeField]
		Image _image;
		[Header("Image ID")]
		[SerializeField]
		string _imageID;

		internal void SetSprite(Sprite sprite)
		{
			if(_image == null)
			{
				throw new NullReferenceException("image");
			}
			if(sprite == null)
			{
				throw new ArgumentNullException("sprite");
			}
			_image.sprite = sprite;
			_image.SetNativeSize();
		}

		internal string GetImageID()
		{
			return _imageID;
		}
	}
}
