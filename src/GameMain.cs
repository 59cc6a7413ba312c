using UnityEngine;

public class GameMain : MonoBehaviour {
    public Camera gameCamer;
    public Camera uiCamer;

    /// <summary>
    /// No analytics service is joined, so the event is only written to the log.
    /// </summary>
    public static void AddEvent(string id, string name) {
        Debug.Log("event " + id + ": " + name);
    }
}
