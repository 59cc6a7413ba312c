using System.Collections.Generic;
using UnityEngine;

public static class UIManager {
    public static readonly List<UI_Base> openUIs = new List<UI_Base>();

    /// <summary>
    /// Opens the screen prefab at path under the UI camera; null when the prefab holds no screen.
    /// </summary>
    public static UI_Base ShowUI(string path) {
        GameObject go = NGUITools.AddChild(GameManager.Instance.main.uiCamer.gameObject, Resources.Load<GameObject>(path));
        UI_Base ui = go.GetComponent<UI_Base>();
        if (ui != null) {
            ui.Init();
        }
        return ui;
    }

    public static void CloseAllUI() {
        foreach (UI_Base ui in openUIs.ToArray()) {
            ui.Close();
        }
    }
}
