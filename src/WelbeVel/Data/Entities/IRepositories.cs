/*
 * Lookup interfaces over stored entities; the option and item repositories also take the IContext
 * they read from through SetContext.
 */
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
	public interface IMiniGameRepository
	{
		MiniGame Get(string id);
	}

	public interface IMiniGameOptionRepository
	{
		void SetContext(IContext context);
		MiniGameOption Get(string id);
	}

	public interface IItemRepository
	{
		void SetContext(IContext context);
		Item Get(string id);
		Item[] GetAll();
	}

	public interface IColorCodeRepository
	{
		ColorCode[] GetAll();
	}
}
