using UnityEngine;
using UnityEngine.SceneManagement;

namespace Sellaro.DeadliestCatch.Shared
{
    /// <summary>
    /// This component activates the scene to be used as the current render space for particles etc. in the gameplay.
    /// </summary>
    public sealed class SceneActivator : MonoBehaviour
    {
        void Start()
        {
            // Makes the scene this object lives in the active one, so objects created later, such
            // as particles, land in it.
            SceneManager.SetActiveScene(gameObject.scene);
        }
    }
}
