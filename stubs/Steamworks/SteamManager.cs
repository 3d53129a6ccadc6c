// Stand-in for the Steamworks.NET sample's SteamManager helper (global namespace): reports Steam as initialized.
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    public static bool Initialized => true;
}
