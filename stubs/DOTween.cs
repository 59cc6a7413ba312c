// Replacement for the DOTween calls that the game makes, written from those calls: linear tweens of a
// Vector3 or a float, stepped each frame by a behaviour of its own, as DOTween is.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public enum Ease { Linear }

public delegate void TweenCallback();

public static class DOTween {
    internal static readonly List<Tweener> tweens = new List<Tweener>();
    static GameObject updater;

    public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) {
        if (updater == null) {
            updater = new GameObject();
            updater.AddComponent<DOTweenComponent>();
        }
        return new Tweener(getter, setter, endValue, duration);
    }

    public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration) {
        return To(() => new Vector3(getter(), 0), v => setter(v.x), new Vector3(endValue, 0), duration);
    }
}

class DOTweenComponent : MonoBehaviour {
    void Update() {
        foreach (Tweener t in DOTween.tweens.ToArray()) { t.Step(); }
    }
}

public class Tweener {
    readonly Func<Vector3> getter;
    readonly Action<Vector3> setter;
    readonly float duration;
    Vector3 start, end;
    float delay, elapsed;
    bool startGiven, from, started, playing = true, autoKill = true;
    TweenCallback onComplete;

    internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) {
        this.getter = getter;
        this.setter = setter;
        this.duration = duration;
        end = endValue;
        DOTween.tweens.Add(this);
    }

    // Linear is the only ease there is.
    public Tweener SetEase(Ease ease) { return this; }
    public Tweener SetDelay(float delay) { this.delay = delay; return this; }
    public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
    public Tweener SetAutoKill(bool autoKill) { this.autoKill = autoKill; return this; }
    // Goes from the end value to the value the target has when the delay ends.
    public Tweener From() { from = true; return this; }

    public void ChangeValues(Vector3 newStart, Vector3 newEnd) { start = newStart; end = newEnd; startGiven = true; }
    public void ChangeValues(float newStart, float newEnd) { ChangeValues(new Vector3(newStart, 0), new Vector3(newEnd, 0)); }

    // A killed tween stays killed.
    public void Restart(bool includeDelay = true) {
        elapsed = includeDelay ? 0 : delay;
        started = false;
        playing = true;
    }

    internal void Step() {
        if (!playing || (elapsed += Time.deltaTime) < delay) { return; }
        if (!started) {
            started = true;
            if (!startGiven) { start = getter(); }
            if (from) { (start, end) = (end, start); }
        }
        float t = duration > 0 ? Math.Min(1, (elapsed - delay) / duration) : 1;
        setter(start + (end - start) * t);
        if (t < 1) { return; }
        playing = false;
        if (autoKill) { DOTween.tweens.Remove(this); }
        onComplete?.Invoke();
    }
}
