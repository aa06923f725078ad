using UnityEngine;

namespace WelbeVel.Modules.Common.BaseAnimation
{
	/// <summary>
	/// Steps through a sprite sheet, forward or back, wrapping at either end.
	/// </summary>
	public class SpriteSheet
	{
		private Sprite[] _sheet;
		private int _index;

		public void SetSheet(Sprite[] sheet)
		{
			_sheet = sheet;
			_index = 0;
		}

		public Sprite GetNextSprite()
		{
			_index = (_index + 1) % _sheet.Length;
			return _sheet[_index];
		}

		public Sprite GetPrevSprite()
		{
			_index = (_index - 1 + _sheet.Length) % _sheet.Length;
			return _sheet[_index];
		}
	}
}
