/*
 * Offers the display's supported resolutions in a dropdown and writes the picked one into the
 * injected graphics settings. Awake builds a filtered list once. The dropdown options come from
 * that list, and option indices map straight back into it. While the component is enabled, changes
 * to the Resolution setting rebuild the options and move the selection.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.Settings;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch
{
    public sealed class ScreenResolutionSettings : MonoBehaviour
    {
        [SerializeField]
        private Dropdown _Dropdown;
        
        [Inject]
        private GraphicsSettings _GraphicsSettings;
        
        private List<Resolution> _Resolutions;

        private void Awake()
        {
            _Resolutions = System.Linq.Enumerable.ToList(Screen.resolutions);
            // Removes an entry when the next entry has the same width and height, so only the last
            // of each run of equal sizes is kept. It also removes entries smaller than 1024x720.
            // Removing shifts the list down, so i advances only when nothing was removed.
            for (int i = 0; i < _Resolutions.Count - 1;)
            {
                if (_Resolutions[i + 1].width == _Resolutions[i].width)
                {
                    if (_Resolutions[i + 1].height == _Resolutions[i].height)
                    {
                        _Resolutions.RemoveAt(i);
                        continue;
                    }
                }

                if (_Resolutions[i].width < 1024 || _Resolutions[i].height < 720)
                {
                    _Resolutions.RemoveAt(i);
                    continue;
                }
                
                ++i;
            }
            
            _Dropdown.onValueChanged.AddListener(OnValueChanged);
        }

        private void OnEnable()
        {
            _GraphicsSettings.Resolution.OnValueChanged += Refresh;
            Refresh(_GraphicsSettings.Resolution.Value);
        }
        
        private void OnDisable()
        {
            _GraphicsSettings.Resolution.OnValueChanged -= Refresh;
        }

        /// <summary>
        /// The index is valid for _Resolutions because the options were built from that same list
        /// in the same order.
        /// </summary>
        private void OnValueChanged(int index)
        {
            _GraphicsSettings.Resolution.Value = _Resolutions[index];
        }

        private void Refresh(Resolution value)
        {
            _Dropdown.ClearOptions();
            _Dropdown.AddOptions(System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(_Resolutions, FormatResolution)));
            // Matches on width and height only, so a value whose refresh rate differs still
            // selects its size; when no size matches, the previous selection stays.
            int current = _Resolutions.FindIndex(x => x.width == value.width && x.height == value.height);
            if (current >= 0)
            {
                _Dropdown.SetValueWithoutNotify(current);
            }
        }
        
        private string FormatResolution(Resolution resolution)
        {
            return string.Format("{0}x{1}", resolution.width, resolution.height);
        }
    }
}
