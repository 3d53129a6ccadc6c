/*
 * Tooltip panel that shows a localized header and description and follows the mouse while it is
 * active. Initialize must supply the UI camera before the panel is first shown, because Update
 * converts the mouse position through that camera every frame. Show and Hide only toggle the
 * object, and each does nothing when the panel is already in the requested state.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	[RequireComponent(typeof(RectTransform))]
	public sealed class InfoBox : MonoBehaviour
	{
		[SerializeField] private RectTransform _RectTransform;
		[SerializeField] private Localize _HeaderLocalizeComponent;
		[SerializeField] private Localize _DescriptionLocalizeComponent;

		private Camera _UICamera;

		public void Initialize(Camera uiCamera)
		{
			_UICamera = uiCamera;
		}

		public void Show(string itemNameKey, string itemDescriptionKey, PointerEventData pointerEventData)
		{
			if (gameObject.activeInHierarchy)
			{
				return;
			}

			_RectTransform.position = Input.mousePosition;
			_HeaderLocalizeComponent.SetTerm(itemNameKey);
			_DescriptionLocalizeComponent.SetTerm(itemDescriptionKey);
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			if (!gameObject.activeInHierarchy)
			{
				return;
			}

			gameObject.SetActive(false);
		}

		private void Update()
		{
			_RectTransform.position = new Vector3(_UICamera.ScreenToWorldPoint(Input.mousePosition).x, _UICamera.ScreenToWorldPoint(Input.mousePosition).y,0);
		}
	}
}
