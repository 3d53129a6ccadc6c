/*
 * An asset that holds the popup timing, the float speed and one colour for each change type.
 * ResourceInformer reads FadeTime and FloatSpeed to drive its coroutines. It asks GetColor for the
 * text colour of each change, so adding a change type needs a field here and a case in the switch.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch
{
    [CreateAssetMenu(fileName = "ResourceInformerSettings", 
        menuName = "Deadliest Catch/Game Data/User Interface/Resource Informer")]
    public sealed class ResourceInformerSettings : ScriptableObject
    {
        /// <summary>
        /// Read by ResourceInformer as fade-in rate per second (x), seconds held at full alpha (y)
        /// and fade-out rate per second (z). A rate of zero would leave that fade running forever.
        /// </summary>
        [SerializeField] private Vector3 _FadeTime;

        /// <summary>
        /// Distance per second moved along the popup's own up axis by the floating coroutine.
        /// </summary>
        [SerializeField] private float _FloatSpeed;

        [SerializeField] private Color _PlayerMoneyGain;
        [SerializeField] private Color _PlayerMoneyLoss;
        
        [SerializeField] private Color _FinesGain;
        [SerializeField] private Color _FinesLoss;

        [SerializeField] private Color _PotsBuy;
        [SerializeField] private Color _PotsLaunch;
        [SerializeField] private Color _PotsLoss;
        [SerializeField] private Color _PotsBack;
        
        [SerializeField] private Color _ShipFuelGain;
        [SerializeField] private Color _ShipFuelLoss;
        
        [SerializeField] private Color _ShipMassGain;
        [SerializeField] private Color _ShipMassLoss;

        [SerializeField] private Color _CrabsMassGain;
        [SerializeField] private Color _CrabsMassLoss;

        public Vector3 FadeTime => _FadeTime;
        
        public float FloatSpeed => _FloatSpeed;

        /// <summary>
        /// Maps each change type to its colour field; any value without a case falls through to
        /// white.
        /// </summary>
        public Color GetColor(ResourceInformer.ChangeType changeType)
        {
            switch (changeType)
            {
                case ResourceInformer.ChangeType.PlayerMoneyGain:
                    return _PlayerMoneyGain;
                case ResourceInformer.ChangeType.PlayerMoneyLoss:
                    return _PlayerMoneyLoss;
                case ResourceInformer.ChangeType.FinesGain:
                    return _FinesGain;
                case ResourceInformer.ChangeType.FinesLoss:
                    return _FinesLoss;
                case ResourceInformer.ChangeType.PotsBuy:
                    return _PotsBuy;
                case ResourceInformer.ChangeType.PotsLaunch:
                    return _PotsLaunch;
                case ResourceInformer.ChangeType.PotsLoss:
                    return _PotsLoss;
                case ResourceInformer.ChangeType.PotsBack:
                    return _PotsBack;
                case ResourceInformer.ChangeType.ShipFuelGain:
                    return _ShipFuelGain;
                case ResourceInformer.ChangeType.ShipFuelLoss:
                    return _ShipFuelLoss;
                case ResourceInformer.ChangeType.ShipMassGain:
                    return _ShipMassGain;
                case ResourceInformer.ChangeType.ShipMassLoss:
                    return _ShipMassLoss;
                case ResourceInformer.ChangeType.CrabsMassGain:
                    return _CrabsMassGain;
                case ResourceInformer.ChangeType.CrabsMassLoss:
                    return _CrabsMassLoss;
            }

            return Color.white;
        }
    }
}
