/*
 * A Unity Button that also recolors its description and order labels to follow its selection
 * state, and carries an index and a localization term that outside code can set.
 */
using UnityEngine.UI;

#pragma warning disable 649

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	using UnityEngine;
	using TMPro;
	using I2.Loc;
	
	public sealed class GuidebookIndexButton : Button
	{
		[SerializeField] private TextMeshProUGUI _Description;
		[SerializeField] private TextMeshProUGUI _Order;
		[SerializeField] private int _Index;
		[SerializeField] private Localize _DescriptionLocalizeComponent;
		
		[SerializeField] private Color _ActiveTextColor;
		[SerializeField] private Color _InactiveTextColor;

		public int Index => _Index;

		public TextMeshProUGUI Order => _Order;

		public TextMeshProUGUI Description => _Description;

		public void SetButtonIndex(int index)
		{
			_Index = index;
		}
		
		public void SetDescriptionTerm(string descriptionTerm)
		{
			// Hands the term to the I2 Localize component, which resolves the displayed text from
			// it.
			_DescriptionLocalizeComponent.SetTerm(descriptionTerm);
		}

	    protected override void DoStateTransition(SelectionState state, bool instant)
	    {
		    // The base call runs the button's normal transition first, and the label tint is
		    // applied on top of it.
		    base.DoStateTransition(state, instant);

		    // Highlighted, pressed and selected use the active color; normal, disabled and any
		    // other state use the inactive one.
		    var textColor = state switch
		    {
			    SelectionState.Normal => _InactiveTextColor,
			    SelectionState.Highlighted => _ActiveTextColor,
			    SelectionState.Pressed => _ActiveTextColor,
			    SelectionState.Selected => _ActiveTextColor,
			    SelectionState.Disabled => _InactiveTextColor,
			    _ => _InactiveTextColor
		    };

		    _Description.color = textColor;
		    _Order.color = textColor;
	    }
	}
}

#pragma warning restore 649
