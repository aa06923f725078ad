using UnityEngine;

namespace WelbeVel.Serialize
{
    /// <summary>
    /// A component of which one lives at a time: a later copy destroys its object in Awake.
    /// </summary>
    public abstract class Singleton<T> : MonoBehaviour where T : Singleton<T>
    {
        static T _instance;

        protected virtual void Awake()
        {
            if (_instance != null && _instance != this)
            {
                Destroy(gameObject);
                return;
            }

            _instance = (T)this;
        }
    }
}
