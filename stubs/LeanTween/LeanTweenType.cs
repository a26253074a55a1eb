// Stand-in for the LeanTween tweening library: the ease types that the game's tweens use.

/// <summary>
/// How a tween's progress is shaped. notInitialized (an unset inspector field) runs as linear.
/// </summary>
public enum LeanTweenType
{
    notInitialized,
    linear,
    easeSpring
}
