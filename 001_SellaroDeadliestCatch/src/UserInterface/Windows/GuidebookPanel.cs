/*
 * A set of guidebook pages shown one at a time. InitializePanel numbers the serialized pages by
 * list position, links each to its neighbours, parents them under the content root and shows only
 * the first. ShowNextPage and ShowPreviousPage then swap the visible page through those links, and
 * the current page supplies the title and subtitle keys the window reads.
 */
using System.Collections.Generic;

#pragma warning disable 649

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	using UnityEngine;
	
	public sealed class GuidebookPanel : MonoBehaviour
	{
		[SerializeField] private List<GuidebookPage> _GuidebookPages = new List<GuidebookPage>();
		[SerializeField] private GuidebookPage _CurrentGuidebookPage;
		[SerializeField] private RectTransform _ContentRoot;

		public List<GuidebookPage> PanelPages => _GuidebookPages;
		
		public int PagesCount => _GuidebookPages.Count;

		public int CurrentPageIndex => _CurrentGuidebookPage.PageIndex;

		public string CurrentPageTitleKey => _CurrentGuidebookPage.PageTitle;
		
		public string CurrentPageSubtitleKey => _CurrentGuidebookPage.PageSubtitle;

		private void InitializePages()
		{
			for (int i = 0; i < _GuidebookPages.Count; i++)
			{
				var page = _GuidebookPages[i];
				// Every page starts hidden, and only the current page is shown after the loop.
				page.Hide();
				page.SetPageIndex(i);

				if (i == 0)
				{
					page.SetAsFirstPage();
					_CurrentGuidebookPage = page;
				}

				if (i > 0)
				{
					page.BindPreviousPage(i - 1);
				}

				// With three pages, page 0 links forward to 1, page 1 links back to 0 and forward
				// to 2, and page 2 gets only a back link.
				if (i < _GuidebookPages.Count - 1)
				{
					page.BindNextPage(i + 1);
				}

				if (i == _GuidebookPages.Count - 1)
				{
					page.SetAsLastPage();
				}

				page.transform.SetParent(_ContentRoot.transform);
			}
			
			_CurrentGuidebookPage.Show();
		}

		public void InitializePanel()
		{
			InitializePages();
		}
		
		public void ShowNextPage()
		{
			var nextPage = GetPage(_CurrentGuidebookPage.NextPageIndex);

			// At either end the neighbour index is -1, GetPage returns null, and the current page
			// stays shown.
			if (nextPage != null)
			{
				_CurrentGuidebookPage.Hide();
				_CurrentGuidebookPage = nextPage;
				nextPage.Show();
			}
		}

		public void ShowPreviousPage()
		{
			var previousPage = GetPage(_CurrentGuidebookPage.PreviousPageIndex);
			
			if (previousPage != null)
			{
				_CurrentGuidebookPage.Hide();
				_CurrentGuidebookPage = previousPage;
				previousPage.Show();
			}
		}
		
		public GuidebookPage GetPage(int index)
		{
			return _GuidebookPages.Find(x => x.PageIndex == index);
		}
	}
}

#pragma warning restore 649
