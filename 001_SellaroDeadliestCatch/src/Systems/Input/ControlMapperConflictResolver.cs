/*
 * Answers ControlMapper conflict events with a localized accept/cancel message box and supplies
 * that box's parameter values to I2 Localization. For each conflict it stores the conflicting
 * element's display name and the translated name of the action that owns it, then signals the box.
 * The buttons set the conflict's Resolution, which lets the waiting rebind coroutine continue.
 * Initialize subscribes and registers as a parameter source; Dispose undoes both.
 */
using System;
using I2.Loc;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Input
{
    public sealed class ControlMapperConflictResolver : IInitializable, IDisposable, IMessageSender, ILocalizationParamsManager
    {
        private readonly ControlMapper _ControlMapper;

        private const string _CaptionKey = "SETTINGS/SETTINGS_CONFLICT_POPUP_TITLE";
        private const string _MessageKey = "SETTINGS/SETTINGS_CONFLICT_POPUP_DESC";
        private const string _AcceptKey = "UI/UI_BUTTON_ACCEPT";
        private const string _CancelKey = "UI/UI_BUTTON_CANCEL";
        /// <summary>
        /// Parameter names answered by GetParameterValue, filled from the two fields below.
        /// </summary>
        private const string _ConflictKeyCode = "CONFLICT_KEY";
        private const string _ConflictActionCode = "CONFLICT_ACTION";

        private string _ConflictKey;
        private string _ConflictAction;

        public ControlMapperConflictResolver(ControlMapper controlMapper) {
            _ControlMapper = controlMapper;
        }

        void IInitializable.Initialize()
        {
            _ControlMapper.OnConflict += OnConflict;
            // Registers only once, then re-localizes everything so texts using these parameters
            // pick up this source.
            if (!LocalizationManager.ParamManagers.Contains(this))
            {
                LocalizationManager.ParamManagers.Add(this);
                LocalizationManager.LocalizeAll(true);
            }
            
        }

        void IDisposable.Dispose()
        {
            _ControlMapper.OnConflict -= OnConflict;
            LocalizationManager.ParamManagers.Remove(this);
        }

        public string GetParameterValue(string Param)
        {
            switch (Param)
            {
                case _ConflictKeyCode:
                    return _ConflictKey;
                case _ConflictActionCode:
                    return _ConflictAction;
                default:
                    return null; ;
                    
            }
            
        }

        private void OnConflict(object sender, ControlMapper.ConflictArgs args)
        {
            // Both fields are set before the box is signalled, so its parameters resolve to this
            // conflict.
            _ConflictKey = args.ConflictInfo.elementDisplayName;
            var conflict = args.ConflictInfo.action.descriptiveName;
            var translationKey = GetTranslationKey(conflict);
            _ConflictAction =
                LocalizationManager.GetTranslation(translationKey);
            
            var message = this.Allocate<ShowMessageBox>();

            // Accept and cancel only set Resolution; the ControlMapper coroutine does the deleting
            // and binding.
            message.Properties = new MessageBoxProperties(_CaptionKey, _MessageKey, _AcceptKey, () => { args.Resolution = ControlMapper.ConflictArgs.ConflictResolution.Accepted;},
                _CancelKey, () => {args.Resolution = ControlMapper.ConflictArgs.ConflictResolution.Discarded;});
            this.Signal(message);
        }

        /// <summary>
        /// Takes the text from the first INPUT up to, but not including, the last double quote: for
        /// a name a INPUT/B" it gives INPUT/B. Substring throws if either marker is missing or the
        /// quote comes first.
        /// </summary>
        private string GetTranslationKey(string descriptiveName)
        {
            var start = descriptiveName.IndexOf("INPUT");
            var end = descriptiveName.LastIndexOf("\"");
            return descriptiveName.Substring(start, end - start);
        }
        

        
    }
}
