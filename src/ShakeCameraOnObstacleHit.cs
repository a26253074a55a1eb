/*
 * A bool event whose listener, added in Start, shakes the follow camera's child camera when
 * invoked with true. Obstacle's onReached passes CanShakeCamera as that value.
 */
using UnityEngine;
using UnityEngine.Events;

public class ObstacleEvent : UnityEvent<bool>
{
}

public class ShakeCameraOnOstacleHit : MonoBehaviour
{
    public ObstacleEvent OnGroundHit = new ObstacleEvent();
    // Start is called before the first frame update
    void Start()
    {
        OnGroundHit.AddListener(canShake =>
        {
            if (canShake)
            {
                ReferenceManager.instance.playerCameraFolllow._ChildCamera.Shake(0.15f, 0.25f, 0.75f);
            }
        });
    }
}
