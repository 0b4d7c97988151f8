// Stand-in for DG.Tweening.Sequence (DOTween): tweens in a row, or side by side (Join).
using System;
using System.Collections.Generic;

namespace DG.Tweening;

public class Sequence() : Tween(0f, null, null)
{
    private readonly List<(float start, Tween tween)> tweens = new();
    private float lastStart, end;

    internal override float Duration => delay + end;

    public Sequence Append(Tween tween)
    {
        lastStart = end;
        return Join(tween);
    }

    public Sequence Join(Tween tween)
    {
        DOTween.tweens.Remove(tween);
        tweens.Add((lastStart, tween));
        end = Math.Max(end, lastStart + tween.Duration);
        return this;
    }

    internal override void Goto(float time)
    {
        foreach ((float start, Tween tween) in tweens)
            if (time - delay >= start)
                tween.Goto(time - delay - start);
    }
}
