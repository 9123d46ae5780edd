/*
 * Gives each of its seven VmBtn fields a DelOnBtn delegate in the constructor, and every delegate
 * calls BridgeAndroid.Instance; UiDemoDy binds its buttons to these delegates.
 */
using Loxodon.Framework.ViewModels;
using QFramework;
using QFramework.Example;

namespace QFramework.Example {
    public class VmDemoDy : VmBase {

        public VmBtn BtnListAll = new VmBtn() ;
        public VmBtn BtnListPoker = new VmBtn() ;
        public VmBtn BtnListGame = new VmBtn() ;
        public VmBtn BtnEnterGame = new VmBtn() ;
        public VmBtn BtnSetTitle = new VmBtn() ;
        public VmBtn BtnSetTitleColor = new VmBtn() ;
        public VmBtn BtnOpenWxMini = new VmBtn() ;
        

        /// <summary>
        /// Building the view model only stores the delegates; the bridge is not called until a
        /// bound button fires.
        /// </summary>
        public VmDemoDy(){
       
            
             //全部游戏
            BtnListAll.DelOnBtn = () => {
                // ModelUser.Instance.UserId is read when the button is clicked, not when this view
                // model is built, so a later change to it is seen.
                BridgeAndroid.Instance.OpenGameCenter(ModelUser.Instance.UserId,0);
            };

            //扑克游戏
            BtnListPoker.DelOnBtn = () => {
                // Same call as the all-games button, with 1 as the second argument instead of 0.
                BridgeAndroid.Instance.OpenGameCenter(ModelUser.Instance.UserId,1);
            }; 
            
              //棋牌游戏
            BtnListGame.DelOnBtn = () => {
                BridgeAndroid.Instance.OpenGameCenter(ModelUser.Instance.UserId,2);
            };

            
                     //进入详情
            BtnEnterGame.DelOnBtn = () => {
                BridgeAndroid.Instance.JumpAdDetail(ModelUser.Instance.UserId,"123");
            };


              //设置标题
            BtnSetTitle.DelOnBtn = () => {
                BridgeAndroid.Instance.SetTitle("abc");
            };

            //标题栏背景刷新
            BtnSetTitleColor.DelOnBtn=()=>{
                BridgeAndroid.Instance.SetTitleBarColor();
            };

             //打开微信小程序
            BtnOpenWxMini.DelOnBtn = () => {
                BridgeAndroid.Instance.OpenMiniProgram("YOUR_MINI_PROGRAM_ID","component/task/webview");
            };
        }
    }
}
