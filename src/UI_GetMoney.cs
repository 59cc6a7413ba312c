/*
 * Coin-gift popup. Show opens it through UIManager and then sets it up by type: 1 derives a random
 * free amount from strengthen costs at the money and anger levels, and 2 pays offline earnings and
 * zeroes the stored offline time. Confirming pays moneyCount, and after offline earnings it may
 * open the revive-item screen. Any other button calls SDKCallBack(-1) with videoCallBack, whose
 * success flag lets Update double the amount, hide that button, centre the confirm button and swap
 * the effect.
 */
using UnityEngine;

public class UI_GetMoney : UI_Base {

    public UIButton u_yesBtn;
    public UIButton u_doubalBtn;
    public UILabel u_money;
    public UILabel u_title;
    int moneyCount;
    int showType;
    EffectPlay effect;
    public static void Show(int type) {
        UI_GetMoney ui = UIManager.ShowUI("UI/UI_GetMoney") as UI_GetMoney;
        if (ui != null) {
            ui.InitData(type);
        }
    }

    public override void Init() {
        base.Init();
        u_doubalBtn.gameObject.SetActive(true);

        EventDelegate.Add(u_yesBtn.onClick, OnClickBtn);
        EventDelegate.Add(u_doubalBtn.onClick, OnClickBtn);
    }

    private void InitData(int type) {
        this.showType = type;
        // The idle effect is created once and kept until the doubling destroys it.
        if(effect == null){
           effect = EffectPlay.PlayEffect("Effect_libao", 0, transform, new Vector3(0,150), Vector3.one , 4000);
        }
        if(type == 1){
            int moneyLevel = DataServer.MoneyLevel;
            // Both levels are clamped to the last config entry so the list index cannot run past
            // its end.
            if(moneyLevel >= DataServer.configData.StrengthenList.Count){
                moneyLevel = DataServer.configData.StrengthenList.Count -1;
            }
            int angerLevel = DataServer.AngerLevel;
            if(angerLevel >= DataServer.configData.StrengthenList.Count){
                angerLevel = DataServer.configData.StrengthenList.Count -1;
            }
            moneyCount = DataServer.configData.StrengthenList[moneyLevel].moneyExpends + DataServer.configData.StrengthenList[angerLevel].angerExpends;
            // Example: costs of 300 and 200 sum to 500, which halves to 250. If the inner
            // Random.Range returns 40, the outer range 250 to 290 might give 260, which halves to
            // 130.
            moneyCount = moneyCount / 2;
            moneyCount = Random.Range(moneyCount,moneyCount+Random.Range(-85,85));
            moneyCount /= 2;
            u_title.text = "免费金币领取";
        }else if(type == 2){
            // Example: OfflineLevelAdd 5 times a stored time of 120 gives 600. Zeroing the time
            // afterwards keeps the same period from being paid twice.
            moneyCount = DataServer.OfflineLevelAdd * DataServer.canReviveOffLineTime;
            u_title.text = "离线收益领取";
            DataServer.canReviveOffLineTime = 0;
        }
        u_money.text = moneyCount.ToString();
    }

    bool adCallBack;
    void OnClickBtn() {
        if (UIButton.current == u_yesBtn) {
            DataServer.GetMoney(moneyCount, true);
            Close();
            // The revive-item prompt follows only offline earnings, and only while
            // isClewReviveItem is set.
            if(showType == 2 && DataServer.isClewReviveItem == true){
                UIManager.ShowUI("UI/UI_ReviveItem");
            }
        }
        else {
            PlatformControl.Instance.sdkCallBack = videoCallBack;
            PlatformControl.Instance.SDKCallBack(-1);
        }
    }
    public void videoCallBack(bool result){
        if(result){
            adCallBack = true;
        }
    }


    void Update(){
        if(adCallBack){
            adCallBack = false;
            // Example: 130 becomes 260, which is paid only when the confirm button is pressed.
            moneyCount *= 2;
            u_money.text = moneyCount+"";
            u_doubalBtn.gameObject.SetActive(false);
            u_yesBtn.transform.localPosition = new Vector3(0,u_yesBtn.transform.localPosition.y);
            EffectPlay.PlayEffect("EFX_shouyi", 2 , transform, new Vector3(0,150), default(Vector3), 3000);
            if(effect!=null){
                effect.Destroy();
                effect = null;
            }
        }
    }

    void SDKCallBack(string value){
        if(value == "5"){
            moneyCount *= 2;
            u_money.text = moneyCount+"";
            u_doubalBtn.gameObject.SetActive(false);
            u_yesBtn.transform.localPosition = new Vector3(0,u_yesBtn.transform.localPosition.y);
            EffectPlay.PlayEffect("EFX_shouyi", 2 , transform, new Vector3(0,150), default(Vector3), 3000);
            if(effect!=null){
                effect.Destroy();
                effect = null;
            }
        }
    }
}
