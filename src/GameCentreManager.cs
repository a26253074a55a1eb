using UnityEngine;

/// <summary>
/// The game centre service's component; only referenced, nothing is called on it.
/// </summary>
public class GameCentreManager : MonoBehaviour
{
}
