/*
 * A tutorial obstacle that lights up when the player reaches it and slides to a set position when
 * tapped. TutorialObstacleActivator calls InvokeSetInTarget on contact, and 0.4 seconds later the
 * obstacle is marked in target and its material switches to the active look. InputController calls
 * MoveObstacle on a tap while isInTarget is true. A UIManager reset returns it to the position
 * recorded in Start and to the inactive look.
 */
using UnityEngine;

public class TutorialObstacle : MonoBehaviour
{
    [Header("Obstacle Settings")]
    public Constants.ObstacleType obstacleType;
    public Vector3 positionToReach;
    [ConditionalHide("obstacleType", true, 4)]
    public Animator animatorComponent;
    public GameObject targetParent;
    public Renderer renderForEye;
    public Texture defaultRenderTexture;
    public Texture activatorTexture;
    /// <summary>
    /// The inspector slider limits this to values from 0 to 5.
    /// </summary>
    [Range(0f, 5f)]
    public float FresnelSpread;
    public GameObject spawnPointForPlayer;
    public AudioClip onMove;
    public AudioClip onMoveChain;

    public float TimeToMove = 0.2f;
    public LeanTweenType tweenType = LeanTweenType.linear;
    [ConditionalHide("obstacleType", true, 3)]
    public float RotateSpeed = 5f;

    [Header("RunTime")]
    public bool isInTarget;
    public bool isMoved;

    private Material mat;
    private bool hasMoved;
    private bool isMoving;
    private Vector3 originalPosition;



    void Start()
    {
        // Renderer.material gives this renderer its own material copy, so the texture swaps below
        // change only this obstacle.
        mat = renderForEye.material;
        // Recorded once in Start; OnReset moves the obstacle back here.
        originalPosition = targetParent.transform.localPosition;
    }

    void OnEnable()
    {
        UIManager.OnResetClicked += OnReset;
    }

    void OnDisable()
    {
        UIManager.OnResetClicked -= OnReset;
    }

    void OnReset()
    {
        // A running move and a pending in-target call are stopped, so neither undoes the reset.
        LeanTween.cancel(targetParent);
        CancelInvoke("SetInTarget");
        targetParent.transform.localPosition = originalPosition;
        SetOutOfTarget();
    }

    public void MoveObstacle()
    {
        // Only OneWay and TwoWay obstacles move; the other types do nothing here.
        if (obstacleType == Constants.ObstacleType.OneWay)
        {
            isMoving = true;
            // The two branches differ only in the clip: OneWay plays onMoveChain and TwoWay plays
            // onMove.
            LeanTween.moveLocal(targetParent, positionToReach, TimeToMove).setEase(tweenType).setOnComplete(onReached);
            ReferenceManager.instance.audioHandler.OverrideModPitch(0.01f, 0.02f);
            ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(onMoveChain);
        }
        else if (obstacleType == Constants.ObstacleType.TwoWay)
        {
            isMoving = true;
            LeanTween.moveLocal(targetParent, positionToReach, TimeToMove).setEase(tweenType).setOnComplete(onReached);
            ReferenceManager.instance.audioHandler.OverrideModPitch(0.01f, 0.02f);
            ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(onMove);
        }
    }

    void onReached()
    {
        // Only a TwoWay obstacle clears isMoving when its tween ends; a OneWay obstacle stays
        // flagged as moving.
        if (obstacleType == Constants.ObstacleType.TwoWay)
        {
            isMoving = false;
        }
    }

    public void InvokeSetInTarget()
    {
        Invoke("SetInTarget", 0.4f);
    }

    public void SetInTarget()
    {
        isInTarget = true;
        // Both shader property names must exist on the material's shader for the change to show.
        mat.SetTexture("_EmissionMap", activatorTexture);
        mat.SetFloat("_FresnelStrength", 1f);
    }

    public void SetOutOfTarget()
    {
        isInTarget = false;
        mat.SetTexture("_EmissionMap", defaultRenderTexture);
        mat.SetFloat("_FresnelStrength", 0);
    }

    void TweenObstacle() { }
}
