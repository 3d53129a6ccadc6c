/*
 * Registers the inspector-assigned organizer settings in the dependency container, where
 * ObjectOrganizer's injected constructor gets them, and does so before the base installer's
 * bindings run.
 */
using Sellaro.DeadliestCatch.Shared;
using UnityEngine;

namespace Sellaro.DeadliestCatch.ItemOrganization
{
    public class ObjectOrganizerInstaller : PreviewInstaller<ObjectOrganizer>
    {
        [SerializeField] private ObjectOrganizerSettings _ObjectOrganizerSettings;

        public override void Install()
        {
            Container.BindInstance(_ObjectOrganizerSettings);
            
            base.Install();
        }
    }
}
