/*
 * Each frame, while the sorting table component reports sorting as active, turns player input into
 * calls on that component to handle, move, rotate, zoom and sort crabs. Several actions cast a ray
 * from the camera through the mouse position and act on colliders found by their game object
 * names. The mouse position stored at the end of each frame gives the next frame a delta for
 * rotation. Private helpers reset the size and gender status bars, and recolor them when a result
 * is given.
 */
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Systems.Input;
using Sirenix.OdinInspector;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

public class CrabsSortingTest : MonoBehaviour
{
    [BoxGroup("Ui"), SerializeField]
    Transform _SortingUi;
    [BoxGroup("Ui"), SerializeField]
    TextMeshProUGUI _AllText;
    [BoxGroup("Ui"), SerializeField]
    TextMeshProUGUI _GoodText;
    [BoxGroup("Ui"), SerializeField]
    TextMeshProUGUI _BadText;
    [BoxGroup("Ui"), SerializeField]
    Transform _SizeReference;
    [BoxGroup("Ui"), SerializeField]
    Transform _Helpers;


    [BoxGroup("Ui"), SerializeField]
    Image _GenderBar;
    [BoxGroup("Ui"), SerializeField]
    TextMeshProUGUI _GenderStatus;
    [BoxGroup("Ui"), SerializeField]
    Image _SizeBar;
    [BoxGroup("Ui"), SerializeField]
    TextMeshProUGUI _SizeStatus;
    [BoxGroup("Ui"), SerializeField]
    Color _LoadingColor;
    [BoxGroup("Ui"), SerializeField]
    Color _GoodColor;
    [BoxGroup("Ui"), SerializeField]
    Color _BadColor;

    [BoxGroup("Data"), SerializeField]
    Camera _Camera;

    [SerializeField]
    SortingTableComponent _Controller;

    /// <summary>
    /// Holds the mouse position from the end of the last active Update, so that held-button
    /// rotation uses the movement made since that frame.
    /// </summary>
    Vector3 _PreviousMousePosition;

    [Inject]
    GameInput _GameInput;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The early return also skips the mouse-position update at the bottom, so
        // _PreviousMousePosition keeps its value while sorting is inactive.
        if (_Controller.SortingActive == false) return;

        if (_GameInput.ExitCrabSortingButtonDown)
        {
            _Controller.ExitSorting();
        }
        if (_GameInput.TakeCrabButtonDown)
        {
            TakeCrabToExamination();
        }
        if (_GameInput.FlipCrabButtonDown)
        {
            FlipCrab();
        }
        if (_GameInput.GrabCrabButtonDown)
        {
            ShootRaycast();
        }
        // The release-zone check runs first so that a drop over a pile trigger picks that pile
        // before the crab is released.
        if (_GameInput.GrabCrabButtonUp)
        {
            CheckIfInReleaseZone();
            _Controller.ReleaseCrab(true);
        }
        // While the button is held, the crab follows the cursor on the sorting plane and also
        // turns with the mouse.
        if (_GameInput.GrabCrabButton)
        {
            MoveCrab();

            // Vertical mouse motion drives the first rotation component and horizontal motion the
            // negated second one: moving 5 px right and 2 px up gives a delta of (5, 2) and a
            // rotation of (2, -5).
            Vector2 delta = Input.mousePosition - _PreviousMousePosition;
            _Controller.RotateCrab(new Vector2(delta.y, -delta.x), SortingTableComponent.RotateAxis.Xy);
        }
        if (_GameInput.RotateCrabButton)
        {
            Vector2 delta = Input.mousePosition - _PreviousMousePosition;
            _Controller.RotateCrab(new Vector2(delta.y, -delta.x), SortingTableComponent.RotateAxis.Xz);
        }
        // Axis values within 0.1 of zero are ignored as a dead zone.
        if(Math.Abs(_GameInput.ZoomCrabAxis) > 0.1f)
        {
            _Controller.ZoomCrab(_GameInput.ZoomCrabAxis);
        }

        // If both pile buttons are pressed in one frame, both calls run, with Good first.
        if (_GameInput.GoodCrabButtonDown)
        {
            ChoosePile(SortingTable.Pile.Good);
        }
        if (_GameInput.BadCrabButtonDown)
        {
            ChoosePile(SortingTable.Pile.Bad);
        }

        _PreviousMousePosition = Input.mousePosition;
    }

    /// <summary>
    /// Takes a crab from the main pile only if some hit collider is named MainStackTrigger; the
    /// return stops after the first match even if the ray hits more than one.
    /// </summary>
    private void ShootRaycast()
    {
        Ray ray = _Camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit[] hit = Physics.RaycastAll(ray);
        Debug.DrawRay(ray.origin, ray.direction);
        for (int i = 0; i < hit.Length; i++)
        {
            if(hit[i].collider.gameObject.name == "MainStackTrigger")
            {
                _Controller.TakeCrabOutOfMainPile();
                return;
            }
        }
    }

    private void FlipCrab()
    {
        // With a crab already in hold, null is passed instead of a crab from a raycast.
        if(_Controller.CrabInHold)
        {
            _Controller.FlipCrab(null);
            return;
        }

        CrabComponent crabComponent = GetFirstCrab();
        // A null lookup ends the action without calling the controller.
        if (crabComponent == null) return;
        _Controller.FlipCrab(crabComponent);
    }

    private void TakeCrabToExamination()
    {
        if (_Controller.CrabInHold)
        {
            _Controller.TakeCrabToExamination(null);
            return;
        }

        CrabComponent crabComponent = GetFirstCrab();
        if(crabComponent == null) return;
        _Controller.TakeCrabToExamination(crabComponent);
    }

    private void ChoosePile(SortingTable.Pile pile)
    {
        // In the examine phase or with a crab held, the pile choice passes null instead of a crab
        // under the cursor.
        if (_Controller.InExaminePhase || _Controller.CrabInHold)
        {
            _Controller.ChooseCrabPile(pile, null);
            return;
        }

        CrabComponent crabComponent = GetFirstCrab();
        if (crabComponent == null) return;
        _Controller.ChooseCrabPile(pile, crabComponent);
    }

    private void CheckIfInReleaseZone()
    {
        Ray ray = _Camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit[] hit = Physics.RaycastAll(ray);
        // Each hit is tested for Good before Bad, and the first matching hit in array order
        // decides the pile.
        for (int i = 0; i < hit.Length; i++)
        {
            if (hit[i].collider.gameObject.name == "GoodStackTrigger")
            {                
                _Controller.ChooseCrabPile(SortingTable.Pile.Good, null);
                return;
            }
            if(hit[i].collider.gameObject.name == "BadStackTrigger")
            {
                _Controller.ChooseCrabPile(SortingTable.Pile.Bad, null);
                return;
            }
        }
    }

    private CrabComponent GetFirstCrab()
    {
        Ray ray = _Camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit[] hit = Physics.RaycastAll(ray);

        return null;
    }

    /// <summary>
    /// Projects the cursor onto the collider named SortingPlane and passes the hit point's x and z
    /// to the controller; a hit at (1.5, 0.2, -3) becomes (1.5, -3), dropping the height.
    /// </summary>
    private void MoveCrab()
    {
        Ray ray = _Camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit[] hit = Physics.RaycastAll(ray);

        for (int i = 0; i < hit.Length; i++)
        {
            if(hit[i].collider.gameObject.name == "SortingPlane")
            {
                _Controller.MoveCrab(new Vector2(hit[i].point.x, hit[i].point.z));
                return;
            }
        }
    }

    /// <summary>
    /// Sets both status texts to "?" and empties both bars in the loading color until a result
    /// arrives.
    /// </summary>
    private void CrabTakenToExamine()
    {
        _SizeStatus.text = "?";
        _SizeBar.fillAmount = 0;
        _SizeBar.color = _LoadingColor;
        _GenderStatus.text = "?";
        _GenderBar.fillAmount = 0;
        _GenderBar.color = _LoadingColor;

        UpdateCount();
    }

    private void TriggerSortingUi(bool active)
    {
        _SortingUi.gameObject.SetActive(active);
        UpdateCount();
    }

    /// <summary>
    /// True shows "Ok" in the good color and false shows "No" in the bad color; the bar fill is
    /// left unchanged.
    /// </summary>
    private void GenderDetermined(bool isCorrect)
    {

        _GenderStatus.text = isCorrect == true ? "Ok" : "No";
        _GenderBar.color = isCorrect == true ? _GoodColor : _BadColor;
    }
    private void SizeDetermined(bool isCorrect)
    {
        _SizeStatus.text = isCorrect == true ? "Ok" : "No";
        _SizeBar.color = isCorrect == true ? _GoodColor : _BadColor;
    }

    void UpdateCount()
    {
    }
}
