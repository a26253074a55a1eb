using UnityEngine;

/// <summary>
/// The in-app purchase service's component; only referenced, nothing is called on it.
/// </summary>
public class IAPManager : MonoBehaviour
{
}
