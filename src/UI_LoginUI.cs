/*
 * The login screen adds itself to the open list, holds a static instance that OnDestroy clears,
 * and writes DataServer's full-anger and double-coin round counts into its label.
 */
using UnityEngine;

public class UI_LoginUI : UI_Base {
    public static UI_LoginUI instance;
    public UILabel u_fuli;

    public override void Init() {
        base.Init();
        instance = this;
        UpdateFuli();
    }

    void OnDestroy() {
        instance = null;
    }

    /// <summary>Shows the bonus rounds left.</summary>
    public void UpdateFuli() {
        u_fuli.text = string.Format("满怒开局：{0}  双倍金币：{1}", DataServer.startFullAngerRound, DataServer.moneyDoubleRound);
    }
}
