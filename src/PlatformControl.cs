using System;
using UnityEngine;

public class PlatformControl : MonoBehaviour {
    public static string channel = "";
    public static PlatformControl Instance;
    public Action<bool> sdkCallBack;

    void Awake() {
        Instance = this;
    }

    /// <summary>
    /// Asks the channel for an ad, 1 an interstitial, -1 a rewarded video; the answer goes to
    /// sdkCallBack.
    /// </summary>
    public void SDKCallBack(int type) {
        ChannelSDK.ShowAd(type, sdkCallBack);
    }

    /// <summary>Nothing waits on an interstitial.</summary>
    public void onAdInterCallBack(bool result) {
    }
}
