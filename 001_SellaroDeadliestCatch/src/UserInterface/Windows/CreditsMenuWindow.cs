/*
 * Builds and auto-scrolls a credits list, and closes itself when the scroll stops or a key is
 * pressed. Callers add an entry with AddEntry, then sub-entries with AddSubEntry, which go under
 * the most recent entry. OnEnable zeroes the content position and starts an upward scroll
 * velocity. Update keeps applying that velocity and asks the WindowUILayer to hide this screen
 * once the content stops moving.
 */
using System;
using System.Collections.Generic;
using MEC;
using UnityEngine;
using UnityEngine.UI;
using Sellaro.Messages;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	public sealed class CreditsMenuWindow : Window, IMessageSender
	{
		[Serializable]
		public sealed class ShowMessage
		{
		}
		[SerializeField]
		private CreditsEntry _CreditsEntryPrefab;
		[SerializeField]
		private List<SubEntryPrefabTypePair> _CreditsSubEntryTypesPrefabs;
		[SerializeField]
		private RectTransform _EntriesRoot;
		[SerializeField]
		private ScrollRect _ScrollRect;
		[SerializeField]
		private float _ScrollSpeed = 1f;
		[SerializeField]
		private float _MouseScrollSpeed = 1f;

		private CreditsEntry _LastEntry;
		private Vector2 lastAnchoredPostion;
		WindowUILayer _window;

		public enum SubEntryType
		{
			Image,
			Text,
		}
		[Serializable]
		public struct SubEntryPrefabTypePair
		{
			public SubEntryType SubEntryType;
			public CreditsSubEntry CreditsSubEntryPrefab;
		}

		public CreditsEntry AddEntry()
		{
			CreditsEntry entry = Instantiate(_CreditsEntryPrefab, _EntriesRoot);
			entry.transform.localScale = Vector3.one;
			_LastEntry = entry;
			return _LastEntry;
		}

		public CreditsSubEntry AddSubEntry(SubEntryType type)
		{
			// List.Find on a struct list returns a default pair when no type matches, and that
			// pair's prefab is null, so an unmapped type returns null rather than throwing.
			CreditsSubEntry prefab = _CreditsSubEntryTypesPrefabs.Find(x => x.SubEntryType == type)
			                                                     .CreditsSubEntryPrefab;
			if (prefab != null)
			{
				CreditsSubEntry subEntry = Instantiate(prefab, _LastEntry.SubEntriesRoot);
				subEntry.transform.localScale = Vector3.one;
				return subEntry;
			}
			return null;
		}

		protected override void Awake()
		{
			base.Awake();
			_window = FindObjectOfType<WindowUILayer>();
		}

		void Start()
		{
		}

		void OnEnable()
		{
			_EntriesRoot.anchoredPosition = lastAnchoredPostion = Vector2.zero;
			_ScrollRect.velocity = Vector2.up * _ScrollSpeed * Time.deltaTime;
		}

		void Update()
		{
			// Hides when the content has not moved since the position recorded on the last
			// wheel-free frame, or on any key press.
			if (_EntriesRoot.anchoredPosition - lastAnchoredPostion == Vector2.zero || Input.anyKeyDown) 
			{
				CallHideScreen();
				return;
			}

			Vector2 mouseScrollDelta = Input.mouseScrollDelta;
			// While the wheel moves, the recorded position is not updated, so the next wheel-free
			// frame compares against the position from before the wheel input.
			if (mouseScrollDelta.y != 0) 
			{
				mouseScrollDelta.x = 0;
				_EntriesRoot.anchoredPosition += Vector2.up * _MouseScrollSpeed * Time.deltaTime;
			}
			else
			{
				_ScrollRect.velocity = Vector2.up * _ScrollSpeed * Time.deltaTime;

				lastAnchoredPostion = _EntriesRoot.anchoredPosition;
			}
		}

		private void CallHideScreen()
		{
			_WindowLayer?.HideScreen(this);
		}

		private WindowUILayer _WindowLayer
		{
			get
			{
				// Looks the layer up again when the cached one is null, which includes a destroyed
				// Unity object, so CallHideScreen does nothing only when no WindowUILayer is
				// found.
				if (_window == null)
				{
					_window = FindObjectOfType<WindowUILayer>();
				}

				return _window;
			}
		}
	}
}
