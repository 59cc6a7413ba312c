// Plays the engine's part for the first scene: its objects, then frames until the loading screen
// has handed over to the login screen.
using System;
using System.Linq;
using UnityEngine;

new GameObject().AddComponent<GameManager>();
new GameObject().AddComponent<PlatformControl>();
new GameObject().AddComponent<UI_Clew>().u_soundStateIcon.spriteName = "btn_1";
new GameObject().AddComponent<UI_Loading>();
for (int frame = 0; frame < 30 && UI_LoginUI.instance == null; frame++) {
    Time.RunFrame(1 / 30f);
}
Console.WriteLine("Open screens: " + string.Join(", ", UIManager.openUIs.Select(ui => ui.GetType().Name)));
Console.WriteLine("Login screen: " + UI_LoginUI.instance?.u_fuli.text);
