/*
 * Builds the update-notice text once, at construction, from the version in
 * DataMng.mInfoInitParams, so that data must be loaded first. The update button hides the panel
 * and shows a toast; the close button only hides it.
 */
using QFramework;
using QFramework.Example;

public class VmUpdate : VmBase
{
    public VmString TxtDetail = new VmString();
    public VmBtn BtnUpdate = new VmBtn();
    public VmBtn BtnClose = new VmBtn();
    public VmUpdate()
    {
        TxtDetail.Value = "最新版本" + DataMng.Instance.mInfoInitParams.data._version +"\r\n\r\n"+
        "更新内容\r\n\r\n" +
        "1.修复了已知问题\r\n"+
        "2.优化用户体验\r\n\r\n";
        BtnUpdate.DelOnBtn = delegate
        {
            UIKit.HidePanel<UiUpdate>();
            Singleton<UiCenter>.Instance.ShowToast("进入应用宝下载地址");
        };
        BtnClose.DelOnBtn = delegate { UIKit.HidePanel<UiUpdate>(); };
    }
}
