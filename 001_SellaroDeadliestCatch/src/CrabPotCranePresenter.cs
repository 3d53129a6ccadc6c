/*
 * Reacts to crane focus and pickup attempts on a crab pot by switching its highlight extensions
 * and firing its crane-target extensions. Focus-in does anything only while the player drives the
 * crane and no pot already hangs on it. A pickable pot is then highlighted, and any other pot has
 * its highlights turned off. Focus-out always clears the highlights. A pickup try hands off to
 * CraneTargetExtension, which decides which notification explains the refusal.
 */
using Sellaro.DeadliestCatch;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Presenters;
using UnityEngine;
using Zenject;
public class CrabPotCranePresenter : PresenterBehaviour, CraneComponent.ICraneHighlightComponent, CraneComponent.ICraneDescriptionComponent
{
	[SerializeField]
	private CrabPotComponent _CrabPotComponent;

	[Inject]
	private WorldStates _WorldStates;

	private HighlightExtension _HighlightExtension;

	private void Awake()
	{
		// Fetched in Awake, so the focus handlers expect a HighlightExtension on this same
		// GameObject.
		_HighlightExtension = GetComponent<HighlightExtension>();
	}

	void CraneComponent.ICraneHighlightComponent.OnCraneFocusIn()
	{
		if (!_WorldStates.IsCraneControlledByPlayer)
		{
			return;
		}
		if (_WorldStates.IsCrabPotOnCrane)
		{
			return;
		}
		if (_CrabPotComponent.CanPick)
		{
			_HighlightExtension.enabled = true;
			ActivateHighlights();
		}
		else
		{
			_HighlightExtension.enabled = false;
			DeactivateHighlights();
		}
	}

	void CraneComponent.ICraneHighlightComponent.OnCraneFocusOut()
	{
		_HighlightExtension.enabled = false;
		DeactivateHighlights();
	}

	void CraneComponent.ICraneDescriptionComponent.OnCranePickupTry()
	{
		ActivateDescriptions();
	}

	private void ActivateHighlights()
	{
		foreach (PresenterExtension extension in _Extensions)
		{
			if (extension is HighlightExtension)
			{
				extension.Activate();
			}
		}
	}

	private void DeactivateHighlights()
	{
		foreach (PresenterExtension extension in _Extensions)
		{
			if (extension is HighlightExtension)
			{
				extension.Deactivate();
			}
		}
	}

	private void ActivateDescriptions()
	{
		foreach (PresenterExtension extension in _Extensions)
		{
			if (extension is CraneTargetExtension)
			{
				extension.Activate();
			}
		}
	}
}
