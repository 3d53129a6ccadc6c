/*
 * Lets the player set up a captain profile before play. OnEnable loads the stored captain and
 * vessel names into input fields, refills the font dropdown from the profile's fonts, and
 * subscribes handlers that write each edit of names, font, font colour, outline and underlay
 * settings straight into the PlayerProfileData; OnDisable removes those handlers. The three colour
 * fields share one ColorPicker, and each opens it from its own button. The play button is
 * interactable only while both names are non-empty, and Inspector_Play stores the names before
 * asking the scene manager to load Dutch Harbor.
 */
using System;
using System.Linq;
using DG.Tweening;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.CareerMode;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using MEC;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using EventArgs = System.EventArgs;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	public sealed class CareerModeWindow : Window
	{
		/// <summary>
		/// Wraps a colour button and its preview image around the shared picker. A click subscribes
		/// to the picker's events and shows the picker's parent object. A click selection applies
		/// the colour and unbinds, a live change only applies it, and cancel unbinds without
		/// touching the colour already shown.
		/// </summary>
		[Serializable]
		private sealed class ColorField
		{
			[BoxGroup("References")]
			public Button Button;
			
			[BoxGroup("References")]
			public Image Image;

			private ColorPicker _ColorPicker;

			/// <summary>
			/// Raised with the picker as sender for both live changes and final selections, so
			/// listeners receive every intermediate colour.
			/// </summary>
			public event EventHandler<Color> OnValueChanged;
			
			public void Initialize(ColorPicker colorPicker)
			{
				_ColorPicker = colorPicker;
				// Replaces any earlier listener, so a second Initialize keeps a single Bind on the
				// click.
				Button.onClick.RemoveListener(Bind);
				Button.onClick.AddListener(Bind);
			}
			
			private void Bind()
			{
				_ColorPicker.OnClicked += OnColorSelected;
				_ColorPicker.OnChanged += OnColorChanged;
				_ColorPicker.OnCanceled += OnCanceled;
				_ColorPicker.transform.parent.gameObject.SetActive(true);
			}

			private void Unbind()
			{
				_ColorPicker.OnClicked -= OnColorSelected;
				_ColorPicker.OnChanged -= OnColorChanged;
				_ColorPicker.OnCanceled -= OnCanceled;
				_ColorPicker.transform.parent.gameObject.SetActive(false);
			}
			
			private void OnColorSelected(object sender, ColorPicker.ColorArgs color)
			{
				Image.color = color.Color;
				OnValueChanged?.Invoke(sender, color.Color);
				Unbind();
			}

			private void OnColorChanged(object sender, ColorPicker.ColorArgs color)
			{
				Image.color = color.Color;
				OnValueChanged?.Invoke(sender, color.Color);
			}

			private void OnCanceled(object sender, EventArgs args)
			{
				Unbind();
			}
		}

		[Serializable]
		public sealed class ShowMessage
		{
		}

		[SerializeField]
		[TitleGroup("References")]
		[BoxGroup("References/Underlay")]
		private ScrollRect _Scroll;

		[SerializeField]
		[TitleGroup("References")]
		[FoldoutGroup("References/Window")]
		private ColorPicker _ColorPicker;

		[SerializeField]
		[TitleGroup("References")]
		[FoldoutGroup("References/Window")]
		private TMP_InputField _CaptainName;
		
		[SerializeField]
		[TitleGroup("References")]
		[FoldoutGroup("References/Window")]
		private TMP_InputField _VesselName;
		
		[SerializeField]
		[TitleGroup("References")]
		[FoldoutGroup("References/Window")]
		private TMP_Dropdown _FontType;
		
		[SerializeField]
		[TitleGroup("References")]
		[FoldoutGroup("References/Window")]
		private TextMeshProUGUI _FontTypeLabel;

		[SerializeField]
		[TitleGroup("References")]
		[FoldoutGroup("References/Window")]
		private ColorField _FontColorField;
		
		[SerializeField]
		[TitleGroup("References")]
		[FoldoutGroup("References/Window")]
		private Button _PlayButton;

		[SerializeField]
		[TitleGroup("References")]
		[BoxGroup("References/Outline")]
		private Toggle _OutlineToggle;
		
		[SerializeField]
		[TitleGroup("References")]
		[BoxGroup("References/Outline")]
		private ColorField _OutlineColorField;
		
		[SerializeField]
		[TitleGroup("References")]
		[BoxGroup("References/Outline")]
		private Slider _OutlineThickness;
		
		[SerializeField]
		[TitleGroup("References")]
		[BoxGroup("References/Underlay")]
		private Toggle _UnderlayToggle;
		
		[SerializeField]
		[TitleGroup("References")]
		[BoxGroup("References/Underlay")]
		private ColorField _UnderlayColorField;
		
		[SerializeField]
		[TitleGroup("References")]
		[BoxGroup("References/Underlay")]
		private Slider _UnderlayStrength;

		[SerializeField]
		[TitleGroup("References")]
		[BoxGroup("References/Underlay")]
		private Slider _UnderlaySoftness;
		
		/// <summary>
		/// Profile data that every handler writes into; OnEnable reads the names and fonts back
		/// from it, so the names survive closing and reopening the window.
		/// </summary>
		[SerializeField]
		[TitleGroup("References")]
		[FoldoutGroup("References/External")]
		private PlayerProfileData _Data;
	
		[Inject, UsedImplicitly]
		private DeadliestCatchSceneManager _SceneManager;
		
		[UsedImplicitly]
		public void Inspector_Play()
		{
			_Data.SetData(_CaptainName.text, _VesselName.text);
			_SceneManager.LoadDutchHarbor();
		}

		protected override void Awake()
		{
			base.Awake();
			// The shared picker starts hidden; ColorField.Bind shows it again when a colour button
			// is clicked.
			_ColorPicker.transform.parent.gameObject.SetActive(false);
		}

		private void OnEnable()
		{
			_CaptainName.text = _Data.CaptainName;
			// These invokes run before the listeners below are added, so OnTextFieldValueChanged
			// does not run for the loaded names.
			_CaptainName.onValueChanged.Invoke(_Data.CaptainName);
			_VesselName.text = _Data.VesselName;
			_VesselName.onValueChanged.Invoke(_Data.VesselName);

			_CaptainName.onValueChanged.AddListener(OnTextFieldValueChanged);
			_VesselName.onValueChanged.AddListener(OnTextFieldValueChanged);
			_FontType.onValueChanged.AddListener(OnFontTypeChanged);
			
			// Initialize runs on every enable and keeps one click listener per colour button.
			_FontColorField.Initialize(_ColorPicker);
			_OutlineColorField.Initialize(_ColorPicker);
			_UnderlayColorField.Initialize(_ColorPicker);
			
			_FontColorField.OnValueChanged += OnFontColorChanged;
			_OutlineColorField.OnValueChanged += OnOutlineColorChanged;
			_UnderlayColorField.OnValueChanged += OnUnderlayColorChanged;
			
			_OutlineThickness.onValueChanged.AddListener(OnOutlineThicknessChanged);
			_UnderlayStrength.onValueChanged.AddListener(OnUnderlayStrengthChanged);
			_UnderlaySoftness.onValueChanged.AddListener(OnUnderlaySoftnessChanged);
			_OutlineToggle.onValueChanged.AddListener(OnOutlineStateChanged);
			_UnderlayToggle.onValueChanged.AddListener(OnUnderlayStateChanged);
			
			// The dropdown is rebuilt from the profile's font names on every enable and reset to
			// the first font, so a font picked earlier is not restored.
			_FontType.ClearOptions();
			_FontType.AddOptions(_Data.Fonts.Select(x => x.name).ToList());
			_FontType.value = 0;
			_Data.FontIndex = 0;
			// Setting the dropdown value raises onValueChanged only when the value changes, so
			// this direct call applies the first font to the label even when the dropdown was
			// already at 0.
			OnFontTypeChanged(0);
		}

		private void OnDisable()
		{
			// Removing the same delegates that OnEnable added keeps repeated enables from stacking
			// duplicate handlers.
			_CaptainName.onValueChanged.RemoveListener(OnTextFieldValueChanged);
			_VesselName.onValueChanged.RemoveListener(OnTextFieldValueChanged);
			_FontType.onValueChanged.RemoveListener(OnFontTypeChanged);

			_FontColorField.OnValueChanged -= OnFontColorChanged;
			_OutlineColorField.OnValueChanged -= OnOutlineColorChanged;
			_UnderlayColorField.OnValueChanged -= OnUnderlayColorChanged;
			
			_OutlineThickness.onValueChanged.RemoveListener(OnOutlineThicknessChanged);
			_UnderlayStrength.onValueChanged.RemoveListener(OnUnderlayStrengthChanged);
			_UnderlaySoftness.onValueChanged.RemoveListener(OnUnderlaySoftnessChanged);
			_OutlineToggle.onValueChanged.RemoveListener(OnOutlineStateChanged);
			_UnderlayToggle.onValueChanged.RemoveListener(OnUnderlayStateChanged);
		}

		private void OnTextFieldValueChanged(string value)
		{
			// The product of the lengths is positive only when both names are non-empty: a
			// 3-letter captain name with an empty vessel name gives 3 * 0 = 0 and disables play,
			// while lengths 3 and 5 give 15 and enable it.
			_PlayButton.interactable = _CaptainName.text.Length * _VesselName.text.Length > 0;
			// Both names are saved on every change in either field, whatever the value argument
			// holds.
			_Data.SetData(_CaptainName.text, _VesselName.text);
		}

		private void OnFontTypeChanged(int index)
		{
			_Data.FontIndex = index;
			// The label previews the selected font, which is read back from the data after its
			// index changes.
			_FontTypeLabel.font = _Data.Font;
		}


		private void OnFontColorChanged(object sender, Color color)
		{
			_Data.FontColor = color;
		}
		
		private void OnOutlineStateChanged(bool value)
		{
			// Turning the outline on scrolls the settings view to normalized (0, 0), its
			// bottom-left, after a 0.01 s MEC delay; turning it off leaves the scroll as it is.
			_Data.OutlineToggle = value;
			if (value)
			{
				Timing.CallDelayed(0.01f, () => { _Scroll.normalizedPosition = Vector2.zero; });
			}
		}

		private void OnOutlineColorChanged(object sender, Color color)
		{
			_Data.OutlineColor = color;
		}
		
		private void OnOutlineThicknessChanged(float value)
		{
			_Data.OutlineThickness = value;
		}
		
		private void OnUnderlayStateChanged(bool value)
		{
			_Data.UnderlayToggle = value;
			// Uses the same delayed scroll to (0, 0) as the outline toggle.
			if (value)
			{
				Timing.CallDelayed(0.01f, () => { _Scroll.normalizedPosition = Vector2.zero; });
			}
		}
		
		private void OnUnderlayColorChanged(object sender, Color color)
		{
			_Data.UnderlayColor = color;
		}
		
		private void OnUnderlayStrengthChanged(float value)
		{
			_Data.UnderlayStrength = value;
		}
		
		private void OnUnderlaySoftnessChanged(float value)
		{
			_Data.UnderlaySoftness = value;
		}
	}
}
