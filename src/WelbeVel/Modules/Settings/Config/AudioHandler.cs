using UnityEngine;

namespace WelbeVel.Modules.Settings.Config
{
	/// <summary>
	/// Plays the AudioSource on its GameObject.
	/// </summary>
	public class AudioHandler : MonoBehaviour, IAudioHandler
	{
		public void Play()
		{
			GetComponent<AudioSource>().Play();
		}
	}
}
