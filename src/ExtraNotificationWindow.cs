using UnityEngine;

/// <summary>
/// A window that ExtraNotification shows over the menu, one at a time.
/// </summary>
public class ExtraNotificationWindow : MonoBehaviour
{
}
