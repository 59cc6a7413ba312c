/*
 * Builds DOTween tweens on a transform's local position or on a widget's alpha, both finished by
 * Setup, which sets ease, delay and the completion callback and, for isFrom, turns the tween into
 * a from-tween; each returns the Tweener for further chaining.
 */
using UnityEngine;
using DG.Tweening;

public static class Atween {
    public static Tweener toPosition(Transform target, Vector3 to, float duration, Ease ease, float delay, bool isFrom, TweenCallback complete) {
        return Setup(DOTween.To(() => target.localPosition, v => target.localPosition = v, to, duration), ease, delay, isFrom, complete);
    }

    /// <summary>Tweens the alpha of the widget at or under target.</summary>
    public static Tweener toAlpha(Transform target, float alpha, float duration, TweenCallback complete, bool isFrom, float delay) {
        // Takes target's own widget first, else the first one found under it.
        UIWidget widget = target.GetComponentInChildren<UIWidget>();
        return Setup(DOTween.To(() => widget.alpha, a => widget.alpha = a, alpha, duration), Ease.Linear, delay, isFrom, complete);
    }

    static Tweener Setup(Tweener tweener, Ease ease, float delay, bool isFrom, TweenCallback complete) {
        tweener.SetEase(ease).SetDelay(delay).OnComplete(complete);
        if (isFrom) {
            tweener.From();
        }
        return tweener;
    }
}
