/*
 * Each frame turns this object toward the TransposeLink destination found on the camera once in
 * Start.
 */
using Sellaro.DeadliestCatch.Systems.Transpose;
using UnityEngine;

public class FloatingUiComponent : MonoBehaviour
{
	[SerializeField]
	private Camera _Camera;

	private Transform _Target;

	private void Start()
	{
		_Target = _Camera.GetComponent<TransposeLink>().Destination;
	}

	private void Update()
	{
		base.transform.LookAt(_Target.position);
	}
}
