/*
 * Builds the debug options object from the inspector presets and binds it, so other objects can
 * inject it and subscribe to its events. On Start it registers the object with SRDebugger's
 * options panel.
 */
namespace Sellaro.DeadliestCatch.GameData.Settings
{
    using UnityEngine;
    using Zenject;

    public sealed class SRDebuggerInstaller : MonoInstaller
    {
        #region Editor Fields

        [SerializeField]
        private SRDebuggerSettings.Settings _SRDebuggerSettings;

        #endregion

        #region Fields

        private SRDebuggerSettings _Settings;

        #endregion

        #region MonoInstaller implementation

        public override void InstallBindings()
        {
            _Settings = new SRDebuggerSettings(_SRDebuggerSettings);
            Container.BindInstance(_Settings);
        }

        /// <summary>
        /// Runs after InstallBindings, so _Settings already exists when it is added to SRDebug.
        /// </summary>
        public override void Start()
        {
            base.Start();
            
            SRDebug.Instance.AddOptionContainer(_Settings);
        }
        #endregion
    }
}
