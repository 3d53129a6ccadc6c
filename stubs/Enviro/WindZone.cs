// Stand-in for UnityEngine's WindZone, which only Enviro names (kept with Enviro; no wind is simulated).
namespace UnityEngine
{
    public class WindZone : Component
    {
    }
}
