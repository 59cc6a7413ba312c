/*
 * End-of-round results screen. Init calls SDKCallBack(1) with onAdInterCallBack; for three
 * channels this happens only every third time, counted in PlayerPrefs. It then fills the score
 * labels and computes allMoney: money from score, doubled while double-money rounds remain, plus a
 * strengthen percentage bonus. The video button's callback only sets a flag, and Update applies
 * the doubling on a later frame. Restart spends a double round, returns to the login UI, pays
 * allMoney and restarts the game, so it pays whatever allMoney holds at that moment.
 */
using UnityEngine;

public class UI_GameOver : UI_Base {
    public UILabel u_curScore;
    public UILabel u_maxScore;
    public UILabel u_scoreReward;
    public UILabel u_strengthenReward;
    public UILabel u_strengthenReward1;
    public UISprite u_double;
    public UILabel u_allReward;

    public UIButton u_reStartBtn;
    public UIButton u_reviveBtn;
    public UIButton u_shareBtn;

    private int allMoney;
    bool adCallBack;

    public override void Init() {
        base.Init();
        u_reviveBtn.gameObject.SetActive(true);
        // Puts the restart button back at its side position, since an earlier video reward may
        // have centred it.
        u_reStartBtn.transform.localPosition = new Vector3(120,-317,0);
        EventDelegate.Add(u_reviveBtn.onClick, OnClickBtn);
        EventDelegate.Add(u_reStartBtn.onClick, OnClickBtn);
        EventDelegate.Add(u_shareBtn.onClick, OnClickBtn);

        if (PlatformControl.channel == "233" || PlatformControl.channel == "dt360" || PlatformControl.channel=="zte"
                ){
            int clearCount = PlayerPrefs.GetInt("CLEARCOUNT");
            // Counter example: a stored 0 becomes 1, 1 becomes 2, and 2 resets to 0 and makes the
            // call, so these channels get it on every third game over.
            if(clearCount >= 2){
                PlayerPrefs.SetInt("CLEARCOUNT",0);
                PlatformControl.Instance.sdkCallBack = PlatformControl.Instance.onAdInterCallBack;
                PlatformControl.Instance.SDKCallBack(1);
            }else{
                clearCount++;
                PlayerPrefs.SetInt("CLEARCOUNT",clearCount);
            }
        }else{
            PlatformControl.Instance.sdkCallBack = PlatformControl.Instance.onAdInterCallBack;
            PlatformControl.Instance.SDKCallBack(1);
        }

        u_curScore.text = "本局分数："+GameManager.Instance.myCar.CurrentScore;
        u_maxScore.text = "历史最高分数："+DataServer.HistoryMaxScore;
        allMoney = DataServer.GetMoneyByScore();
        if(DataServer.moneyDoubleRound > 0){
            u_double.gameObject.SetActive(true);
            allMoney *= 2;
        }else{
            u_double.gameObject.SetActive(false);
        }
        // The bonus is truncated toward zero. Example: 200 coins at +15% adds about 30.
        int strengthenMoney = (int)(allMoney * DataServer.MoneyLevelAdd *0.01f);

        u_scoreReward.text = allMoney.ToString();
        u_strengthenReward.text = string.Format("+{0}%",DataServer.MoneyLevelAdd);
        u_strengthenReward1.text = strengthenMoney.ToString();
        allMoney += strengthenMoney;
        u_allReward.text = "总获得金币："+allMoney;

    }

    public void videoCallBack(bool result){
        if(result){
            adCallBack = true;
        }
    }

    void OnClickBtn() {
        if (UIButton.current == u_reviveBtn) {
            GameMain.AddEvent("double_gold","双倍金币");
            // The outcome arrives in videoCallBack, which only raises adCallBack; Update does the
            // doubling.
            PlatformControl.Instance.sdkCallBack = videoCallBack;
            PlatformControl.Instance.SDKCallBack(-1);
        }else if(UIButton.current == u_shareBtn){
        }else if(UIButton.current == u_reStartBtn){
            // A double-money round is consumed here at restart, not when the doubled amount is
            // shown.
            if(DataServer.moneyDoubleRound > 0){
                DataServer.moneyDoubleRound--;
            }
            UIManager.CloseAllUI();
            UIManager.ShowUI("UI/UI_LoginUI");
            // Pays the total that already includes the strengthen bonus and any video doubling.
            DataServer.GetMoney(allMoney,true);
            GameManager.Instance.Restart();
        }
    }

    public void insertCallBack(bool result){
        if(result){
            PlayerPrefs.SetInt("RESTART",0);
        }
    }

    void Update(){
        if(adCallBack){
            adCallBack = false;
            u_reviveBtn.gameObject.SetActive(false);
            Vector2 pos = u_reStartBtn.transform.localPosition;
            pos.x = 0;
            u_reStartBtn.transform.localPosition = pos;

            // Doubles the whole total, bonus included, whereas the round doubling in Init comes
            // before the bonus. Example: 230 becomes 460.
            allMoney *= 2;

            u_allReward.text = "总获得金币："+allMoney;
        }
    }

    /// <summary>
    /// Gives the same result as the flag branch in Update, but is triggered by the string "5".
    /// </summary>
    void SDKCallBack(string value){
        if(value == "5"){
            u_reviveBtn.gameObject.SetActive(false);
            Vector2 pos = u_reStartBtn.transform.localPosition;
            pos.x = 0;
            u_reStartBtn.transform.localPosition = pos;

            allMoney *= 2;

            u_allReward.text = "总获得金币："+allMoney;
        }
    }
}
