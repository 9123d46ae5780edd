/*
 * View model for the tribute screen. It holds text values, two tab toggles and a list, plus paging
 * fields with page 1, size 9, type 1 and max page 1. Both toggles call UiCenter.ShowTributeFriend
 * with their own index, and the collect button hands itself to ModelUser's receive call.
 */
using UnityEngine;
using QFramework.Example;
using QFramework;
using System;

public class VmTribute : VmBase
{
    public VmString user_level = new VmString();
    public VmString current_capacity = new VmString();
    public VmString upgrade_level = new VmString();
    public VmString upgrade_capacity = new VmString();
    public VmString upgrade_cost = new VmString();
    public VmString TxtMilk = new VmString();
    public VmString TxtTips = new VmString();

    public VmBtn BtnUpgrade = new VmBtn();
    public VmBtn BtnCollect = new VmBtn();

    public VmBool GoBtnUpgrade = new VmBool();
    public VmList mListTribute = new VmList();
    /// <summary>
    /// Paging state with these defaults; the code shown never reads or changes it.
    /// </summary>
    public int page = 1;
    public int size = 9;
    public int type = 1;
    public int MaxPage = 1;
    /// <summary>
    /// The numbers given to the constructors, 1 and 2, are the indices each toggle passes to its
    /// DelOnTogIndex handler.
    /// </summary>
    public VmTog TogOne = new VmTog(1);
    public VmTog TogTwo = new VmTog(2);
    /// <summary>
    /// Created with true, so the no-data state starts shown.
    /// </summary>
    public VmBool GoNoData = new VmBool(true);

    public VmTribute()
    {
        // Only the first toggle is made interactable here.
        TogOne.Interactable.Value = true;
        TogOne.DelOnTogIndex = (Index) =>
        {
            // Both toggles request page 1 for their own index.
            UiCenter.ShowTributeFriend(Index, 1);
        };
        TogTwo.DelOnTogIndex = Index =>
        {
            UiCenter.ShowTributeFriend(Index, 1);
        };

        BtnUpgrade.DelOnBtn = () =>
        {
            Debug.Log("BtnUpgrade");
            Singleton<UiCenter>.Instance.ShowDlgUpgradeTributeLv();
        };
        /** 领取牛奶 */
        BtnCollect.DelOnBtn = () =>
        {
            Debug.Log("BtnCollect");
            MonoSingleton<ModelUser>.Instance.AsyncTributeReceive(BtnCollect);
        };
    }

    public void UpdateVm()
    {
    }
}
