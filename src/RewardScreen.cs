using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The reward screen; CoinsPlaceHolder shows the coins just granted.
/// </summary>
public class RewardScreen : MonoBehaviour
{
    public Text CoinsPlaceHolder;
}
