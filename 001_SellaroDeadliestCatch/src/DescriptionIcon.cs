/*
 * Shows an icon with a description ribbon that slides sideways. Construct supplies the model and
 * its sprite. Show and Hide switch the object on and off, and Expand, Shrink and Show move the
 * description container along X with DOTween. Every public call does nothing until Construct has
 * set a non-null model.
 */
using System;
using DG.Tweening;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch
{
	public sealed class DescriptionIcon : MonoBehaviour
	{
		[SerializeField, BoxGroup("Settings")]
		private float _ExpandTime = 0.3f;

		[SerializeField, BoxGroup("Settings")]
		private float _ShrinkTime = 0.1f;

		[SerializeField, BoxGroup("References")]
		private Image _IconImage = default;
		[SerializeField, BoxGroup("References")]
		private TextMeshProUGUI _DescriptionText = default;
		[SerializeField, BoxGroup("References")]
		private RectTransform _DescriptionContainer = default;

		/// <summary>
		/// A null model is what marks the icon as uninitialized.
		/// </summary>
		private Model _Model;

		/// <summary>
		/// Each move kills this tween before starting a new one, so only one tween drives the
		/// container's anchored X.
		/// </summary>
		private Tweener _Tweener;

		public void Construct(Model model)
		{
			_Model = model;

			_IconImage.sprite = _Model.Icon;
		}

		public void Show()
		{
			if (!_IsInitialized)
			{
				return;
			}

			if (!gameObject.activeSelf)
			{
				gameObject.SetActive(true);
			}

			ResetRibbon();
		}

		public void Hide()
		{
			if (!_IsInitialized)
			{
				return;
			}
			
			if (gameObject.activeSelf)
			{
				gameObject.SetActive(false);
			}
		}

		public void Expand()
		{
			if (!_IsInitialized)
			{
				return;
			}

			_Tweener?.Kill();
			// Slides the container to an X equal to the description text's width.
			_Tweener = _DescriptionContainer.DOAnchorPosX(_HideOffset, _ShrinkTime).SetEase(Ease.Linear);
		}

		public void Shrink()
		{
			if (!_IsInitialized)
			{
				return;
			}

			_Tweener?.Kill();
			_Tweener = _DescriptionContainer.DOAnchorPosX(0f, _ExpandTime).SetEase(Ease.Linear);
		}

		/// <summary>
		/// Starts hidden, so the icon appears only after Show.
		/// </summary>
		private void Awake()
		{
			if (gameObject.activeSelf)
			{
				gameObject.SetActive(false);
			}
		}

		private void Start()
		{
			if (!_IsInitialized)
			{
				Debug.LogError("DescriptionIcon is not initialized!", this);
			}
		}

		private bool _IsInitialized => _Model != null;
		private float _HideOffset => _DescriptionText.rectTransform.sizeDelta.x;

		private void ResetRibbon()
		{
			_Tweener?.Kill();
			// A zero duration snaps the ribbon back to X 0 at once.
			_Tweener = _DescriptionContainer.DOAnchorPosX(0f, 0f).SetEase(Ease.Linear);
		}

		[Serializable]
		public class Model
		{
			public Sprite Icon;
		}
	}
}
