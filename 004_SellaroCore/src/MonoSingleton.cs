using UnityEngine;

namespace Sellaro.Core
{
    /// <summary>
    /// A component of which one lives in the loaded scenes, reached through a static Instance that
    /// is found on first access and found again once the old one is destroyed.
    /// </summary>
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        static T _Instance;

        public static T Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = FindObjectOfType<T>();
                }
                return _Instance;
            }
        }
    }
}
