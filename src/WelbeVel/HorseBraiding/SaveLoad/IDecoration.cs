using UnityEngine;

namespace WelbeVel.HorseBraiding.SaveLoad
{
    /// <summary>
    /// A decoration placed on a horse.
    /// </summary>
    public interface IDecoration
    {
        void SetPosition(Vector3 location);
    }
}
