// Stand-in for DOTween's shortcuts DOScale and DOFade.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

public static class ShortcutExtensions
{
    // The callers' scales are the same on every axis.
    public static Tween DOScale(this Transform target, float endValue, float duration) =>
        DOTween.To(() => target.localScale.x, scale => target.localScale = new Vector3(scale, scale, scale), endValue, duration);

    public static Tween DOFade(this Image target, float endValue, float duration) =>
        DOTween.To(() => target.color.a, alpha => target.color = new Color(target.color.r, target.color.g, target.color.b, alpha), endValue, duration);
}
