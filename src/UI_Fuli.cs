/*
 * Shows the reward entry whose index equals curFuli and grants it on confirmation. A value of 1
 * adds five full-anger starting rounds and 2 adds five double-money rounds; either then refreshes
 * the login UI if one exists. Any other curFuli leaves the yes button doing nothing. Both buttons
 * share one handler that tells them apart through UIButton.current.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Fuli : UI_Base {
    public static int curFuli = 1;
    public List<GameObject> u_reward;

    public UIButton u_yesBtn;
    public UIButton u_noBtn;
    public override void Init() {
        base.Init();

        EventDelegate.Add(u_yesBtn.onClick, OnClickBtn);
        EventDelegate.Add(u_noBtn.onClick, OnClickBtn);
        for (int i = 0; i < u_reward.Count; i++) {
            // Example: curFuli 1 with three entries activates only index 1.
            u_reward[i].SetActive(i==curFuli);
        }
        EffectPlay.PlayEffect("EFX_shouyi", 2 , transform, new Vector3(0,195), default(Vector3), 3000);
    }

    void OnClickBtn() {
        if (UIButton.current == u_yesBtn) {
            if(curFuli == 1){
                DataServer.startFullAngerRound += 5;
                Close();
                if (UI_LoginUI.instance != null) {
                    UI_LoginUI.instance.UpdateFuli();
                }
            }else if(curFuli == 2){
                DataServer.moneyDoubleRound += 5;
                Close();
                if (UI_LoginUI.instance != null) {
                    UI_LoginUI.instance.UpdateFuli();
                }
            }
        }
        else if (UIButton.current == u_noBtn) {
            Close();
        }
    }
}
