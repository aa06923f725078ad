namespace WelbeVel.Modules.Settings.Config
{
	/// <summary>
	/// Plays a sound effect.
	/// </summary>
	public interface IAudioHandler
	{
		void Play();
	}
}
