// Stand-in for DG.Tweening.DOVirtual (DOTween).
using System;

namespace DG.Tweening;

public static class DOVirtual
{
    public static Tween DelayedCall(float delay, Action callback) => DOTween.Sequence().SetDelay(delay).OnComplete(callback);
}
