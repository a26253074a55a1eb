using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The heart animation; HeartCount shows the number of lives it adds.
/// </summary>
public class HeartHandler : MonoBehaviour
{
    public Text HeartCount;
}
