using QFramework;
using QFramework.Example;

/// <summary>
/// Main procedure: the farm (UiGameMain with its home data, UiTops, UiBottom), then the start-up
/// notice, the activity pop-up, the coin production, the money-task token and the tribute.
/// </summary>
public class PdMain : IProcedure
{
    public async void Enter()
    {
        // A logout destroys DataMng, so after a new login its init params are loaded again.
        if (DataMng.Instance.mInfoInitParams.data == null)
        {
            await GameMng.Instance.LoadInitParams();
        }
        DataMng.Instance.mMusicConfig = CL.DataBase.Load<MusicConfig>();

        await UiCenter.Instance.ShowMain();
        UIKit.OpenPanel<UiTops>(UILevel.Common);
        UIKit.OpenPanel<UiBottom>(UILevel.Common);
        // The callback runs once the notice is read or closed.
        await ModelUser.Instance.AsyncNewNotice(ShowActivity);
        WebCenter.ReqGrasslandTask(null, 3);
        await WebCenter.ReqIndexGetToken(DataMng.Instance.mDeviceID, DataMng.Instance.mOaid);
        await DataMng.Instance.StartTribute();
    }

    public void Leave()
    {
    }

    /// <summary>
    /// Shows the activity pop-up when the init params ask for it (open_activity 1).
    /// </summary>
    private void ShowActivity()
    {
        var data = DataMng.Instance.mInfoInitParams.data;
        if (data != null && data.open_activity == 1)
        {
            UIKit.OpenPanel<UiInvitePop>();
        }
    }
}
