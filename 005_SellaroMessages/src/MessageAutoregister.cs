/*
 * Registers scene components with MessageDispatcher when this behaviour wakes, and unregisters the
 * same components when it is destroyed; only components that MessageDispatcher.Check accepts are
 * passed on.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Sellaro.Messages
{
    public class MessageAutoregister : MonoBehaviour
    {
        private enum Context
        {
            Scene,
            Hierarchy,
            GameObject,
        }

        private List<Component> _Components;

        void Awake()
        {
            // The list is kept so that OnDestroy unregisters exactly these components, not
            // whatever the scene holds later.
            _Components = GetAllSceneComponents<Component>();
            foreach (Component obj in _Components)
            {
                if (MessageDispatcher.Check(obj))
                {
                    MessageDispatcher.Register(obj);
                }
            }
        }

        void OnDestroy()
        {
            foreach (Component obj in _Components)
            {
                if (MessageDispatcher.Check(obj))
                {
                    MessageDispatcher.Unregister(obj);
                }
            }
        }

        /// <summary>
        /// Searches only the active scene; passing true includes inactive objects and components.
        /// </summary>
        List<T> GetAllSceneComponents<T>() =>
            SceneManager.GetActiveScene().GetRootGameObjects()
                .SelectMany(x => x.GetComponentsInChildren<T>(true)).ToList();
    }
}
