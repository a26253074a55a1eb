using UnityEngine;

/// <summary>
/// Referenced by ReferenceManager; nothing is called on it.
/// </summary>
public class Censor : MonoBehaviour
{
}
