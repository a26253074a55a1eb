using UnityEngine;

/// <summary>
/// Camera shake holder referenced by ReferenceManager; the shake itself is CameraZoominOnDeath.Shake.
/// </summary>
public class CameraShake : MonoBehaviour
{
}
