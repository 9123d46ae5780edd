/*
 * Holds the loading bar's progress value as an observable float.
 */
using UnityEngine;
using QFramework.Example;
using QFramework;

public class VmLoadingRes : VmBase
{
    public VmFloat mBarPrecent = new VmFloat();

    public VmLoadingRes()
    {
        
    }
}
