/*
 * Looks atlases up by name: AtlasInfoContext keys each atlas by its Name, and AtlasInfoRepository
 * reads from whichever context it is given.
 */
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
	/// The atlases, by name.
	/// </summary>
	public class AtlasInfoContext : NamedContext<IAtlasInfo>
	{
		public AtlasInfoContext(IAtlasInfoFactory factory) : base(atlas => atlas.Name)
		{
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
			// The as cast turns a missing entry, or an object that is not an atlas, into null
			// rather than an exception.
			return _context.Get(atlasName) as IAtlasInfo;
		}
	}
}
