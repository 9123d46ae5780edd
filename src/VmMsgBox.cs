/*
 * View model for the message box page, holding only mList for its rows.
 */
using UnityEngine;
using DG.Tweening;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;

public class VmMsgBox : VmBase 
{
    public VmList mList = new VmList();

    public VmMsgBox()
    {

    }
}
