namespace WelbeVel.Audio
{
    /// <summary>
    /// The sound channels. Values run 0..n-1 (AudioInfo casts indices), and each name is also an
    /// AudioMixer group name and exposed volume parameter.
    /// </summary>
    public enum SoundType
    {
        Music,
        FX,
        UI
    }
}
