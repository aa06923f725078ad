using System.Collections.Generic;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Images
{
	/// <summary>
	/// Image ID → sprite location.
	/// </summary>
	public interface IImageIDRepository
	{
		ISpriteLocation Get(string imageID);
		void SetContext(IContext context);
	}

	public class ImageIDRepository : IImageIDRepository
	{
		IContext _context;

		public ImageIDRepository(IContext context)
		{
			_context = context;
		}

		public void SetContext(IContext context)
		{
			_context = context;
		}

		public ISpriteLocation Get(string imageID)
		{
			return _context.Get(imageID) as ISpriteLocation;
		}
	}

	/// <summary>
	/// Sprite locations keyed by image ID; adding an ID again replaces its location. An unknown ID
	/// gives null.
	/// </summary>
	public class ImageIDContext : Context
	{
		readonly Dictionary<string, ISpriteLocation> _locations = new Dictionary<string, ISpriteLocation>();

		public ImageIDContext()
		{
		}

		public override void Add(string key, object value)
		{
			_locations[key] = (ISpriteLocation)value;
		}

		public override object Get(string name)
		{
			ISpriteLocation location;
			_locations.TryGetValue(name, out location);
			return location;
		}

		public override void DeleteAll()
		{
			_locations.Clear();
		}

		public override object[] GetAll()
		{
			return new List<ISpriteLocation>(_locations.Values).ToArray();
		}
	}
}
