/*
 * Holds the invite-picture view model. Each of the three share buttons calls GameMng.WxShareImg
 * with itself, the number 0, 1 or 2, and the thumb of the background at selectBgIndex. UpdateVm
 * stores the share link and head image on ModelUser, replaces listBg and hands the new list to the
 * paging scroll of the UiInvitePic panel.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace QFramework.Example
{
    public class VmInvitePic : VmBase
    {
        public int selectBgIndex = 0;
        public VmString SpriteInvite = new VmString();
        public VmBtn BtnWxFriend = new VmBtn();
        public VmBtn BtnWxSocail = new VmBtn();
        public VmBtn BtnWxLocal = new VmBtn();

        /// <summary>
        /// Starts empty, so a share click before UpdateVm fills it, or with selectBgIndex out of
        /// range, makes listBg[selectBgIndex] throw.
        /// </summary>
        public List<DataBg> listBg = new List<DataBg>();

        public VmInvitePic()
        {
            BtnWxFriend.DelOnBtn = () =>
            {
                MonoSingleton<GameMng>.Instance.WxShareImg(BtnWxFriend, 0, listBg[selectBgIndex].thumb);
            };
            BtnWxSocail.DelOnBtn = () =>
            {
                Debug.Log("BtnWxSocail");
                MonoSingleton<GameMng>.Instance.WxShareImg(BtnWxSocail, 1, listBg[selectBgIndex].thumb);
            };
            BtnWxLocal.DelOnBtn = () =>
            {
                Debug.Log("BtnWxLocal");
                MonoSingleton<GameMng>.Instance.WxShareImg(BtnWxLocal, 2, listBg[selectBgIndex].thumb);
            };
        }

        //加载界面
        public void UpdateVm(InfoSelectBackground info)
        {
            MonoSingleton<ModelUser>.Instance.MyShareLink = info.data.qr_path;//分享的链接地址
            MonoSingleton<ModelUser>.Instance.UserHeadImg = info.data.head_img;//头像
            listBg = info.data.background;//背景图片列表
            // Assumes a UiInvitePic panel exists. Its paging scroll, switched off in OnInit, is
            // turned on before the list is set.
            UIKit.GetPanel<UiInvitePic>().pagingScroll.enabled = true;
            UIKit.GetPanel<UiInvitePic>().pagingScroll.SetInvitePic(listBg);
        }

    }
}
