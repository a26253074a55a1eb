/*
 * Each physics step moves the camera a fixed fraction of the way toward the target plus offset,
 * then turns it to face the target.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;
    public float smoothSpeed = 0.125f;

    private void FixedUpdate()
    {
        Vector3 desiredPos = target.position + offset;
        Vector3 smoonthPos = Vector3.Lerp(transform.position, desiredPos, smoothSpeed);
        transform.position = smoonthPos;
        transform.LookAt(target);
    }
}
