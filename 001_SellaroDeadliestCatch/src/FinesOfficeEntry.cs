/*
 * Shows one row of a fines list: the fine's number and name, its details and its formatted total.
 * A button opens and closes the details section and turns an arrow icon to match its state.
 */
using System;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch
{
	public sealed class FinesOfficeEntry : MonoBehaviour
	{
		public ViewModel FineData => _Model;
		
		
		[SerializeField, BoxGroup("References")]
		private TextMeshProUGUI _NameText = default;
		[SerializeField, BoxGroup("References")]
		private TextMeshProUGUI _DetailsText = default;
		[SerializeField, BoxGroup("References")]
		private TextMeshProUGUI _TotalValue = default;
		[SerializeField, BoxGroup("References")]
		private TextMeshProUGUI _SumValue = default;
		[SerializeField, BoxGroup("Toggle")]
		private Button _ToggleButton = default;
		[SerializeField, BoxGroup("Toggle")]
		private GameObject _DetailsContainer = default;
		[SerializeField, BoxGroup("Toggle")]
		private RectTransform _ArrowIcon = default;

		private ViewModel _Model;
		/// <summary>
		/// The arrow's rotation while the details are open. When they are closed, the arrow uses
		/// the identity rotation.
		/// </summary>
		private readonly Quaternion _TargetRotation = Quaternion.Euler(0, 0, -90);
		
		public void Initialize(ViewModel model)
		{
			_Model = model;
			// For example, Id 3 with Name "Net" displays as "3.  Net", with two spaces.
			_NameText.text = $"{model.Id}.  {model.Name}";
			_DetailsText.text = model.Details;
			// A null formatted total shows as empty text.
			_TotalValue.text = model.FormattedTotalCost ?? "";
		}

		private void Awake()
		{
			_ToggleButton.onClick.AddListener(OnClick);
			// Sets the arrow to match the starting state of the details container.
			Refresh();
		}

		private void OnClick()
		{
			_DetailsContainer.SetActive(!_DetailsContainer.activeSelf);
			
			Refresh();
		}

		private void Refresh()
		{
			// Rebuilds canvas layouts right after the details container is toggled, so the change
			// shows in the same frame.
			Canvas.ForceUpdateCanvases();

			_ArrowIcon.rotation = _DetailsContainer.activeSelf ? _TargetRotation : Quaternion.identity;
		}

		[Serializable]
		public struct ViewModel
		{
			public int Id;
			public string Name;
			public string Details;
			public float Cost;
			public string FormattedTotalCost;
			public int Amount;
		}
	}
}
