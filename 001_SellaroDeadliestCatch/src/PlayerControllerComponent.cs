/*
 * Links the character on this GameObject to the injected PlayerController. Each frame it reports
 * its transform position, and while enabled it moves the locomotion to any requested position.
 */
using Sellaro.DeadliestCatch.Systems.Transpose;
using Opsive.UltimateCharacterController.Character;
using UnityEngine;
using Zenject;

public class PlayerControllerComponent : MonoBehaviour
{
    [SerializeField]
    private UltimateCharacterLocomotion _CharacterLocomotion;
    [Inject]
    private PlayerController _PlayerController;

    private void OnEnable()
    {
        // Subscribing in OnEnable and unsubscribing in OnDisable keeps a disabled character from
        // being moved.
        this._PlayerController.PositionChanged += this.OnPositionChanged;
    }

    private void Update()
    {
        this._PlayerController.UpdatePosition(base.transform.position);
    }

    private void OnDisable()
    {
        this._PlayerController.PositionChanged -= this.OnPositionChanged;
    }

    private void OnPositionChanged(object sender, Vector3 args)
    {
        this._CharacterLocomotion.SetPosition(args);
    }
}
