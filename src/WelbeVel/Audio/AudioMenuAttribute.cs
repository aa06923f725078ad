/*
 * A property attribute that carries a UnityEngine.AudioType fixed where it is applied, for a
 * property drawer to read.
 */
using UnityEngine;

namespace WelbeVel.Audio
{
	public class AudioMenuAttribute : PropertyAttribute
	{
	    public readonly UnityEngine.AudioType Soundtype;

	    public AudioMenuAttribute(UnityEngine.AudioType soundtype)
	    {
	        Soundtype = soundtype;
	    }
	}
}
