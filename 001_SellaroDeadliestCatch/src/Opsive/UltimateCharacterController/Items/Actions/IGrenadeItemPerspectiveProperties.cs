using UnityEngine;

namespace Opsive.UltimateCharacterController.Items.Actions
{
    /// <summary>
    /// Exposes the pin attachment Location properties for the perspective item.
    /// </summary>
    public interface IGrenadeItemPerspectiveProperties
    {    
        /// <summary>
        /// The transform where the instanted pin should be attached to.
        /// </summary>
        public int PinAttachmentLocationID { get; set; }    
        /// <summary>
        /// Both the ID and the Transform are settable; keep them pointing at the same location.
        /// </summary>
        public Transform PinAttachmentLocation { get; set; }
    }
}
