/*
 * Event hub for player area entries: PlayerAreaComponent calls InvokeOnEnterArea, and subscribers
 * to OnEnterArea receive a new PlayerEnterArea carrying the area type. With no subscribers, the
 * call does nothing.
 */
#region Usings

using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Zenject;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.PlayerAreasEvents
{
    public sealed class PlayerAreasEvents
    {
        #region Nesting: AreaType

        public enum AreaType
        {
            Console,
            Grappling
        }

        #endregion


        #region Nested: PlayerEnterArea

        public sealed class PlayerEnterArea : GameEventArgs
        {
            #region Construction

            public PlayerEnterArea(AreaType areaType)
            {
                AreaAreaType = areaType;
            }

            #endregion


            #region Public Properties

            public AreaType AreaAreaType { get; }

            #endregion
        }

        #endregion


        #region Public Events

        public event EventHandler<PlayerEnterArea> OnEnterArea;

        #endregion


        #region Internal Methods

        /// <summary>
        /// Internal, so only code in this assembly can raise the event.
        /// </summary>
        internal void InvokeOnEnterArea(AreaType areaType)
        {
            OnEnterArea?.Invoke(this, new PlayerEnterArea(areaType));
        }

        #endregion
    }
}
