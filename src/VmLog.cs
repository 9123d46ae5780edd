/*
 * Holds log text that OnBtnClear empties.
 */
using UnityEngine;
using QFramework.Example;
using QFramework;
using UnityEngine.UI;

public class VmLog : VmBase
{
    public void OnBtnClear()
    {
        TxtLog.Value = "";
    }

    public VmString TxtLog = new VmString();


}
