/*
 * One guidebook page, shown or hidden as a whole GameObject, carrying its title and subtitle
 * localization keys and category settings. It also holds a position, neighbour indices and
 * first/last flags that a GuidebookPanel assigns when it lays out its pages. All index values
 * start at -1 until that setup runs.
 */
#pragma warning disable 649

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	using UnityEngine;
	using Sirenix.OdinInspector;
	using Localization;
	
	public sealed class GuidebookPage : MonoBehaviour
	{
		[Tooltip ("Title displayed by main window when switching to this page.")]
		[SerializeField] private string _PageTitle;
		[SerializeField] private localized_string _PageTitleLocalizedString;

		[Tooltip("Subtitle displayed by main window when switching to this page.")]
		[SerializeField] private string _PageSubtitle;
		[SerializeField] private localized_string _PageSubtitleLocalizedString;
		
		[Tooltip("Allows organizing pages under categories by guidebook window.")]
		[SerializeField] private int _CategoryIndex;
		
		[Tooltip ("In given category, what would be an order of this page.")]
		[SerializeField] private int _OrderInCategory;

		public int PageIndex { get; private set; } = -1;
		
		/// <summary>
		/// -1 means no neighbour on this side; once a panel has indexed its pages, no page has
		/// index -1, so the panel's lookup returns null and navigation past that end does nothing.
		/// </summary>
		public int PreviousPageIndex { get; private set; } = -1;
		
		public int NextPageIndex { get; private set; } = -1;
		
		public int CategoryIndex => _CategoryIndex;

		public int OrderInCategory => _OrderInCategory;

		/// <summary>
		/// Returns the translation key from the localized string, not the plain _PageTitle text
		/// above it.
		/// </summary>
		public string PageTitle => _PageTitleLocalizedString.TranslationKey;

		public string PageSubtitle => _PageSubtitleLocalizedString.TranslationKey;

		public bool IsLast { get; private set; }
		
		public bool IsFirst { get; private set; }

		public void Show()
		{
			gameObject.SetActive(true);
		}
		
		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public void SetAsOnlyPage()
		{
			IsFirst = true;
			IsLast = true;
		}

		public void SetAsFirstPage()
		{
			IsFirst = true;
			IsLast = false;
		}
		
		public void SetAsLastPage()
		{
			IsFirst = false;
			IsLast = true;
		}

		public void SetPageIndex(int newIndex)
		{
			PageIndex = newIndex;
		}
		
		public void BindNextPage(int nextPageIndex)
		{
			NextPageIndex = nextPageIndex;
		}
		
		public void BindPreviousPage(int previousPageIndex)
		{
			PreviousPageIndex = previousPageIndex;
		}
	}
}

#pragma warning restore 649
