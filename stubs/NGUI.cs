// Replacement for the few NGUI parts that the screens use, written from their calls; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
    public Color color = new Color(1, 1, 1);
    public int width;

    /// <summary>The colour's own alpha, so setting the colour also sets it.</summary>
    public float alpha { get => color.a; set => color.a = value; }
}

public class UILabel : UIWidget {
    public string text;
    public int fontSize;
}

public class UISprite : UIWidget {
    public string spriteName;
}

public class UIButton : MonoBehaviour {
    public static UIButton current;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>The click message that the input sends to the button's object.</summary>
    void OnClick() {
        current = this;
        foreach (EventDelegate d in onClick.ToArray()) { d.callback(); }
    }
}

public class EventDelegate {
    public delegate void Callback();
    internal Callback callback;

    public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate { callback = callback }); }
}

public static class NGUITools {
    /// <summary>A live copy of the prefab under the parent.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab) {
        GameObject go = Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        return go;
    }
}
