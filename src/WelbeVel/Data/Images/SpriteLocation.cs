namespace WelbeVel.Data.Images
{
	/// <summary>
	/// Where an image lies: the atlas name and the sprite name inside it.
	/// </summary>
	public interface ISpriteLocation
	{
		string AtlasName { get; }
		string SpriteName { get; }
	}

	public class SpriteLocation : ISpriteLocation
	{
		public SpriteLocation()
		{
		}

		public string AtlasName { get; private set; }
		public string SpriteName { get; private set; }

		public void SetAtlasName(string name)
		{
			AtlasName = name;
		}

		public void SetSpriteName(string name)
		{
			SpriteName = name;
		}
	}
}
