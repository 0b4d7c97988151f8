// Stand-in for DG.Tweening.TweenSettingsExtensions (DOTween).
using System;

namespace DG.Tweening;

public static class TweenSettingsExtensions
{
    public static T SetDelay<T>(this T tween, float delay) where T : Tween
    {
        tween.delay = delay;
        return tween;
    }

    // Runs once, when the whole tween is done.
    public static T OnComplete<T>(this T tween, Action action) where T : Tween
    {
        tween.onComplete = action;
        return tween;
    }
}
