/*
 * Zooms this camera onto the runner's body after a hit and shakes it on request. While
 * PlayerCameraFollow reports the player hit and the death animation is not over, each frame turns
 * the camera toward the body and eases its field of view toward FOV_Value. Shake runs only while
 * the linked PlayerCameraFollow object is active in the hierarchy. It stops this behaviour's
 * coroutines first and then starts a new shake, which jitters the local position and damps toward
 * the end before restoring the origin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraZoominOnDeath : MonoBehaviour {
    public PlayerCameraFollow CameraFollow;
    public float shakeAmount = 3f;
    public float shakeSpeed = 20f;
    public float FOV_Value = 40f;
    public float CameraShakeIntensity;
    public Transform playerBodyMesh;
    public bool isCameraShaking;
    Vector3 newPos;
    bool isShakeRunning;
    Camera thisCamera;
    public bool canMove;

    void Start()
    {
        thisCamera = gameObject.GetComponent<Camera>();
    }

    /// <summary>
    /// The player camera is switched on for each run's runner, so the zoom takes that runner's body.
    /// </summary>
    private void OnEnable()
    {
        playerBodyMesh = ReferenceManager.instance.playerScript.playeBodyMesh;
        canMove = true;
    }

    void Update()
    {
        if (ReferenceManager.instance.playerCameraFolllow.isPlayerHit)
        {
            if ( !ReferenceManager.instance.playerCameraFolllow.isPlayerDeathAnimationOver)
            {
                Vector3 targetDir = playerBodyMesh.position - transform.position;

                // The step size is equal to speed
                float step = ReferenceManager.instance.playerCameraFolllow.PlayerDeathCameraSpeed * Time.deltaTime;

                // step is the largest angle in radians for this frame, so higher
                // PlayerDeathCameraSpeed turns faster. A max magnitude of 10 lets the result take
                // the target direction's length.
                Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 10.0f);
                // Rotate our transform a step closer to the target.
                transform.rotation = Quaternion.LookRotation(newDir);

                // Each frame closes a fraction speed × deltaTime of the gap to FOV_Value. For
                // example, a speed of 2 at 60 fps narrows about 3.3% of the remaining gap.
                GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView,FOV_Value, ReferenceManager.instance.playerCameraFolllow.PlayerDeathCameraSpeed *Time.deltaTime);
                
                transform.LookAt(playerBodyMesh.position);


            }
        }
    }

    public void ResetCamera()
    {
        // Zero local position puts the camera back on its parent's origin.
        transform.localPosition = Vector3.zero;
        isCameraShaking = true;
        canMove = true;
    }

    public void Shake(float amplitude, float duration, float dampStartPercentage = 0.75f)
    {
        if (CameraFollow.gameObject.activeInHierarchy)
        {
            StopAllCoroutines();
            StartCoroutine(ShakeCamera(amplitude, duration, dampStartPercentage));
        }
    }

    IEnumerator ShakeCamera(float amplitude, float duration, float dampStartPercentage)
    {
        // Damping start is pinned to 0..1. For example, 1.5 becomes 1.
        dampStartPercentage = Mathf.Clamp(dampStartPercentage, 0, 1);

        float elapsedTime = 0;
        float damp = 1;
        // A shake that replaces a running one keeps that shake's origin in newPos, so the camera
        // goes back to where it stood before the first.
        if (!isShakeRunning)
        {
            newPos = thisCamera.transform.localPosition;
        }
        isShakeRunning = true;
        Vector3 cameraOrigin = newPos;

        while (elapsedTime < duration)
        {
            elapsedTime += Time.deltaTime;
            float percentComplete = elapsedTime / duration;

            // With the default 0.75 and a 2 s duration, damping begins at 1.5 s with damp 0.25 and
            // falls to 0.1 by 1.8 s, scaling the shake radius down.
            if (percentComplete >= dampStartPercentage && percentComplete <= 1)
            {
                damp = 1 - percentComplete;
            }

            Vector2 offsetValues = UnityEngine.Random.insideUnitCircle;
            offsetValues *= amplitude * damp;

            // x and y become the random offset itself, and z keeps the origin's depth.
            thisCamera.transform.localPosition =
                new Vector3(offsetValues.x, offsetValues.y, cameraOrigin.z);

            yield return null;
        }

        // This line runs only when the loop finishes. A shake stopped by StopAllCoroutines never
        // reaches it.
        thisCamera.transform.localPosition = cameraOrigin;
        isShakeRunning = false;
    }
}
