/*
 * An asset grouping one clip-and-volume setting for each button event (click, release, press,
 * enter, exit), plus a SoundType that defaults to UI.
 */
using UnityEngine;

namespace WelbeVel.Audio
{
    public class ButtonSound : ScriptableObject
    {
        public SoundType SoundType = SoundType.UI;

        public SoundClipSettings OnClick;

        public SoundClipSettings OnUp;

        public SoundClipSettings OnDown;

        public SoundClipSettings OnEnter;

        public SoundClipSettings OnExit;
    }
}
