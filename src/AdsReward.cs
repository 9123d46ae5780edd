using System;

/// <summary>
/// Base of the ad wrappers: one ad slot. AdsID and IdAndroid are the same slot id, so setting
/// AdsID before a show picks the slot the SDK loads.
/// </summary>
public class AdsReward
{
    private string mId;

    /// <summary>
    /// Runs with the slot id when the user has earned the reward. Never null.
    /// </summary>
    public Action<string> DelOnReward = id => { };

    public AdsReward(string id)
    {
        mId = id;
    }

    /// <summary>
    /// The slot id as the Android SDK takes it.
    /// </summary>
    public string IdAndroid
    {
        get => mId;
        set => mId = value;
    }

    public string AdsID
    {
        get => mId;
        set => mId = value;
    }
}

/// <summary>
/// Ad platforms; 0 is Tencent GDT.
/// </summary>
public enum AdPlatform
{
    GDT = 0,
    CSJSDK,
}

/// <summary>
/// An ad callback, sent through TypeEventSystem; one flag is set per event.
/// </summary>
public class EventAds
{
    public bool OnReward;
    public bool OnClick;
    public bool OnClose;
    public bool OnError;
    public AdPlatform platform;
    /// <summary>
    /// The slot id of the ad.
    /// </summary>
    public string IdAndroid;
}

/// <summary>
/// Ad constants.
/// </summary>
public static class Constants
{
    /// <summary>
    /// GDT splash slot id (a placeholder, like the slot ids in AdsTest).
    /// </summary>
    public static string splashPosId = "<GDT_SPLASH_AD_ID>";
}
