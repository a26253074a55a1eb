// Stand-in for the LeanTween tweening library: LTDescr, one running tween and its options.
using System;
using UnityEngine;

/// <summary>
/// One tween: it waits its delay, then drives its target from where it was to the end value over
/// its time, shaped by its ease, and calls onComplete at the end. A loop-clamp tween starts over at
/// the end and never completes. Scaled time, or real time with setUseEstimatedTime /
/// setIgnoreTimeScale.
/// </summary>
public class LTDescr
{
    internal GameObject gameObject;
    internal float time;
    internal float passed;
    internal float delay;
    internal bool started;
    internal bool loopClamp;
    internal bool useEstimatedTime;
    internal bool done;
    internal LeanTweenType easeType = LeanTweenType.linear;
    internal Action onStart;
    internal Action<float> onRatio;
    internal Action onComplete;

    public LTDescr setEase(LeanTweenType easeType)
    {
        this.easeType = easeType;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setLoopClamp()
    {
        loopClamp = true;
        return this;
    }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setUseEstimatedTime(bool useEstimatedTime)
    {
        this.useEstimatedTime = useEstimatedTime;
        return this;
    }

    public LTDescr setIgnoreTimeScale(bool useUnScaledTime)
    {
        useEstimatedTime = useUnScaledTime;
        return this;
    }

    /// <summary>
    /// Moves the tween on by dt; true once it has ended.
    /// </summary>
    internal bool Step(float dt)
    {
        if (delay > 0f)
        {
            delay -= dt;
            if (delay > 0f)
            {
                return false;
            }
            dt = -delay;
        }
        if (!started)
        {
            started = true;
            onStart();
        }
        passed += dt;
        float ratio = time > 0f ? Math.Min(passed / time, 1f) : 1f;
        onRatio(Ease(ratio));
        if (ratio < 1f)
        {
            return false;
        }
        if (loopClamp && time > 0f)
        {
            passed -= time;
            return false;
        }
        return true;
    }

    float Ease(float t)
    {
        switch (easeType)
        {
            case LeanTweenType.easeSpring:
                // Overshoots the end, swings back and settles on it.
                return 1f - (float)(Math.Cos(t * Math.PI * 3.0) * Math.Pow(1.0 - t, 3.0));
            default:
                return t;
        }
    }
}
