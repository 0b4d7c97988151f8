// Stand-in for DG.Tweening.Tween (DOTween): moves a value from where it is when it starts to its end value.
using System;

namespace DG.Tweening;

public class Tween(float duration, Action onStart, Action<float> onUpdate)
{
    internal float delay;
    internal Action onComplete;
    private float elapsed;
    private bool finished, active = true;

    internal virtual float Duration => delay + duration;

    public bool IsActive() => active;

    public void Kill()
    {
        active = false;
        DOTween.tweens.Remove(this);
    }

    internal virtual void Goto(float time)
    {
        if (time < delay || finished)
            return;
        onStart?.Invoke();
        onStart = null;
        // Progress is linear in time here; DOTween eases with OutQuad by default.
        float progress = duration > 0f ? Math.Min(1f, (time - delay) / duration) : 1f;
        onUpdate(progress);
        finished = progress >= 1f;
    }

    internal void Step(float deltaTime)
    {
        if (!active)
            return;
        elapsed += deltaTime;
        Goto(elapsed);
        if (elapsed >= Duration)
        {
            Kill();
            onComplete?.Invoke();
        }
    }
}
