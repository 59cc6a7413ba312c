using UnityEngine;

/// <summary>
/// Base of every screen: Init registers it with UIManager, Close unregisters and destroys it.
/// </summary>
public class UI_Base : MonoBehaviour {
    public virtual void Init() {
        UIManager.openUIs.Add(this);
    }

    public void Close() {
        UIManager.openUIs.Remove(this);
        Destroy(gameObject);
    }
}
