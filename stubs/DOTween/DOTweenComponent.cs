// Stand-in for DG.Tweening.DOTweenComponent (DOTween).
using UnityEngine;

namespace DG.Tweening;

public class DOTweenComponent : MonoBehaviour
{
    private void Update()
    {
        foreach (Tween tween in DOTween.tweens.ToArray())
            tween.Step(Time.deltaTime);
    }
}
