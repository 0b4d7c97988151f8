// Stand-in for DG.Tweening.DOTween (DOTween): makes the tweens that DOTweenComponent moves each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public static class DOTween
{
    internal static readonly List<Tween> tweens = new();

    static DOTween() => new GameObject("[DOTween]").AddComponent<DOTweenComponent>();

    public static Sequence Sequence() => Add(new Sequence());

    public static Tween To(Func<float> getter, Action<float> setter, float endValue, float duration)
    {
        float from = 0f;
        // Linear here; DOTween's default ease is OutQuad.
        return Add(new Tween(duration, () => from = getter(), progress => setter(from + (endValue - from) * progress)));
    }

    internal static T Add<T>(T tween) where T : Tween
    {
        tweens.Add(tween);
        return tween;
    }
}
