/*
 * Shows the tablet window's current date and time in two labels, refreshed by a MEC coroutine on
 * the SlowUpdate segment while the widget is enabled. Awake caches the parent window, OnEnable
 * starts the loop and OnDisable stops it.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using MEC;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class DateTimeWidgetComponent : MonoBehaviour
    {
        private const string _ReferencesGroup = "References";
        private const string _ReferencesTextGroup = "References/Text";
        
        [SerializeField, BoxGroup(_ReferencesGroup), FoldoutGroup(_ReferencesTextGroup)] private TextMeshProUGUI _Date;
        [SerializeField, FoldoutGroup(_ReferencesTextGroup)] private TextMeshProUGUI _Time;

        private TabletWindow _TabletWindow;
        private CoroutineHandle _SlowUpdateHandle;

        private void Awake()
        {
            _TabletWindow = GetComponentInParent<TabletWindow>();
        }

        private void OnEnable()
        {
            // Stops a handle left over from an earlier enable, so only one loop writes the labels.
            if (_SlowUpdateHandle.IsRunning)
            {
                _SlowUpdateHandle.IsRunning = false;
            }
            _SlowUpdateHandle = Timing.RunCoroutine(SlowUpdateRoutine(), Segment.SlowUpdate);
        }

        private void OnDisable()
        {
            _SlowUpdateHandle.IsRunning = false;
        }

        // COROUTINES

        private IEnumerator<float> SlowUpdateRoutine()
        {
            while (true)
            {
                // Both formats use the I2 localization culture: M is the month-and-day pattern and
                // t is the short time pattern.
                _Date.text = _TabletWindow.CurrentDateTime.ToString("M", I2.Loc.LocalizationManager.CurrentCulture);
                _Time.text = _TabletWindow.CurrentDateTime.ToString("t", I2.Loc.LocalizationManager.CurrentCulture);

                // Wraps an uppercase AM or PM designator in a TextMeshPro size tag, so 9:41 PM
                // becomes 9:41 <size=50%>PM</size>; cultures with other designators are left
                // unchanged.
                _Time.text = _Time.text.Replace("AM", "<size=50%>AM</size>");
                _Time.text = _Time.text.Replace("PM", "<size=50%>PM</size>");

                yield return Timing.WaitForOneFrame;
            }
        }
    }
}
