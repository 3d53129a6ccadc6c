using UnityEngine;

namespace Sellaro.Core
{
    /// <summary>
    /// A ScriptableObject asset reached through a static Instance; the asset is loaded from
    /// Resources under the type's name on first access.
    /// </summary>
    public abstract class ScriptableObjectSingleton<T> : ScriptableObject where T : ScriptableObjectSingleton<T>
    {
        static T _Instance;

        public static T Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = Resources.Load<T>(typeof(T).Name);
                }
                return _Instance;
            }
        }
    }
}
