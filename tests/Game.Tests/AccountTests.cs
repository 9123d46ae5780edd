/*
 * Drives the login, agreement, settings and ad-test screens end to end through a GameRun, which
 * each test disposes when its using block ends. A test clicks, toggles and types into controls
 * named as panel dot control. It then checks several results: what Read returns (quoted text,
 * [enabled] or [disabled], and [x] or [ ] for the toggle), whether a panel is Shown, the Toast
 * text, the form fields of requests that Posts records per endpoint, and the calls logged by
 * AndroidSide and the ad SDK classes. Results that arrive later, such as reaching the main screen
 * after a login, are waited for with Until instead of being asserted at once.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The account jobs: agreement pages, the logins, settings and the ad test screen.</summary>
    public class AccountTests
    {
        /// <summary>
        /// Each agreement page is reached from a different place, and each time the test checks
        /// both which back button closes the web page and which panel is left showing.
        /// </summary>
        [Fact]
        public void ServiceAndPrivacyPagesOpenTheWebPageFromLoginAgreementAndSettings()
        {
            using (var game = new GameRun())
            {
                game.Click("UiLogin.BtnService");
                Assert.Contains("\"服务协议\"", game.Read("UiWebPage.TxtTitle"));
                Assert.Contains("\"https://app.farmservice.example/index/index/text?sign=service_agree\"", game.Read("UiWebPage.TxtUrl"));
                game.Click("UiWebPage.BtnBack");
                Assert.False(game.Shown("UiWebPage"));

                // With the agreement toggle unticked, a login tap opens the agreement prompt
                // instead of logging in, and the prompt's privacy link opens the web page on top
                // of it.
                game.Click("UiLogin.BtnLoginTourist");
                game.Click("UiUserAgree.BtnPrivacy");
                Assert.Contains("\"隐私保护\"", game.Read("UiWebPage.TxtTitle"));
                Assert.Contains("\"https://app.dairyfarm.example/index/index/text?sign=privacy\"", game.Read("UiWebPage.TxtUrl"));
                // Closing the web page must leave the prompt open, so the user can still agree or
                // decline afterwards.
                game.Click("UiNavigation.BtnBack");
                Assert.False(game.Shown("UiWebPage"));
                Assert.True(game.Shown("UiUserAgree"));

                // Agreeing carries on with the guest login that was waiting, so the main screen
                // appears without another login tap.
                game.Click("UiUserAgree.BtnAgree");
                game.Until(() => game.Shown("UiGameMain"));
                game.Click("UiBottom.BtnMine");
                game.Click("UiMine.BtnSetting");
                game.Click("UiSetting.BtnPrivacy");
                Assert.Contains("\"https://app.farmservice.example/index/index/text?sign=privacy\"", game.Read("UiWebPage.TxtUrl"));
                // From settings the web page takes the settings panel's place, and the navigation
                // back button brings settings back.
                Assert.False(game.Shown("UiSetting"));
                game.Click("UiNavigation.BtnBack");
                Assert.True(game.Shown("UiSetting"));
            }
        }

        [Fact]
        public void LoginTapWhileUntickedAsksFirstAndDecliningOrClosingReenablesTheButtons()
        {
            using (var game = new GameRun())
            {
                game.Click("UiLogin.BtnLoginWechat");
                Assert.True(game.Shown("UiUserAgree"));
                // While the prompt is open, the tapped login button reads as disabled; declining
                // must enable it again.
                Assert.Contains("[disabled]", game.Read("UiLogin.BtnLoginWechat"));
                game.Click("UiUserAgree.BtnDisagree");
                Assert.False(game.Shown("UiUserAgree"));
                Assert.Contains("[enabled]", game.Read("UiLogin.BtnLoginWechat"));

                game.Click("UiLogin.BtnLoginTourist");
                game.Click("UiUserAgree.BtnClose");
                Assert.False(game.Shown("UiUserAgree"));
                Assert.Contains("[enabled]", game.Read("UiLogin.BtnLoginTourist"));
                Assert.Contains("[ ]", game.Read("UiLogin.Toggle"));
                // Declining or closing must not start any login: the toggle stays unticked, no
                // WeChat bridge call is logged, and nothing is posted to the apple login endpoint.
                Assert.DoesNotContain(AndroidSide.Calls, c => c.Method == "weChatLogon");
                Assert.Empty(game.Posts("user/user_apple_login"));
            }
        }

        [Fact]
        public void PhonePasswordLoginToastsAWrongPasswordAndTheConfirmButtonWorksAgain()
        {
            using (var game = new GameRun())
            {
                // The phone button stays disabled while the agreement is asked, and is enabled again
                // on returning from the phone page.
                game.Click("UiLogin.BtnLoginPhone");
                Assert.Contains("[disabled]", game.Read("UiLogin.BtnLoginPhone"));
                game.Click("UiUserAgree.BtnAgree");
                Assert.True(game.Shown("UiLoginPhone"));
                // Agreeing from the prompt ticks the login toggle, so the second phone tap below
                // goes straight to the phone page without asking again.
                Assert.Contains("[x]", game.Read("UiLogin.Toggle"));
                game.Click("UiNavigation.BtnBack");
                Assert.False(game.Shown("UiLoginPhone"));
                Assert.Contains("[enabled]", game.Read("UiLogin.BtnLoginPhone"));

                game.Click("UiLogin.BtnLoginPhone");
                game.Type("UiLoginPhone.InputPhone", "13800000000");
                // The first password holds &, = and +, which carry meaning in an url-encoded form;
                // the assertion on the posts below checks that it reaches the server unchanged.
                game.Type("UiLoginPhone.InputPassword", "1&a=1+1");
                game.Click("UiLoginPhone.BtnConfirmLogin");
                Assert.Contains("\"密码错误，请重试\"", game.Toast());
                // After a failed login the confirm button must be enabled again, or the retry
                // below could not be sent.
                Assert.Contains("[enabled]", game.Read("UiLoginPhone.BtnConfirmLogin"));

                game.Type("UiLoginPhone.InputPassword", "123456");
                game.Click("UiLoginPhone.BtnConfirmLogin");
                game.Until(() => game.Shown("UiGameMain"));
                Assert.False(game.Shown("UiLoginPhone"));
                var posts = game.Posts("user/user_name_login");
                // Both attempts go to the same endpoint in order, so the recorded posts hold the
                // wrong and the right password, and the second also carries the phone number.
                Assert.Equal(new[] { "1&a=1+1", "123456" }, posts.Select(p => p.Form["password"]));
                Assert.Equal("13800000000", posts[1].Form["mobile"]);
            }
        }

        [Fact]
        public void SmsCodeLoginSendsTheCodeThenEntersTheFarm()
        {
            using (var game = new GameRun())
            {
                // Ticking the toggle first means no agreement prompt appears, so the phone tap
                // opens the phone page at once.
                game.Toggle("UiLogin.Toggle");
                game.Click("UiLogin.BtnLoginPhone");
                game.Type("UiLoginPhone.InputPhone", "13800000000");
                game.Click("UiLoginPhone.BtnVerifyCode");
                Assert.Contains("\"验证码发送成功\"", game.Toast());
                // After the code is sent, the password field's placeholder changes, and what is
                // typed into that field next is posted as the code.
                Assert.Contains("\"请输入验证码\"", game.Read("UiLoginPhone.Placeholder"));
                var code = Assert.Single(game.Posts("getverifycode/get_code"));
                Assert.Equal("13800000000", code.Form["mobile"]);
                Assert.Equal("3", code.Form["type"]);

                game.Type("UiLoginPhone.InputPassword", "8888");
                game.Click("UiLoginPhone.BtnConfirmLogin");
                game.Until(() => game.Shown("UiGameMain"));
                Assert.False(game.Shown("UiLoginPhone"));
                var login = Assert.Single(game.Posts("user/user_mobile_login"));
                Assert.Equal("8888", login.Form["code"]);
                // Code login uses its own endpoint, so the password login endpoint must see no
                // request at all.
                Assert.Empty(game.Posts("user/user_name_login"));
            }
        }

        [Fact]
        public void WeChatLoginSendsTheBridgesCodeAndEntersTheFarm()
        {
            using (var game = new GameRun())
            {
                game.Toggle("UiLogin.Toggle");
                game.Click("UiLogin.BtnLoginWechat");
                // The wait covers both the main screen and the top bar, so both must be up before
                // the recorded posts are checked.
                game.Until(() => game.Shown("UiGameMain") && game.Shown("UiTops"));
                Assert.False(game.Shown("UiLogin"));
                var post = Assert.Single(game.Posts("user/wechat_register"));
                Assert.StartsWith("wx", post.Form["code"]);
                // The code sent to the server must be exactly the one the Android side handed out,
                // and the first index request must carry the token tok-10001.
                Assert.Equal(AndroidSide.LastAuthCode, post.Form["code"]);
                Assert.Equal("tok-10001", game.Posts("index/index")[0].Form["token"]);
            }
        }

        [Fact]
        public void SettingsShowNameAndTheBridgesVersionAndCheckForAnUpdate()
        {
            try
            {
                // The bridge reports the version set here, 0.9.0, which is older than the 1.0.0
                // that the update check reports, so the update panel opens instead of a toast.
                Environment.SetEnvironmentVariable("GAME_APP_VERSION", "0.9.0");
                using (var game = new GameRun())
                {
                    game.GuestLogin();
                    game.Click("UiBottom.BtnMine");
                    game.Click("UiMine.BtnSetting");
                    Assert.Contains("\"牧场主\"", game.Read("UiSetting.TxtName"));
                    Assert.Contains("\"0.9.0\"", game.Read("UiSetting.TxtVersion"));
                    game.Click("UiSetting.BtnUpdate");
                    Assert.True(game.Shown("UiUpdate"));
                    Assert.Contains("最新版本1.0.0", game.Read("UiUpdate.Text"));
                    Assert.False(game.Shown("UiToast"));

                    // The app updated: a new start on the saved login.
                    Environment.SetEnvironmentVariable("GAME_APP_VERSION", null);
                    game.Start();
                    game.Until(() => game.Shown("UiGameMain"));
                    game.Click("UiBottom.BtnMine");
                    game.Click("UiMine.BtnSetting");
                    // With the variable cleared, the version reads 1.0.0, the same as the latest.
                    // The check then shows the up-to-date toast instead of the panel and leaves
                    // the button enabled.
                    Assert.Contains("\"1.0.0\"", game.Read("UiSetting.TxtVersion"));
                    game.Click("UiSetting.BtnUpdate");
                    Assert.Contains("\"当前为最新版本\"", game.Read("UiToast.TxtTips"));
                    Assert.False(game.Shown("UiUpdate"));
                    Assert.Contains("[enabled]", game.Read("UiSetting.BtnUpdate"));
                }
            }
            finally
            {
                // The variable belongs to the whole process, so it is cleared even when an
                // assertion fails, and later tests do not start with 0.9.0.
                Environment.SetEnvironmentVariable("GAME_APP_VERSION", null);
            }
        }

        [Fact]
        public void AdTestScreenButtonsReachTheAdSdkTheBridgeAndTheWebPage()
        {
            // The run opens on the AdsTest screen named here, and every button the test taps
            // belongs to it.
            using (var game = new GameRun("AdsTest"))
            {
                game.Click("AdsTest.BtnCsjVideo");
                // Each tap is confirmed by waiting for the SDK log line that carries the ad id the
                // button uses.
                game.Until(() => CSJ.AdSdk.Log.Contains("show reward <CSJ_REWARD_VIDEO_AD_ID>"));
                game.Click("AdsTest.BtnCsjBanner");
                game.Until(() => CSJ.AdSdk.Log.Contains("show banner <CSJ_BANNER_AD_ID>"));

                // A GDT video that failed to load is not shown again: the next tap loads a new one.
                Tencent.GDT.GdtAdService.LoadError = new Tencent.GDT.AdError(5004, "没有广告");
                // LoadError makes the next GDT load fail; the test waits for the ads/push post
                // inside the try, so the finally resets the error only after the failed load has
                // been reported.
                try { game.Click("AdsTest.BtnGdtVideo"); game.Until(() => game.Posts("ads/push").Length == 1); }
                finally { Tencent.GDT.GdtAdService.LoadError = null; }
                bool rewarded = false;
                // The reward callback on the manager's GDT video object fires only after the
                // second tap loads and plays a new video, so the wait below fails if the failed
                // one is reused.
                QFramework.Singleton<AdsMgr>.Instance.mGDTWv.DelOnReward = id => rewarded = true;
                game.Click("AdsTest.BtnGdtVideo");
                game.Until(() => rewarded);

                var output = new StringWriter();
                var stderr = Console.Error;
                // The GDT banner calls write to standard error, so it is redirected into a buffer
                // and always restored in the finally, even if a click throws.
                Console.SetError(output);
                try { game.Click("AdsTest.BtnGdtBanner"); game.Click("AdsTest.BtnGdtCloseBanner"); }
                finally { Console.SetError(stderr); }
                Assert.Contains("[GDT] show banner <GDT_BANNER_AD_ID>", output.ToString());
                Assert.Contains("[GDT] close banner <GDT_BANNER_AD_ID>", output.ToString());

                game.Click("AdsTest.BtnGameCenter");
                // The bridge must receive an openGameCenter call whose second argument is 0.
                Assert.Contains(AndroidSide.Calls, c => c.Method == "openGameCenter" && (int)c.Args[1] == 0);

                game.Click("AdsTest.BtnTaskCenter");
                Assert.Contains("\"任务中心\"", game.Read("UiWebPage.TxtTitle"));
                Assert.Contains("\"h5/task_center\"", game.Read("UiWebPage.TxtUrl"));
                // Opening the task center also sends one index/get_url request; after going home,
                // reopening must show the same task center address again.
                game.Until(() => game.Posts("index/get_url").Length == 1);
                game.Click("AdsTest.BtnBackHome");
                Assert.False(game.Shown("UiWebPage"));
                game.Click("AdsTest.BtnTaskCenter");
                Assert.Contains("\"h5/task_center\"", game.Read("UiWebPage.TxtUrl"));
            }
        }
    }
}
