// Stand-in for the LeanTween tweening library: the tweens the game starts (move, rotate, scale, a
// float value) really run, each frame after Update (Host.Tick), on scaled time or real time. A
// tween whose object was destroyed is dropped; Host.Reset drops them all.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts tweens on a GameObject and cancels them. Each start returns the tween's LTDescr for its
/// options. The start values are taken when the tween begins (after its delay).
/// </summary>
public static class LeanTween
{
    static List<LTDescr> tweens = new List<LTDescr>();

    static LeanTween()
    {
        Host.Tick += Update;
        Host.Resetting += () => { tweens.Clear(); };
    }

    public static LTDescr move(GameObject gameObject, Transform to, float time)
    {
        Transform trans = gameObject.transform;
        Vector3 from = Vector3.zero;
        // Follows the target: the end point is where it is now.
        return Push(gameObject, time, () => { from = trans.position; }, r => { trans.position = Lerp(from, to.position, r); });
    }

    public static LTDescr moveX(RectTransform rectTrans, float to, float time)
    {
        float from = 0f;
        return Push(rectTrans.gameObject, time, () => { from = rectTrans.anchoredPosition.x; }, r =>
        {
            rectTrans.anchoredPosition = new Vector2(from + (to - from) * r, rectTrans.anchoredPosition.y);
        });
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        Transform trans = gameObject.transform;
        Vector3 from = Vector3.zero;
        return Push(gameObject, time, () => { from = trans.localPosition; }, r => { trans.localPosition = Lerp(from, to, r); });
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        Transform trans = gameObject.transform;
        float from = 0f;
        return Push(gameObject, time, () => { from = trans.localPosition.x; }, r =>
        {
            Vector3 p = trans.localPosition;
            trans.localPosition = new Vector3(from + (to - from) * r, p.y, p.z);
        });
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        Transform trans = gameObject.transform;
        float from = 0f;
        return Push(gameObject, time, () => { from = trans.localPosition.y; }, r =>
        {
            Vector3 p = trans.localPosition;
            trans.localPosition = new Vector3(p.x, from + (to - from) * r, p.z);
        });
    }

    /// <summary>
    /// Turns the object by add degrees about the world axis through its own position.
    /// </summary>
    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
    {
        Transform trans = gameObject.transform;
        Quaternion from = Quaternion.identity;
        return Push(gameObject, time, () => { from = trans.rotation; }, r => { trans.rotation = Quaternion.AngleAxis(add * r, axis) * from; });
    }

    /// <summary>
    /// Turns the world z angle to the given angle, the short way round.
    /// </summary>
    public static LTDescr rotateZ(GameObject gameObject, float to, float time)
    {
        Transform trans = gameObject.transform;
        float from = 0f;
        float end = to;
        return Push(gameObject, time, () =>
        {
            from = trans.eulerAngles.z;
            end = ClosestRot(from, to);
        }, r =>
        {
            Vector3 e = trans.eulerAngles;
            trans.eulerAngles = new Vector3(e.x, e.y, from + (end - from) * r);
        });
    }

    /// <summary>
    /// Turns the local euler angles to the given ones, each the short way round.
    /// </summary>
    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
    {
        Transform trans = gameObject.transform;
        Vector3 from = Vector3.zero;
        Vector3 end = to;
        return Push(gameObject, time, () =>
        {
            from = trans.localEulerAngles;
            end = new Vector3(ClosestRot(from.x, to.x), ClosestRot(from.y, to.y), ClosestRot(from.z, to.z));
        }, r => { trans.localEulerAngles = Lerp(from, end, r); });
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Transform trans = gameObject.transform;
        Vector3 from = Vector3.zero;
        return Push(gameObject, time, () => { from = trans.localScale; }, r => { trans.localScale = Lerp(from, to, r); });
    }

    public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time)
    {
        return scale(rectTrans.gameObject, to, time);
    }

    /// <summary>
    /// Calls callOnUpdate each frame with a value going from from to to.
    /// </summary>
    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        return Push(gameObject, time, () => { }, r => { callOnUpdate(from + (to - from) * r); });
    }

    /// <summary>
    /// Stops every tween started on the object, without their onComplete.
    /// </summary>
    public static void cancel(GameObject gameObject)
    {
        foreach (LTDescr tween in tweens)
        {
            if (tween.gameObject == gameObject)
            {
                tween.done = true;
            }
        }
        tweens.RemoveAll(t => t.done);
    }

    static LTDescr Push(GameObject gameObject, float time, Action onStart, Action<float> onRatio)
    {
        LTDescr tween = new LTDescr();
        tween.gameObject = gameObject;
        tween.time = time;
        tween.onStart = onStart;
        tween.onRatio = onRatio;
        tweens.Add(tween);
        return tween;
    }

    static void Update(float deltaTime, float unscaledDeltaTime)
    {
        // A copy: onComplete may start or cancel tweens.
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (tween.done)
            {
                continue;
            }
            if (tween.gameObject == null)
            {
                tween.done = true;
                tweens.Remove(tween);
                continue;
            }
            if (tween.Step(tween.useEstimatedTime ? unscaledDeltaTime : deltaTime))
            {
                tween.done = true;
                tweens.Remove(tween);
                if (tween.onComplete != null)
                {
                    tween.onComplete();
                }
            }
        }
    }

    static Vector3 Lerp(Vector3 from, Vector3 to, float r)
    {
        return from + (to - from) * r;
    }

    static float ClosestRot(float from, float to)
    {
        float minusWhole = to - 360f;
        float plusWhole = to + 360f;
        float toDiffAbs = Math.Abs(to - from);
        if (Math.Abs(minusWhole - from) < toDiffAbs)
        {
            return minusWhole;
        }
        if (Math.Abs(plusWhole - from) < toDiffAbs)
        {
            return plusWhole;
        }
        return to;
    }
}
