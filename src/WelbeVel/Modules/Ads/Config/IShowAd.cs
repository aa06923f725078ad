namespace WelbeVel.Modules.Ads.Config
{
	/// <summary>
	/// Something that shows adverts.
	/// </summary>
	public interface IShowAd
	{
	}
}
