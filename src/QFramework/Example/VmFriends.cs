/*
 * Holds the state of the friends panel: a list, a no-data flag and two tab toggles. The
 * constructor gives each toggle a handler that, when it turns on, asks UiCenter to show friends
 * for that toggle's Index.
 */
using System;
using DG.Tweening;
using Loxodon.Framework.Binding.Model;
using Loxodon.Framework.Binding.ViewModel;
using QF.Extensions;
using QF.Graphics;
using QFramework;

namespace QFramework.Example
{
    public class VmFriends : VmBase
    {
        public int type;
        public int page = 1;
        public int size = 9;
        public int MaxPage = 0;
        public VmList mList = new VmList();
        public VmTog TogOne = new VmTog(1);
        public VmTog TogTwo = new VmTog(2);
        public VmBool GoNoData = new VmBool();
        
        public VmFriends()
        {
            // Turning off does nothing. The first turn-on while IsAwake is set passes 0, any later
            // one passes 1, because IsAwake is cleared after the call.
            TogOne.DelOnTog = (IsOn) =>
            {
                if (IsOn)
                {
                    if (TogOne.IsAwake)
                    {
                        UiCenter.Instance.ShowFriends(TogOne.Index,0);
                    }
                    else
                    {
                        UiCenter.Instance.ShowFriends(TogOne.Index,1);
                    }
                    TogOne.IsAwake = false;
                }
            };
            // Same as TogOne, but with TogTwo's own IsAwake flag, so each tab tracks its first
            // selection separately.
            TogTwo.DelOnTog = (IsOn) =>
            {
                if (IsOn)
                {
                    if (TogTwo.IsAwake)
                    {

                        UiCenter.Instance.ShowFriends(TogTwo.Index,0);
                    }
                    else
                    {
                        UiCenter.Instance.ShowFriends(TogTwo.Index,1);
                    }
                    TogTwo.IsAwake = false;
                }
            };
        }
    }
}
