// Stand-in for the channel's ad SDK: no ad is shown; every request answers at once, through the
// callback it was handed, that the ad was watched to the end.
using System;

public static class ChannelSDK {
    public static void ShowAd(int type, Action<bool> callBack) { callBack(true); }
}
