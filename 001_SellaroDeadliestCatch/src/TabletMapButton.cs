/*
 * Makes the attached Button close the parent tablet window and then show the world map. Start
 * wires the click listener and finds the TabletWindow, and OnDestroy removes the listener.
 */
using Sellaro.DeadliestCatch.GameData.WorldMap;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

[RequireComponent(typeof(Button))]
public class TabletMapButton : MonoBehaviour
{
	[Inject]
	private WorldMap _WorldMap;

	private Button _MapButton;

	private TabletWindow _TabletWindow;

	private void Start()
	{
		_MapButton = GetComponent<Button>();
		_MapButton.onClick.AddListener(OnMapButtonClicked);
		_TabletWindow = GetComponentInParent<TabletWindow>();
	}

	private void OnDestroy()
	{
		_MapButton.onClick.RemoveListener(OnMapButtonClicked);
	}

	private void OnMapButtonClicked()
	{
		_TabletWindow.RequestClose();
		_WorldMap.Show();
	}
}
