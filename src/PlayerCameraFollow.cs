/*
 * Keeps the player camera trailing the runner. On enable it records the camera-to-player offset.
 * Each LateUpdate until isPlayerHit is set, it eases toward player position plus that offset,
 * shifted along x while running backward. CameraZoominOnDeath reads isPlayerHit,
 * isPlayerDeathAnimationOver and PlayerDeathCameraSpeed from here for the death zoom.
 * SetPlayerDeathAnimationOver ends that zoom five seconds later.
 */
using UnityEngine;

public class PlayerCameraFollow : MonoBehaviour
{
    [Header("Camera Position Stats")] public float MinimumHorizontalX;
    public float MaximumHorizontalX;
    public float MinimumVerticalY;
    public float MaximumVerticalY;
    public float MinimumVerticalZ;
    public float MaximumVerticalZ;
    [Header("Camera Rotation Stats")] public float RotationX;
    public float OffsetForBackMotion = 1.5f;
    public float RotationY;
    public float Rotationz;
    [Header("Animation Settings")] public Vector3 targetPosition;
    public float animationSpeed;
    public Transform PlayerTransform;
    public float Smoothness;
    public float Distance;
    public CameraZoominOnDeath _ChildCamera;

    public float transitionSpeed;
    public float PlayerDeathCameraSpeed;
    Vector3 offset;
    private Vector3 targetPos;
    Transform currentView;
    Animator cameraAnimator;
    public Vector3 cameraDeafualtPosition;
    Vector3 playerVelocity;
    public bool isPlayerHit;
    public bool playStartAnimation;
    public bool isPlayerDeathAnimationOver;
    public bool followPlayer;
    bool isCameraViewReady;

    Vector3 finalOffset;

    void OnEnable()
    {
        SetReferenceToPlayerTransform();
        cameraAnimator = GetComponent<Animator>();
        // The offset comes from wherever the camera stands at enable time, so ResetCamera and
        // SetCameraRotation must run before activation, as StartCameraScript does.
        offset = transform.position - ReferenceManager.instance.playerScript.gameObject.transform.position;
        GetPlayerVelocity();
        playStartAnimation = true;
        isPlayerHit = false;
        isPlayerDeathAnimationOver = false;
    }

    public void SetPlayerDeathAnimationOver()
    {
        // Invoke looks the method up by its string name, so renaming SetPlayerDeathAnimationBool
        // silently stops the flag from being set.
        Invoke("SetPlayerDeathAnimationBool",5f);
    }

    void SetPlayerDeathAnimationBool()
    {
        isPlayerDeathAnimationOver = true;
    }

    void LateUpdate()
    {
        if (!isPlayerHit)
        {
            if (ReferenceManager.instance.playerScript.isRunningBackward)
            {
              // Running backward pushes the camera along x. For example, an offset x of -5 becomes
              // -3.5 with the default 1.5.
              finalOffset = new Vector3(offset.x +OffsetForBackMotion,offset.y,offset.z);
            }
           else
            {
                finalOffset = offset;
            }
            // This local shadows the targetPos field, which stays unchanged.
            Vector3 targetPos = PlayerTransform.position + finalOffset;
            // Each frame closes Smoothness × deltaTime of the gap. For example, 5 at 60 fps closes
            // about 8%. At 1 or more, Lerp clamps and the camera snaps.
            Vector3 smoonthPos = Vector3.Lerp(transform.position, targetPos, Smoothness * Time.deltaTime);
            transform.position = smoonthPos;
        }
    }

    void SetCameraViewReady()
    {
        isCameraViewReady = true;
    }

    public void SetOffset()
    {
        offset = transform.position - PlayerTransform.position;
    }

    void SetReferenceToPlayerTransform()
    {
        PlayerTransform = ReferenceManager.instance.playerScript.transform;
    }

    void GetPlayerVelocity()
    {
        playerVelocity = ReferenceManager.instance.playerScript.GetComponent<Rigidbody>().velocity;
    }

    public void SetCameraPosition()
    {
        // Each axis is clamped on its own into its min–max range.
        Vector3 pos = new Vector3(Mathf.Clamp(transform.position.x, MinimumHorizontalX, MaximumHorizontalX),
            Mathf.Clamp(transform.position.y, MinimumVerticalY, MaximumVerticalY),
            Mathf.Clamp(transform.position.z, MinimumVerticalZ, MaximumVerticalZ));
        transform.position = pos;
    }

    public void SetCameraRotation()
    {
        Quaternion defaultRotation = Quaternion.Euler(RotationX, RotationY, Rotationz);
        transform.rotation = defaultRotation;
    }

    float GetDistance()
    {
        // The assignment also stores the result in the public Distance field.
        return Distance = Vector3.Distance(transform.position, PlayerTransform.position);
    }

    public void EndCameraStartAnimation()
    {
        playStartAnimation = false;
        // canRun lets PlayerScript's FixedUpdate start moving the runner.
        ReferenceManager.instance.playerScript.canRun = true;
        cameraAnimator.enabled = false;
    }

    public void ResetCamera()
    {
        transform.position = cameraDeafualtPosition;
    }
}
