/*
 * Drives the screens through the stub engine: each test builds objects, steps frames of a quarter
 * second and sends clicks as messages, then checks labels, pooled items, the open-screen list and
 * the DataServer numbers. Scene closes what earlier tests left open, since UIManager.openUIs and
 * DataServer are static and live across tests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The screens share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScreenTests {
    static readonly Color white = new Color(1, 1, 1);

    /// <summary>The objects every scene has, with no screen open.</summary>
    static GameManager Scene() {
        // openUIs is static, so screens left by an earlier test are closed first.
        UIManager.CloseAllUI();
        new GameObject().AddComponent<PlatformControl>();
        return new GameObject().AddComponent<GameManager>();
    }

    static void Frames(int count) {
        // A quarter second a frame: four frames make one second.
        for (int i = 0; i < count; i++) { Time.RunFrame(0.25f); }
    }

    static void Click(UIButton button) {
        // The stub's message call also finds UIButton's private OnClick.
        button.gameObject.SendMessage("OnClick");
    }

    [Fact]
    public void LoadingHandsOverToLogin() {
        Scene();
        new GameObject().AddComponent<UI_Loading>();
        Frames(2);
        Assert.Equal(new UI_Base[] { UI_LoginUI.instance }, UIManager.openUIs);
    }

    [Fact]
    public void FloatingTextRisesFadesAndReturnsToThePool() {
        GameManager manager = Scene();
        UI_Clew clew = new GameObject().AddComponent<UI_Clew>();
        manager.main.gameCamer.transform.position = new Vector3(5, 0);
        manager.main.uiCamer.transform.position = new Vector3(0, 10);
        // The stub filled items with three blank entries; Show is expected to take the last.
        UI_ClewItem item = clew.items[2];
        UI_Clew.Show("+5", new Vector3(100, 0, 7), new Color(1, 0, 0), 40, true, true);
        Assert.Equal(("+5", 0f, 40), (item.label.text, item.label.color.g, item.label.fontSize));
        // Expected: (100,0) less the game camera's (5,0), plus the UI camera's (0,10), with z
        // dropped.
        Assert.Equal(new Vector3(95, 10), item.transform.localPosition);
        Assert.Equal(-12, item.transform.localRotation.eulerAngles.z);
        Frames(2);
        // At 0.5 s the item has risen to y 60 at full alpha; the next checks fall at 0.75 s and 1
        // s.
        Assert.Equal((60f, 1f), (item.transform.localPosition.y, item.label.alpha));
        Frames(1);
        Assert.Equal(0.375f, item.label.alpha, 3);
        Frames(1);
        Assert.Equal((new Vector3(100000, 0), 0f), (item.transform.localPosition, item.label.alpha));
        // Back in the same slot of the pool.
        Assert.Same(item, clew.items[2]);

        // Reused: straight again, and it fades again from full alpha.
        UI_Clew.Show("again", Vector3.zero, white);
        Assert.Equal(0, item.transform.localRotation.eulerAngles.z);
        Frames(3);
        Assert.Equal(0.375f, item.label.alpha, 3);

        // With items[2] still out, the next two shows take the remaining slots from the end.
        UI_ClewItem near = clew.items[1], far = clew.items[0];
        UI_Clew.Show("near", new Vector3(10, 0), white, 36, false, true);
        UI_Clew.Show("far", new Vector3(-30, 0), white, 36, false, true);
        Assert.Equal((0f, 12f), (near.transform.localRotation.eulerAngles.z, far.transform.localRotation.eulerAngles.z));

        // The pool is empty: a clone is shown, and joins the pool when it has risen.
        Assert.Empty(clew.items);
        UI_Clew.Show("clone", Vector3.zero, white);
        Frames(4);
        // After one more second the three items shown before have returned and the clone has
        // joined them: four.
        Assert.Equal(4, clew.items.Count);
        Assert.Equal("clone", clew.items.Last().label.text);
    }

    [Fact]
    public void SoundButtonTogglesVolume() {
        UI_Clew clew = new GameObject().AddComponent<UI_Clew>();
        // A blank sprite has no name, so the test sets the starting one.
        clew.u_soundStateIcon.spriteName = "btn_1";
        Click(clew.u_soundBtn);
        Assert.Equal(("btn_4", 0f), (clew.u_soundStateIcon.spriteName, AudioListener.volume));
        Click(clew.u_soundBtn);
        Assert.Equal(("btn_1", 1f), (clew.u_soundStateIcon.spriteName, AudioListener.volume));
    }

    [Fact]
    public void BonusDialogGrantsTheChosenRounds() {
        Scene();
        // The chained assignment zeroes both counters.
        DataServer.startFullAngerRound = DataServer.moneyDoubleRound = 0;
        UIManager.ShowUI("UI/UI_LoginUI");
        UI_Fuli.curFuli = 1;
        UI_Fuli fuli = (UI_Fuli)UIManager.ShowUI("UI/UI_Fuli");
        // curFuli 1 shows only the second reward object.
        Assert.Equal(new[] { false, true, false }, fuli.u_reward.Select(r => r.activeSelf));
        Click(fuli.u_yesBtn);
        // The yes click is expected to add 5 full-anger rounds and refresh the login label.
        Assert.Equal("满怒开局：5  双倍金币：0", UI_LoginUI.instance.u_fuli.text);

        UI_Fuli.curFuli = 2;
        Click(((UI_Fuli)UIManager.ShowUI("UI/UI_Fuli")).u_yesBtn);
        Assert.Equal("满怒开局：5  双倍金币：5", UI_LoginUI.instance.u_fuli.text);

        UI_Fuli.curFuli = 0;
        fuli = (UI_Fuli)UIManager.ShowUI("UI/UI_Fuli");
        Click(fuli.u_yesBtn);
        // With curFuli 0 the yes click leaves the dialog open; only no closes it.
        Assert.Contains(fuli, UIManager.openUIs);
        Click(fuli.u_noBtn);
        Assert.Equal(new UI_Base[] { UI_LoginUI.instance }, UIManager.openUIs);
    }

    [Fact]
    public void GameOverRewardsDoublesAndRestarts() {
        GameManager manager = Scene();
        PlatformControl.channel = "";
        PlatformControl.Instance.sdkCallBack = null;
        manager.myCar.CurrentScore = 33;
        DataServer.Money = 0;
        DataServer.HistoryMaxScore = 90;
        DataServer.moneyDoubleRound = 1;
        DataServer.MoneyLevelAdd = 15;
        UI_GameOver over = (UI_GameOver)UIManager.ShowUI("UI/UI_GameOver");
        // Opening the game-over screen on an empty channel is expected to install an ad callback.
        Assert.NotNull(PlatformControl.Instance.sdkCallBack);
        // Worked numbers: score 33 doubled by the double round gives 66; 15% of 66 is 9.9, kept as
        // 9; 66 plus 9 is 75.
        Assert.Equal(("本局分数：33", "历史最高分数：90", "66", "+15%", "9", "总获得金币：75", true), (over.u_curScore.text,
            over.u_maxScore.text, over.u_scoreReward.text, over.u_strengthenReward.text, over.u_strengthenReward1.text, over.u_allReward.text, over.u_double.gameObject.activeSelf));

        Click(over.u_reviveBtn);
        // The stub SDK answers true at once, and one frame later the total is 75 doubled, 150,
        // with the revive button hidden.
        Frames(1);
        Assert.Equal(("总获得金币：150", false), (over.u_allReward.text, over.u_reviveBtn.gameObject.activeSelf));

        Click(over.u_reStartBtn);
        // The restart is expected to use up the double round, bank the 150 coins and zero the
        // score, leaving only the login screen.
        Assert.Equal((0, 150, 0), (DataServer.moneyDoubleRound, DataServer.Money, manager.myCar.CurrentScore));
        Assert.Equal(new UI_Base[] { UI_LoginUI.instance }, UIManager.openUIs);

        // On these channels the interstitial is asked for every third game over only.
        PlatformControl.channel = "zte";
        // The count starts at 0, so only the third opening in the loop asks.
        PlayerPrefs.SetInt("CLEARCOUNT", 0);
        List<bool> asked = new List<bool>();
        for (int i = 0; i < 3; i++) {
            PlatformControl.Instance.sdkCallBack = null;
            manager.myCar.CurrentScore = 33;
            over = (UI_GameOver)UIManager.ShowUI("UI/UI_GameOver");
            asked.Add(PlatformControl.Instance.sdkCallBack != null);
        }
        Assert.Equal(new[] { false, false, true }, asked);
        // The double round is gone, so the score reward is the plain 33 and the double mark
        // hidden.
        Assert.Equal(("33", false), (over.u_scoreReward.text, over.u_double.gameObject.activeSelf));
    }

    [Fact]
    public void FreeAndOfflineGold() {
        Scene();
        DataServer.Money = 0;
        DataServer.MoneyLevel = 7;
        DataServer.AngerLevel = 9;
        UI_GetMoney.Show(1);
        UI_GetMoney free = (UI_GetMoney)UIManager.openUIs.Single();
        int shown = int.Parse(free.u_money.text);
        // The last row: (800 + 600) / 2, plus or minus up to 85, halved.
        Assert.InRange(shown, (700 - 84) / 2, (700 + 83) / 2);
        Click(free.u_doubalBtn);
        Frames(1);
        // The doubled amount shows one frame after the click, and the button hides.
        Assert.Equal(((shown * 2).ToString(), false), (free.u_money.text, free.u_doubalBtn.gameObject.activeSelf));
        Click(free.u_yesBtn);
        Assert.Equal(shown * 2, DataServer.Money);
        Assert.Empty(UIManager.openUIs);

        DataServer.OfflineLevelAdd = 3;
        DataServer.canReviveOffLineTime = 20;
        DataServer.isClewReviveItem = true;
        UI_GetMoney.Show(2);
        UI_GetMoney offline = (UI_GetMoney)UIManager.openUIs.Single();
        // 20 offline minutes at 3 coins a minute give 60; the minute count is cleared on showing.
        Assert.Equal(("60", 0), (offline.u_money.text, DataServer.canReviveOffLineTime));
        Click(offline.u_yesBtn);
        Assert.Equal(shown * 2 + 60, DataServer.Money);
        // With isClewReviveItem set, confirming the offline coins opens the revive prompt.
        Assert.IsType<UI_ReviveItem>(UIManager.openUIs.Single());

        UIManager.CloseAllUI();
        DataServer.isClewReviveItem = false;
        UI_GetMoney.Show(2);
        Click(((UI_GetMoney)UIManager.openUIs.Single()).u_yesBtn);
        // With the flag off, no prompt follows.
        Assert.Empty(UIManager.openUIs);
    }
}
