/*
 * Swaps the object's mesh renderer to the focus material on focus in, and restores the material
 * captured in Start on focus out.
 */
using UnityEngine;

public class BuildingActions : MonoBehaviour
{
    [SerializeField] private Material _FocusMaterial;

    private Material _OriginalMaterial;
    private MeshRenderer mr;
    void Start()
    {
        _OriginalMaterial = GetComponent<MeshRenderer>().material;
        mr = GetComponent<MeshRenderer>();
    }
    
    public void OnFocusIn()
    {
        mr.sharedMaterial = _FocusMaterial;
    }
    public void OnFocusOut()
    {
        mr.sharedMaterial = _OriginalMaterial;
    }
}
