using QFramework;
using UnityEngine;

/// <summary>
/// Bridge to the Android app side. Each method calls a method of the current activity; the Java
/// side answers through UnitySendMessage to this object, so its GameObject is named "BridgeAndroid".
/// </summary>
public class BridgeAndroid : MonoSingleton<BridgeAndroid>
{
    private static AndroidJavaObject mActivity;

    /// <summary>
    /// The current Unity activity, fetched once.
    /// </summary>
    private static AndroidJavaObject Activity
    {
        get
        {
            if (mActivity == null)
            {
                using (var player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    mActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
                }
            }
            return mActivity;
        }
    }

    private void Awake()
    {
        // UnitySendMessage finds the receiver by object name.
        gameObject.name = "BridgeAndroid";
    }

    /// <summary>
    /// The app's version name, e.g. "1.0.0".
    /// </summary>
    public string GetNowVersion()
    {
        return Activity.Call<string>("getVersionName");
    }

    /// <summary>
    /// Starts the WeChat authorisation; the auth code comes back through OnWeChatLogon.
    /// </summary>
    public void WeChatLogon(string state)
    {
        Activity.Call("weChatLogon", state);
    }

    /// <summary>
    /// Called by the Java side (UnitySendMessage) with the WeChat auth code; an empty code means
    /// the user cancelled or denied.
    /// </summary>
    private void OnWeChatLogon(string code)
    {
        Debug.Log("OnWeChatLogon " + code);
        if (string.IsNullOrEmpty(code)) return;
        TypeEventSystem.Send(new EventWechatLogin { code = code });
    }

    /// <summary>
    /// Opens the game center; type 0 all, 1 poker, 2 board and card games.
    /// </summary>
    public void OpenGameCenter(string userId, int type)
    {
        Activity.Call("openGameCenter", userId, type);
    }

    public void JumpAdDetail(string userId, string id)
    {
        Activity.Call("jumpAdDetail", userId, id);
    }

    /// <summary>
    /// Opens a WeChat mini program at the given page path.
    /// </summary>
    public void OpenMiniProgram(string appletId, string path)
    {
        Activity.Call("openMiniProgram", appletId, path);
    }

    public void OpenMoGu(string userId)
    {
        Activity.Call("openMoGu", userId);
    }

    /// <summary>
    /// Opens the third-party money task wall with the token from index/get_token.
    /// </summary>
    public void OpenMoneyTask(string userId, string token)
    {
        Activity.Call("openMoneyTask", userId, token);
    }

    public void OpenYuWan(string userId)
    {
        Activity.Call("openYuWan", userId);
    }

    public void SetTitle(string title)
    {
        Activity.Call("setTitle", title);
    }

    public void SetTitleBarColor()
    {
        Activity.Call("setTitleBarColor");
    }

    /// <summary>
    /// Shares an image through WeChat: scene 0 chat, 1 moments, 2 saves it to the album.
    /// </summary>
    public void WxShareImg(int scene, string imageUrl)
    {
        Activity.Call("wxShareImg", scene, imageUrl);
    }

    /// <summary>
    /// A native view container that holds a splash ad.
    /// </summary>
    public static AndroidJavaObject NewAdContainer()
    {
        return Activity.Call<AndroidJavaObject>("newAdContainer");
    }

    /// <summary>
    /// Puts the container on the activity's screen; the flag goes to the Java side as it is.
    /// </summary>
    public static void ShowView(AndroidJavaObject container, bool flag)
    {
        Activity.Call("showView", container, flag);
    }
}
