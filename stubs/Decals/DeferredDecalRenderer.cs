// Stand-in for the deferred decals asset's DeferredDecalRenderer (global namespace); nothing renders.
using UnityEngine;

public class DeferredDecalRenderer : MonoBehaviour
{
}
