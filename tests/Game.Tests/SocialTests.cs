/*
 * Drives the game through GameRun as a user would, by clicking, typing, toggling and scrolling
 * named screen nodes. It then checks the texts read back, the form fields of posts to the stub
 * server, and the calls to the platform side. The Farm helper gives most tests a guest session
 * already past the start-up announcement and the activity pop-up. Rows counts list entries by
 * reading indexes until the screen answers "not found". A test that needs a different server reply
 * adds it before the step that triggers the request.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Social and info: Mine, invitations, inviter, posters, social info, messages, the start-up
    /// announcement, help and the web pages.</summary>
    public class SocialTests
    {
        /// <summary>Guest login into the farm, past the start-up announcement and the activity pop-up.</summary>
        static GameRun Farm()
        {
            // The two closes must run in this order, because the activity pop-up only appears once
            // the announcement is closed, as StartUpAnnouncementMarkedReadThenTheActivityPopUp
            // shows.
            var game = new GameRun();
            game.GuestLogin();
            game.Click("UiAnnounce.BtnClose");
            game.Click("UiInvitePop.BtnClose");
            return game;
        }

        /// <summary>The shown rows of a list, as the screen counts them.</summary>
        static int Rows(GameRun game, string list)
        {
            int n = 0;
            while (!game.Read(list + "[" + n + "]").StartsWith("not found")) n++;
            return n;
        }

        [Fact]
        public void MineShowsTheProfileAndSavesTheMusicToggle()
        {
            using (var game = new GameRun())
            {
                // The reply is added before login so that the Mine page shows this profile; the
                // expected texts below come from its nickname, invite_code, user_money and
                // invite_info.
                game.Server.Add("user/get_info", @"{""code"":1,""msg"":""ok"",""data"":{""user_id"":""10001"",""invite_code"":""INV10001"",
                    ""qq_account"":"""",""wx_account"":"""",""is_visible"":1,""user_money"":5.5,""user_nickname"":""牧场主"",""head_img"":""head_1"",
                    ""invite_info"":{""user_nickname"":""邀请人小王"",""invite_code"":""INV00001""},""explain"":{""title"":""t"",""body"":""b""}}}");
                game.GuestLogin();
                game.Click("UiBottom.BtnMine");
                // Waits for the name before reading the other fields, which come from the same
                // reply.
                game.Until(() => game.Read("UiMine.TxtName").Contains("\"牧场主\""));
                Assert.Contains("\"ID: INV10001\"", game.Read("UiMine.TxtID"));
                Assert.Contains("\"5.5\"", game.Read("UiMine.TxtMineMoney"));
                Assert.Contains("\"INV10001\"", game.Read("UiMine.TxtInviteCode"));
                Assert.Contains("\"邀请人小王\"", game.Read("UiMine.TxtInviterName"));

                // Music starts on. One toggle must write bgm 0 to MusicConfig.json under the
                // game's data path, and the off state must survive both leaving the tab and a full
                // restart through Start.
                Assert.Contains("[x]", game.Read("UiMine.TogMusic"));
                game.Toggle("UiMine.TogMusic");
                Assert.Contains("\"bgm\":0", File.ReadAllText(Path.Combine(game.DataPath, "MusicConfig.json")));
                game.Click("UiBottom.BtnFeed");
                game.Click("UiBottom.BtnMine");
                Assert.Contains("[ ]", game.Read("UiMine.TogMusic"));
                game.Start();
                game.Click("UiBottom.BtnMine");
                Assert.Contains("[ ]", game.Read("UiMine.TogMusic"));
            }
        }

        [Fact]
        public void InviteInfoCopiesTheCodeAndPagesBothFriendLists()
        {
            using (var game = Farm())
            {
                game.Click("UiBottom.BtnMine");
                game.Click("UiMine.BtnInviteCode");
                // The counts 12 and 2 match the friend lists paged in below: 9 rows, then 12 after
                // scrolling on the first tab, and 2 rows on the second tab.
                Assert.Contains("\"12\"", game.Read("UiInviteInfo.TxtFirstNum"));
                Assert.Contains("\"2\"", game.Read("UiInviteInfo.TxtSecondNum"));
                game.Click("UiInviteInfo.BtnCopyCode");
                Assert.Equal("INV10001", UniClipboard.GetText());
                Assert.Contains("复制成功", game.Read("UiToast.TxtTips"));

                game.Click("UiInviteInfo.BtnFirstLv");
                // The first page shows 9 rows and the ItemFriend node stays hidden; scrolling to
                // the end must fetch page 2 and append it, reaching 12 rows.
                Assert.Equal(9, Rows(game, "UiFriends.UiList"));
                Assert.False(game.Shown("UiFriends.ItemFriend"));
                Assert.Contains("\"一级好友01\"", game.Read("UiFriends.UiList[0].Name"));
                game.Scroll("UiFriends.ScrollView");
                Assert.Equal(12, Rows(game, "UiFriends.UiList"));
                Assert.Contains("\"一级好友12\"", game.Read("UiFriends.UiList[11].Name"));
                Assert.Equal("2", game.Posts("useraddons/friends").Last().Form["page"]);

                // Switching to the second tab must reload the list with invite_level 2 rather than
                // add to the first-level rows.
                game.Toggle("UiFriends.TogTwo");
                Assert.Equal(2, Rows(game, "UiFriends.UiList"));
                Assert.Contains("\"二级好友01\"", game.Read("UiFriends.UiList[0].Name"));
                Assert.Equal("2", game.Posts("useraddons/friends").Last().Form["invite_level"]);

                // Going back and forth between the two lists must leave the second-level list at 2
                // rows and log no error mentioning CUiList.
                game.Click("UiNavigation.BtnBack");
                game.Click("UiInviteInfo.BtnFirstLv");
                game.Click("UiNavigation.BtnBack");
                game.Click("UiInviteInfo.BtnSecondLv");
                Assert.Equal(2, Rows(game, "UiFriends.UiList"));
                Assert.DoesNotContain(UnityPlayer.Errors, e => e.Contains("CUiList"));
            }
        }

        [Fact]
        public void InviterCodeIsBoundThenTheInviterIsShownWithCopyButtons()
        {
            using (var game = Farm())
            {
                game.Click("UiBottom.BtnMine");
                game.Click("UiMine.BtnInviteMan");
                // An empty code is refused locally, with a toast and no binding post.
                game.Click("UiInviteCode.BtnSave");
                Assert.Contains("邀请码为空", game.Read("UiToast.TxtTips"));
                Assert.Empty(game.Posts("useraddons/binding_relationship"));

                game.Type("UiInviteCode.InputField", "INV00001");
                game.Click("UiInviteCode.BtnSave");
                // A filled code is posted once; the panel must close and the Mine page must show
                // the inviter name.
                Assert.Equal("INV00001", game.Posts("useraddons/binding_relationship").Single().Form["invite_code"]);
                Assert.False(game.Shown("UiInviteCode"));
                Assert.Contains("绑定成功", game.Read("UiToast.TxtTips"));
                Assert.Contains("\"邀请人小王\"", game.Read("UiMine.TxtInviterName"));

                game.Click("UiMine.BtnInviteMan");
                // The inviter panel shows the bound code as its ID, and each copy button puts one
                // of the inviter's accounts on the clipboard.
                Assert.Contains("\"ID: INV00001\"", game.Read("UiInviteMan.TxtId"));
                game.Click("UiInviteMan.BtnCopyWx");
                Assert.Equal("wang_farm", UniClipboard.GetText());
                game.Click("UiInviteMan.BtnCopyQQ");
                Assert.Equal("100001", UniClipboard.GetText());
                Assert.Contains("复制成功", game.Read("UiToast.TxtTips"));
            }
        }

        [Fact]
        public void InvitePostersAreSharedToChatMomentsAndAlbum()
        {
            using (var game = Farm())
            {
                game.Click("UiBottom.BtnMine");
                game.Click("UiMine.BtnInvite");
                // The poster backgrounds are fetched once on opening; after going back and
                // reopening, the pager must still hold 3 pages.
                Assert.Single(game.Posts("useraddons/background"));
                Assert.Equal(3, Rows(game, "UiInvitePic.pagingScroll.content"));
                // The first page is selected and carries a QR sprite named for user 10001.
                Assert.Contains("[x]", game.Read("UiInvitePic.pagingScroll.content[0]"));
                Assert.Contains("sprite=invite_qr_10001", game.Read("UiInvitePic.pagingScroll.content[0].QrIcon"));
                game.Click("UiNavigation.BtnBack");
                game.Click("UiMine.BtnInvite");
                Assert.Equal(3, Rows(game, "UiInvitePic.pagingScroll.content"));

                game.Click("UiInvitePic.BtnWxFriend");
                game.Click("UiInvitePic.BtnWxSocail");
                game.Click("UiInvitePic.BtnWxLocal");
                // Each share button calls wxShareImg with its own first argument, 0, 1 and 2 in
                // tap order, and the selected poster's background as the second.
                var shares = AndroidSide.Calls.Where(c => c.Method == "wxShareImg").Select(c => c.Args[0] + " " + c.Args[1]);
                Assert.Equal(new[] { "0 invite_bg_1", "1 invite_bg_1", "2 invite_bg_1" }, shares);
            }
        }

        [Fact]
        public void SocialInfoIsSavedAndTheVisibilityPostedOnLeaving()
        {
            using (var game = Farm())
            {
                game.Click("UiBottom.BtnMine");
                game.Click("UiMine.BtnSetting");
                game.Click("UiSetting.BtnSocial");
                // Visibility starts on. Turning it off sends nothing until the panel is left, and
                // then a single social_contact post carries is_visible 0.
                Assert.Contains("[x]", game.Read("UiSocialMng.TogFriendSet"));
                game.Toggle("UiSocialMng.TogFriendSet");
                game.Click("UiNavigation.BtnBack");
                var post = game.Posts("user/social_contact").Single();
                Assert.Equal("0", post.Form["is_visible"]);

                game.Click("UiSetting.BtnSocial");
                game.Click("UiSocialMng.BtnSocialSet");
                // Saving with both fields empty toasts and posts nothing, so the count of
                // social_contact posts stays at one.
                game.Click("UiSocialInfo.BtnSave");
                Assert.Contains("社交信息不能保存为空", game.Read("UiToast.TxtTips"));
                Assert.Single(game.Posts("user/social_contact"));

                game.Type("UiSocialInfo.InputWechat", "my_wx");
                game.Type("UiSocialInfo.InputQQ", "12345");
                game.Click("UiSocialInfo.BtnSave");
                // The save posts both accounts, toasts success and returns to UiSocialMng.
                post = game.Posts("user/social_contact").Last();
                Assert.Equal("my_wx", post.Form["wx_account"]);
                Assert.Equal("12345", post.Form["qq_account"]);
                Assert.Contains("保存成功", game.Read("UiToast.TxtTips"));
                Assert.True(game.Shown("UiSocialMng"));
            }
        }

        [Fact]
        public void MessagesOpenTheirDetailAndAnUnreadOneIsMarkedRead()
        {
            using (var game = Farm())
            {
                game.Click("UiBottom.BtnMine");
                game.Click("UiMine.BtnMessage");
                // Three messages show in the list while the ItemMsg node stays hidden.
                Assert.Equal(3, Rows(game, "UiMsgBox.ListMsg"));
                Assert.False(game.Shown("UiMsgBox.ItemMsg"));
                // Row 1 opens its detail without a read_notice post, so it must already be read;
                // row 0 is unread and posts its notice_id 3 when opened.
                game.Click("UiMsgBox.ListMsg[1].BtnCheck");
                Assert.Contains("\"分红规则调整\"", game.Read("UiMsgDetail.TxtMsgTitle"));
                Assert.Empty(game.Posts("systems/read_notice"));

                game.Click("UiNavigation.BtnBack");
                game.Click("UiMsgBox.ListMsg[0].BtnCheck");
                Assert.Contains("\"我的消息\"", game.Read("UiMsgDetail.TxtTitle"));
                Assert.Contains("\"新版本上线\"", game.Read("UiMsgDetail.TxtMsgTitle"));
                Assert.Equal("3", game.Posts("systems/read_notice").Single().Form["notice_id"]);

                // Reopened, the message stays read: reading it again posts nothing.
                game.Click("UiNavigation.BtnBack");
                // Two backs return to the Mine page before the box is reopened.
                game.Click("UiNavigation.BtnBack");
                game.Click("UiMine.BtnMessage");
                game.Click("UiMsgBox.ListMsg[0].BtnCheck");
                Assert.Single(game.Posts("systems/read_notice"));
            }
        }

        [Fact]
        public void StartUpAnnouncementMarkedReadThenTheActivityPopUp()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                // The announcement shows right after login, and the activity pop-up waits until
                // the announcement is closed.
                Assert.Contains("新版本上线", game.Read("UiAnnounce.TxtNotice"));
                Assert.False(game.Shown("UiInvitePop"));
                // With the toggle set, closing posts read_notice for notice 3 once and then brings
                // up the pop-up.
                game.Toggle("UiAnnounce.TogNotiify");
                game.Click("UiAnnounce.BtnClose");
                Assert.Equal("3", game.Posts("systems/read_notice").Single().Form["notice_id"]);
                Assert.False(game.Shown("UiAnnounce"));
                Assert.True(game.Shown("UiInvitePop"));
                // The poster button is hidden until BtnClick is tapped. That tap opens the web
                // page, hides BtnClick and changes the button text. The poster button then opens
                // UiInvitePic over the web page, whose URL text stays inactive until back is
                // pressed.
                Assert.False(game.Shown("UiInvitePop.BtnInvitePic"));
                game.Click("UiInvitePop.BtnClick");
                Assert.True(game.Shown("UiWebPage"));
                Assert.False(game.Shown("UiInvitePop.BtnClick"));
                Assert.Contains("\"邀好友，助力赚钱\"", game.Read("UiInvitePop.TxtBtn"));
                game.Click("UiInvitePop.BtnInvitePic");
                Assert.True(game.Shown("UiInvitePic"));
                Assert.Contains("(inactive)", game.Read("UiWebPage.TxtUrl"));
                game.Click("UiNavigation.BtnBack");
                Assert.True(game.Shown("UiWebPage.TxtUrl"));

                // No notice: the activity pop-up comes at once.
                game.Server.Add("systems/notice", @"{""code"":1,""msg"":""ok"",""data"":{""list"":[]}}", null, 1);
                game.Start();
                game.Until(() => game.Shown("UiInvitePop"));
                Assert.False(game.Shown("UiAnnounce"));

                // With open_activity 0 the announcement still shows, but closing it without the
                // toggle adds no read_notice post and no pop-up follows.
                game.Server.Add("index/init_params", @"{""code"":1,""msg"":""ok"",""data"":{""open_activity"":0,""_version"":""1.0.0""}}");
                game.Start();
                game.Until(() => game.Shown("UiAnnounce"));
                game.Click("UiAnnounce.BtnClose");
                Assert.Single(game.Posts("systems/read_notice"));
                Assert.False(game.Shown("UiInvitePop"));
            }
        }

        [Fact]
        public void HelpCentreOpensAQuestion()
        {
            using (var game = Farm())
            {
                game.Click("UiBottom.BtnMine");
                game.Click("UiMine.BtnHelp");
                // Four questions show as rows while the ItemQuesSet node stays hidden; opening row
                // 1 reuses UiMsgDetail under the help-centre title, with the question and its
                // answer.
                Assert.Equal(4, Rows(game, "UiHelpCenter.ListQues"));
                Assert.False(game.Shown("UiHelpCenter.ItemQuesSet"));
                game.Click("UiHelpCenter.ListQues[1].BtnCheck");
                Assert.Contains("\"客服中心\"", game.Read("UiMsgDetail.TxtTitle"));
                Assert.Contains("\"青草从哪里来？\"", game.Read("UiMsgDetail.TxtMsgTitle"));
                Assert.Contains("\"完成领青草任务或转盘抽奖都可以获得青草。\"", game.Read("UiMsgDetail.TxtMsgDetail"));
            }
        }

        [Fact]
        public void HowToPlayBonusRulesAndActivityPagesOpenTheWebPage()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                game.Click("UiAnnounce.BtnClose");
                game.Click("UiInvitePop.BtnClick");
                // Each entry opens UiWebPage with its own title and a URL holding its sign value:
                // the activity pop-up, the Mine introduction and the bonus rules.
                Assert.Contains("\"限时活动\"", game.Read("UiWebPage.TxtTitle"));
                Assert.Contains("sign=timelimit_invite", game.Read("UiWebPage.TxtUrl"));
                game.Click("UiNavigation.BtnBack");
                game.Click("UiInvitePop.BtnClose");

                game.Click("UiBottom.BtnMine");
                game.Click("UiMine.BtnIntroduce");
                Assert.Contains("\"玩法介绍\"", game.Read("UiWebPage.TxtTitle"));
                Assert.Contains("sign=how_play", game.Read("UiWebPage.TxtUrl"));
                game.Click("UiNavigation.BtnBack");

                game.Click("UiBottom.BtnBonus");
                game.Click("UiBonus.BtnRulesDetails");
                Assert.Contains("\"分红规则\"", game.Read("UiWebPage.TxtTitle"));
                Assert.Contains("sign=bonus_rule", game.Read("UiWebPage.TxtUrl"));
            }
        }
    }
}
