/*
 * Window properties holding the text for a confirm-or-cancel popup: a caption, fuel, time,
 * distance and fine labels with detail lines, and two button labels. The constructor sets
 * everything once, and read-only properties expose it. The two readonly Action fields hold the
 * callback for each button. The private serialized fields carry FormerlySerializedAs, so data
 * saved under the earlier public names still loads.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    [Serializable]
    public sealed class FastTravelPopupProperties : WindowProperties
    {
        [SerializeField, FormerlySerializedAs("Caption")]
        private string _Caption;

        [SerializeField, FormerlySerializedAs("FuelLabel")]
        private string _FuelLabel;
        [SerializeField, FormerlySerializedAs("FuelDetailsLabel")]
        private string _FuelDetailsLabel;

        [SerializeField, FormerlySerializedAs("TimeLabel")]
        private string _TimeLabel;
        [SerializeField, FormerlySerializedAs("TimeDetailsLabel")]
        private string _TimeDetailsLabel;

        [SerializeField, FormerlySerializedAs("DistanceLabel")]
        private string _DistanceLabel;

        [SerializeField, FormerlySerializedAs("FineLabel")]
        private string _FineLabel;
        
        [SerializeField, FormerlySerializedAs("ConfirmLabel")]
        private string _ConfirmLabel;
        [SerializeField, FormerlySerializedAs("CancelLabel")]
        private string _CancelLabel;

        /// <summary>
        /// Unity does not serialize delegates. These fields stay null when the constructor defaults
        /// are used, so callers must check before invoking them.
        /// </summary>
        public readonly Action ConfirmResult;
        public readonly Action CancelResult;

        public string Caption                   => _Caption;
        public string FuelLabel                 => _FuelLabel;
        public string FuelDetailsLabel          => _FuelDetailsLabel;
        public string TimeLabel                 => _TimeLabel;
        public string TimeDetailsLabel          => _TimeDetailsLabel;
        public string DistanceLabel             => _DistanceLabel;
        public string FineLabel                 => _FineLabel;
        public string ConfirmLabel              => _ConfirmLabel;
        public string CancelLabel               => _CancelLabel;

        /// <summary>
        /// Only the button labels and callbacks are optional, and the labels default to plain
        /// English text.
        /// </summary>
        public FastTravelPopupProperties(
            string caption, 
            string fuelLabel, string fuelDetails,
            string timeLabel, string timeDetails, 
            string distanceLabel, string towingFineLabel,
            string confirmLabel = "Confirm",
            Action confirmResult = null,
            string cancelLabel = "Cancel",
            Action cancelResult = null)
        {
            _Caption    = caption;

            _FuelLabel  = fuelLabel;
            _FuelDetailsLabel = fuelDetails;

            _TimeLabel     = timeLabel;
            _TimeDetailsLabel = timeDetails;

            _DistanceLabel = distanceLabel; 

            // The towingFineLabel parameter fills the field exposed as FineLabel.
            _FineLabel  = towingFineLabel;

            _ConfirmLabel  = confirmLabel;
            _CancelLabel   = cancelLabel;

            ConfirmResult  = confirmResult;
            CancelResult   = cancelResult;
        }
    }
}
