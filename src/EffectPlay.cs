using UnityEngine;

public class EffectPlay : MonoBehaviour {
    public int renderQueue;

    /// <summary>
    /// Adds the effect under parent at pos; a zero scale keeps the prefab's, and a time of 0 keeps it
    /// until Destroy is called.
    /// </summary>
    public static EffectPlay PlayEffect(string name, float time, Transform parent, Vector3 pos, Vector3 scale, int renderQueue) {
        GameObject go = NGUITools.AddChild(parent.gameObject, Resources.Load<GameObject>("Effect/" + name));
        go.transform.localPosition = pos;
        if (!scale.Equals(Vector3.zero)) {
            go.transform.localScale = scale;
        }
        EffectPlay effect = go.AddComponent<EffectPlay>();
        effect.renderQueue = renderQueue;
        if (time > 0) {
            effect.Invoke("Destroy", time);
        }
        return effect;
    }

    public void Destroy() {
        Destroy(gameObject);
    }
}
