using System.Collections.Generic;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Images
{
	public interface IAtlasInfoRepository
	{
		IAtlasInfo Get(string atlasName);
	}

	public interface IAtlasInfoFactory
	{
	}

	public class AtlasInfoFactory : IAtlasInfoFactory
	{
		public AtlasInfoFactory()
		{
		}
	}

	/// <summary>
	/// The atlases by name. An unknown name gives null.
	/// </summary>
	public class AtlasInfoContext : Context
	{
		readonly List<IAtlasInfo> _atlases = new List<IAtlasInfo>();

		public AtlasInfoContext(IAtlasInfoFactory factory)
		{
		}

		public override void Add(object item)
		{
			base.Add(item);
			_atlases.Add((IAtlasInfo)item);
		}

		public override void Delete(object item)
		{
			base.Delete(item);
			_atlases.Remove((IAtlasInfo)item);
		}

		public override object Get(string name)
		{
			return _atlases.Find(a => a.Name == name);
		}

		public override void DeleteAll()
		{
			_atlases.Clear();
		}

		public override object[] GetAll()
		{
			return _atlases.ToArray();
		}
	}

	public class AtlasInfoRepository : IAtlasInfoRepository
	{
		readonly IContext _context;

		public AtlasInfoRepository(IContext context)
		{
			_context = context;
		}

		public IAtlasInfo Get(string atlasName)
		{
			return _context.Get(atlasName) as IAtlasInfo;
		}
	}
}
