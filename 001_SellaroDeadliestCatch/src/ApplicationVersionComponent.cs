/*
 * Sets up the application version display once at start: it writes the build version as a suffix
 * on a localized label term and assigns a separate watermark term.
 */
using I2.Loc;
using UnityEngine;

namespace Sellaro.DeadliestCatch
{
	[RequireComponent(typeof(Localize))]
	public sealed class ApplicationVersionComponent : MonoBehaviour
	{
		[SerializeField]
		private Localize _VersionLocalize = default;
		[SerializeField]
		private Localize _WatermarkLocalize = default;


		private void Start()
		{
			_VersionLocalize.TermSuffix = " " + Application.version;
			_VersionLocalize.SetTerm("UI/APPLICATION_VERSION_LABEL_VALUE_TEXT");
			_WatermarkLocalize.SetTerm("UI/APPLICATION_VERSION_WATERMARK_MENU_TEXT");
		}
	}
}
