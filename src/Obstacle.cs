/*
 * A trap whose moving part, targetParent, toggles between two states on each MoveObstacle call,
 * depending on obstacleType. OneWay and TwoWay tween between their start and positionToReach, and
 * Rotator spins and reverses direction. Animator pulses GoUp or GoDown, and PathChanger turns on Z
 * between AngleToChange and resetAngle. hasMoved tracks which state the part is in, and isMoving
 * blocks calls during a position tween. SetInTarget and SetOutOfTarget light or dim the trap and
 * its linked obstacles through their emission texture and fresnel strength; each obstacle's Start
 * must have run for its mat to exist.
 */
using System.Collections.Generic;
using UnityEngine;

public class Obstacle : MonoBehaviour
{
    [Header("Obstacle Settings")]
    public Constants.ObstacleType obstacleType;
    public Vector3 positionToReach;
    [ConditionalHide("obstacleType", true, 4)]
    public Animator animatorComponent;
    [ConditionalHide("obstacleType",true, 5)]
    public float resetAngle;
    /// <summary>
    /// Every tween moves or turns this object rather than the obstacle itself.
    /// </summary>
    public GameObject targetParent;
    public Renderer renderForEye;
    private Texture defaultRenderTexture;
    private Texture activatorTexture;

    [Range(0, 5)]
    public float FresnelSpread;

    public Obstacle nextObstacle;
    public float TimeToMove=0.2f;
    public LeanTweenType tweenType = LeanTweenType.linear;
    [ConditionalHide("obstacleType", true, 3)]
    public float RotateSpeed=5f;
    [ConditionalHide("obstacleType", true, 5)]
    public float RotateSpeedForAngle = 5f;
    [ConditionalHide("obstacleType", true, 5)]
    public float AngleToChange = -50f;

    public GameObject spawnPointForPlayer;
    public AudioClip onMove;
    public AudioClip onMoveChain;

    public List<Obstacle> linkedObstacles = new List<Obstacle>();




    [Header("RunTime")]
    public bool isInTarget = false;
    private Material mat;
    private bool hasMoved=false;
    private bool isMoving = false;
    private Vector3 originalPosition;



    public bool CanShakeCamera=false;
    // Start is called before the first frame update
    void Start()
    {
        // The obstacle starts unlit, with the default emission texture and fresnel 0.
        defaultRenderTexture = GameManager.instance.defaultTextureForObstacles;
        activatorTexture = GameManager.instance.activatorTextureForObstacles;
        renderForEye.material = GameManager.instance.ObstacleMaterial;
        mat = renderForEye.material;
        mat.SetTexture("_EmissionMap", defaultRenderTexture);
        mat.SetFloat("_FresnelStrength", 0);
        // The start pose is recorded before any move, so the return tween goes back to it.
        originalPosition = targetParent.transform.localPosition;
        if (obstacleType == Constants.ObstacleType.Rotator)
        {
            // A Rotator spins from Start with hasMoved already true, so its first MoveObstacle
            // call reverses it. RotateSpeed is the number of seconds per full turn, so 5 gives one
            // turn every 5 seconds.
            hasMoved = true;
            LeanTween.rotateAround(targetParent, Vector3.back,360, RotateSpeed).setLoopClamp();
        }
          
    }
    public void MoveObstacle()
    {
        // Both tests fail while isMoving is true, so a call during a position tween does nothing.
        if (!hasMoved && !isMoving)
        {
            hasMoved = true;
            
            if(obstacleType == Constants.ObstacleType.OneWay | obstacleType == Constants.ObstacleType.TwoWay)
            {
                isMoving = true;
                // onReached runs at the end of the tween and decides whether isMoving is cleared.
                LeanTween.moveLocal(targetParent, positionToReach, TimeToMove).setEase(tweenType).setOnComplete(onReached);
                if (obstacleType == Constants.ObstacleType.OneWay)
                {
                    ReferenceManager.instance.audioHandler.OverrideModPitch(0.01f, 0.02f);
                    ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(onMoveChain);
                }
                else
                {
                    ReferenceManager.instance.audioHandler.OverrideModPitch(0.01f, 0.02f);
                    ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(onMove);
                }
            }
            else if(obstacleType == Constants.ObstacleType.Rotator)
            {
                LeanTween.cancel(targetParent);
                LeanTween.rotateAround(targetParent, Vector3.back, 360, RotateSpeed).setLoopClamp();     
            }
            else if (obstacleType == Constants.ObstacleType.Animator)
            {
                animatorComponent.SetBool("GoUp", true);
                animatorComponent.SetBool("GoDown", false);
                ReferenceManager.instance.audioHandler.OverrideModPitch(0.01f, 0.02f);
                ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(onMove);

                // The bools are cleared after 0.2 s, so each call acts as a short pulse to the
                // Animator.
                Invoke("ResetAnimator", 0.2f);
            }
            else if (obstacleType == Constants.ObstacleType.PathChanger)
            {
                // Turns to the absolute Z angle AngleToChange (-50 by default) over
                // RotateSpeedForAngle seconds.
                LeanTween.rotateZ(targetParent, AngleToChange, RotateSpeedForAngle);
            }
             
        }
        else if(hasMoved && !isMoving)
        {
            hasMoved = false;
            if (obstacleType == Constants.ObstacleType.OneWay | obstacleType == Constants.ObstacleType.TwoWay)
            {
                isMoving = true;

               
                LeanTween.moveLocal(targetParent, originalPosition, TimeToMove).setEase(tweenType).setOnComplete(onReached);
                if (obstacleType == Constants.ObstacleType.OneWay)
                {
                    ReferenceManager.instance.audioHandler.OverrideModPitch(0.01f, 0.02f);
                    ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(onMoveChain);
                }
                else
                {
                    ReferenceManager.instance.audioHandler.OverrideModPitch(0.01f, 0.02f);
                    ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(onMove);
                }
            }
            else if (obstacleType == Constants.ObstacleType.Rotator)
            {
                
                LeanTween.cancel(targetParent);
                // Vector3.forward is the opposite axis to the first branch, so each call flips the
                // spin direction.
                LeanTween.rotateAround(targetParent, Vector3.forward, 360, RotateSpeed).setLoopClamp();           
            }
            else if (obstacleType == Constants.ObstacleType.Animator)
            {
                animatorComponent.SetBool("GoUp", false);
                animatorComponent.SetBool("GoDown", true);
                ReferenceManager.instance.audioHandler.OverrideModPitch(0.01f, 0.02f);
                ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(onMove);
                Invoke("ResetAnimator", 0.2f);
            }
            else if (obstacleType == Constants.ObstacleType.PathChanger)
            {
                LeanTween.rotateZ(targetParent, resetAngle, RotateSpeedForAngle);
            }
        }        
    }

    /// <summary>
    /// Fires the camera shake event at the end of every position tween. Only TwoWay clears
    /// isMoving, so a OneWay obstacle moves once and then ignores every later MoveObstacle call.
    /// </summary>
    private void onReached()
    {
        this.GetComponent<ShakeCameraOnOstacleHit>().OnGroundHit.Invoke(CanShakeCamera);   
        if(obstacleType == Constants.ObstacleType.TwoWay)
        {
            isMoving = false;
        }
        
    }

    private void ResetAnimator()
    {
        animatorComponent.SetBool("GoUp", false);
        animatorComponent.SetBool("GoDown", false);
    }

    /// <summary>
    /// Lights this obstacle and each linked one with activatorTexture and fresnel 1. The links of
    /// linked obstacles are not followed.
    /// </summary>
    public void SetInTarget()
    {
        isInTarget = true;
        mat.SetTexture("_EmissionMap", activatorTexture);
        mat.SetFloat("_FresnelStrength", 1);
        if (linkedObstacles.Count > 0)
        {
            for (int i = 0; i < linkedObstacles.Count; i++)
            {
                linkedObstacles[i].isInTarget = true;
                linkedObstacles[i].mat.SetTexture("_EmissionMap", activatorTexture);
                linkedObstacles[i].mat.SetFloat("_FresnelStrength", 1);
            }
        }
    }
    /// <summary>
    /// Reverses SetInTarget for this obstacle and its linked ones.
    /// </summary>
    public void SetOutOfTarget()
    {
        isInTarget = false;
        mat.SetTexture("_EmissionMap", defaultRenderTexture);
        mat.SetFloat("_FresnelStrength", 0);
        if (linkedObstacles.Count > 0)
        {
            for (int i = 0; i < linkedObstacles.Count; i++)
            {
               
                linkedObstacles[i].isInTarget = false;
                linkedObstacles[i].mat.SetTexture("_EmissionMap", defaultRenderTexture);
                linkedObstacles[i].mat.SetFloat("_FresnelStrength", 0);
            }
        }
    }
}
