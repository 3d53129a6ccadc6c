/*
 * Shows a warning object while the linked hydraulic device is in poor condition and the system has
 * bad-condition notifications on. Start binds to the first device of the chosen type, subscribes
 * to its quality changes and sets the initial state. OnDestroy unsubscribes.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Quality;
using UnityEngine;
using Zenject;
public class HydraulicDeviceNotificationIcon : MonoBehaviour
{
	[SerializeField]
	private EntityType LinkedDevice;
	[SerializeField]
	private GameObject NotifyObject;

	[Inject(Optional = true)]
	[UsedImplicitly]
	private HydraulicSystem _HydraulicSystem;

	private IHydraulicDevice _Device;

	private void Start()
	{
		// Injection is optional, so with no hydraulic system the icon stays as authored and no
		// handler is attached.
		if (_HydraulicSystem == null)
		{
			return;
		}
		foreach (IHydraulicDevice hydraulicDevice in _HydraulicSystem.HydraulicDevices)
		{
			if (hydraulicDevice.Type == LinkedDevice)
			{
				_Device = hydraulicDevice;
				_Device.QualityLevelChanged += OnQualityChanged;
				break;
			}
		}
		if (_Device != null)
		{
			UpdateNotifyObject();
		}
	}

	private void OnQualityChanged(object sender, LevelChangedArgs args)
	{
		// Uses the level carried in the event args, so it matches UpdateNotifyObject's rule
		// without reading the device again.
		bool active = (int)args.Level >= 2 && _HydraulicSystem.NotifyBadCondition;
		NotifyObject.SetActive(active);
	}

	private void UpdateNotifyObject()
	{
		bool active = (int)_Device.QualityLevel >= 2 && _HydraulicSystem.NotifyBadCondition;
		NotifyObject.SetActive(active);
	}

	private void OnDestroy()
	{
		if (_Device != null)
		{
			_Device.QualityLevelChanged -= OnQualityChanged;
		}
	}
}
