/// <summary>
/// Asks the Android side for ads.
/// </summary>
public class AdControl : ControlsBase<AdControl>
{
    /// <summary>
    /// An interstitial: success runs when it closes, fail when it can't be shown.
    /// </summary>
    public void ShowIntAd(string id, AndroidControl.Callback success, AndroidControl.Callback fail)
    {
        ControlsBase<AndroidControl>.Instance.CallAndroidFunc("showIntAd", id, success, fail, success);
    }

    /// <summary>
    /// A rewarded ad: success runs when it was watched, fail when skipped or failed, close when
    /// closed early.
    /// </summary>
    public void ShowRwAd(string id, AndroidControl.Callback success, AndroidControl.Callback fail, AndroidControl.Callback close)
    {
        ControlsBase<AndroidControl>.Instance.CallAndroidFunc("showRwAd", id, success, fail, close);
    }
}
