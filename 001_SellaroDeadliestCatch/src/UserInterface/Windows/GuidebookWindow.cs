/*
 * Keeps several guidebook panels turning pages in lockstep, with one main panel chosen by
 * _MainPanelIndex driving the page counter, header title and subtitle. Start initializes every
 * panel and refreshes the header, then builds the index from the main panel's pages. The public
 * navigation methods step each panel and refresh the header afterwards. Closing is requested by
 * signalling a HideMessage, not by hiding the window directly.
 */
using System.Collections.Generic;
using System.Linq;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	using UnityEngine;
	using Sirenix.OdinInspector;
	using I2.Loc;
	using Messages;
	using TMPro;
	using Core;
	
	public class GuidebookWindow : Window
	{
		[SerializeField] private GuidebookIndex _GuidebookIndex;
		[SerializeField] private List<GuidebookPanel> _GuidebookPanels = new List<GuidebookPanel>();
		
		[Tooltip("Index of panel which will update headers and page numbers.")]
		[SerializeField] private int _MainPanelIndex;
		
		[SerializeField] private bool _UsePageIndexing = true;
		[ShowIf("_UsePageIndexing", true)]
		[SerializeField] private TextMeshProUGUI _PageIndex;

		[SerializeField] private bool _UseHeaderTitle = true;
		[ShowIf("_UseHeaderTitle", true)]
		[SerializeField] private Localize _HeaderTitleLocalizeComponent;
		[SerializeField] private Localize _HeaderSubtitleLocalizeComponent;
		
		private int _MainPanelCurrentPageIndex => _GuidebookPanels[_MainPanelIndex].CurrentPageIndex;

		/// <summary>
		/// This is the total across all panels, not just the main one: two panels of five pages
		/// each give 10.
		/// </summary>
		private int _PagesCount => _GuidebookPanels.Sum(panel => panel.PagesCount);

		public void ShowNextPage()
		{
			foreach (var panel in _GuidebookPanels)
			{
				panel.ShowNextPage();
			}
			
			UpdatePageNumber();
			UpdateHeaderTitle();
			UpdateHeaderSubtitle();
		}

		public void ShowPreviousPage()
		{
			foreach (var panel in _GuidebookPanels)
			{
				panel.ShowPreviousPage();
			}
			
			UpdatePageNumber();
			UpdateHeaderTitle();
			UpdateHeaderSubtitle();
		}

		public void ShowPageWithNumber(int pageNumber)
		{
			// pageNumber is a zero-based page index compared with the main panel's current index;
			// every panel is stepped one page per pass until the main panel reaches it.
			if (pageNumber < _MainPanelCurrentPageIndex)
			{
				while (pageNumber != _MainPanelCurrentPageIndex)
				{
					foreach (var panel in _GuidebookPanels)
					{
						panel.ShowPreviousPage();
					}
				}
			}
			else if (pageNumber > _MainPanelCurrentPageIndex)
			{
				while (pageNumber != _MainPanelCurrentPageIndex)
				{
					foreach (var panel in _GuidebookPanels)
					{
						panel.ShowNextPage();
					}
				}
			}
			
			UpdatePageNumber();
			UpdateHeaderTitle();
			UpdateHeaderSubtitle();
		}

		[UsedInInspector]
		public void CloseWindow()
		{
			var hideMessage = new GuidebookWindow.HideMessage();
			MessageDispatcher.Signal(hideMessage, this);
		}

		private void Start()
		{
			InitializePanels();
			// Panels are initialized first so that the main panel's pages already carry their
			// indices when the index is built.
			InitializeIndex();
		}

		private void InitializeIndex()
		{
			_GuidebookIndex.Initialize(_GuidebookPanels[_MainPanelIndex].PanelPages);
		}

		private void InitializePanels()
		{
			foreach (var guidebookPanel in _GuidebookPanels)
			{
				guidebookPanel.InitializePanel();
			}
			
			UpdatePageNumber();
			UpdateHeaderTitle();
			UpdateHeaderSubtitle();
		}

		private void UpdatePageNumber()
		{
			if (_UsePageIndexing == false)
			{
				return;
			}
			
			// Shows the one-based position over the combined total, so the third page of the main
			// panel reads "3/10" when there are 10 pages in total.
			_PageIndex.SetText($"{_GuidebookPanels[_MainPanelIndex].CurrentPageIndex + 1}/{_PagesCount}");
		}

		private void UpdateHeaderTitle()
		{
			if (_UseHeaderTitle == false)
			{
				return;
			}
			
			_HeaderTitleLocalizeComponent.SetTerm(_GuidebookPanels[_MainPanelIndex].CurrentPageTitleKey);
		}

		private void UpdateHeaderSubtitle()
		{
			// This is not gated by _UseHeaderTitle, so the subtitle component is set on every
			// header refresh.
			_HeaderSubtitleLocalizeComponent.SetTerm(_GuidebookPanels[_MainPanelIndex].CurrentPageSubtitleKey);
		}

		[System.Serializable]
		public sealed class ShowMessage { }
		
		[System.Serializable]
		public sealed class HideMessage { }
	}
}
