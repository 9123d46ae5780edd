/*
 * Exercises the money screens through GameRun after a guest login: the profit page, the paged
 * grass, power and coin logs, the dividend page in its pending, running and settled states, the
 * active-friend tabs, the wallet's withdraw checks and the money details. Replies are swapped per
 * state with Server.Add, then the screen is left and reopened so it asks again. Each test checks
 * both the text shown and the forms posted, including their page and type fields. OpenWallet fills
 * one reply template per wallet case and waits until the wallet has loaded it.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>The money jobs: profit page, logs, dividends, active friends, wallet and withdraw, money details.</summary>
    public class MoneyTests
    {
        [Fact]
        public void ProfitPageShowsTheMoneyThePowerTheTasksAndTheCoinProgress()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                game.Click("UiBottom.BtnProfit");
                // Waiting on today's value makes sure the profit/index reply has arrived before
                // the other fields are read.
                game.Until(() => game.Read("UiProfit.TxtProfitToday").Contains("\"0.35元\""));
                Assert.Contains("\"1.20元\"", game.Read("UiProfit.TxtYesterday"));
                Assert.Contains("\"12.80元\"", game.Read("UiProfit.TxtSum"));
                Assert.Contains("\"120\"", game.Read("UiProfit.TxtSpeed"));
                Assert.Contains("\"看视频加速\"", game.Read("UiProfit.ListProfit[0].TxtName"));
                Assert.Contains("\"每日签到\"", game.Read("UiProfit.ListProfit[2].TxtName"));
                // A "not found" at row 3 means the task list has exactly three rows.
                Assert.StartsWith("not found", game.Read("UiProfit.ListProfit[3]"));
                Assert.Single(game.Posts("profit/index"));
                string progress = game.Read("UiProfit.TxtProgress");
                Assert.Contains("\"采集中：", progress);
                // The progress text changing after 2 s shows the coin ticker is running on this
                // page too.
                UnityEngine.UnityPlayer.Wait(2);
                Assert.NotEqual(progress, game.Read("UiProfit.TxtProgress"));
            }
        }

        [Fact]
        public void LogsShowPageOneOnceAndTheNextPageOnScrollingToTheEnd()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                // The grass button on the top bar opens the shared log screen titled 草料; its row 2
                // shows -80.
                game.Click("UiTops.BtnGrass");
                game.Until(() => game.Read("UiDetailsCoin.List[2].TxtCount").Contains("\"-80\""));
                Assert.Contains("\"草料\"", game.Read("UiDetailsCoin.TxtTitle"));
                Assert.False(game.Shown("UiDetailsCoin.ItemDetailsCoin"));
                game.Click("UiNavigation.BtnBack");

                game.Click("UiBottom.BtnProfit");
                game.Click("UiProfit.BtnSpeed");
                // The same UiDetailsCoin screen serves every log; its title and rows follow the
                // button that opened it.
                game.Until(() => game.Read("UiDetailsCoin.TxtTitle").Contains("\"牛气值\"") && game.Read("UiDetailsCoin.List[0].TxtCount").Contains("\"+2\""));
                game.Click("UiNavigation.BtnBack");

                game.Click("UiProfit.BtnCoin");
                game.Until(() => game.Read("UiDetailsCoin.TxtTitle").Contains("\"牛币\"") && game.Read("UiDetailsCoin.List[0].TxtCount").Contains("\"+20\""));
                // Row 23 present and row 24 missing means page 1 holds 24 rows.
                Assert.Contains("\"-50\"", game.Read("UiDetailsCoin.List[23].TxtCount"));
                Assert.StartsWith("not found", game.Read("UiDetailsCoin.List[24]"));
                // Scrolling to the end requests page 2, whose rows are appended after the first
                // 24, up to row 29 with -10.
                game.Scroll("UiDetailsCoin.ScrollView");
                game.Until(() => game.Read("UiDetailsCoin.List[29].TxtCount").Contains("\"-10\""));
                Assert.Equal("2", game.Posts("profit/get_coinlog").Last().Form["page"]);

                // Reopening loads page 1 anew: 24 rows, not page 1 below the old ones.
                game.Click("UiNavigation.BtnBack");
                game.Click("UiProfit.BtnCoin");
                // Waiting for a third coin-log post, after page 1 and page 2, makes sure the
                // reopening's request has gone out before the rows are read.
                game.Until(() => game.Posts("profit/get_coinlog").Length == 3);
                game.Until(() => game.Read("UiDetailsCoin.List[24]").StartsWith("not found"));
                Assert.Contains("\"+20\"", game.Read("UiDetailsCoin.List[0].TxtCount"));
                Assert.Contains("\"-50\"", game.Read("UiDetailsCoin.List[23].TxtCount"));
            }
        }

        [Fact]
        public void DividendsShowTheCountdownBeforeTheStartThenTheRunningAndTheSettledState()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                game.Click("UiBottom.BtnBonus");
                // The label says pending while the dividend has not started.
                game.Until(() => game.Read("UiBonus.LabMine").Contains("\"我的分红额（待结算）\""));
                Assert.Contains("[enabled]", game.Read("UiBottom.BtnBonus"));
                // bonus_start_time $now+7200 counting down: at most 02:00:00.
                Assert.Matches("\"(01:[0-5]\\d:[0-5]\\d|02:00:00)\"", game.Read("UiBonus.TxtBonusMine"));
                Assert.Contains("\"2%\"", game.Read("UiBonus.TxtRate"));
                Assert.Contains("\"距下个等级还需要活跃用户3人\"", game.Read("UiBonus.TxtLeft"));
                // Middle is expected to show only while a dividend is running.
                Assert.False(game.Shown("UiBonus.Middle"));
                string left = game.Read("UiBonus.TxtBonusMine");
                // The countdown text must change within 1.5 s, so it ticks on its own.
                UnityEngine.UnityPlayer.Wait(1.5);
                Assert.NotEqual(left, game.Read("UiBonus.TxtBonusMine"));

                // is_begin 1, with a start 600 s ago and an end 3000 s ahead, puts the page in the
                // running state.
                game.Server.Add("useraddons/bonus", "{\"code\":1,\"msg\":\"ok\",\"data\":{\"my_bonus\":{\"bonus_level\":1,\"bonus_percent\":1.5,\"bonus_level_next\":2,\"bonus_percent_next\":2.0,\"need_invite\":3,\"progress_bar\":0.4,\"total\":2},"
                    + "\"today_award\":100.0,\"do_bonus\":{\"bonus_percent\":2,\"bonus_start_time\":\"$now-600\",\"bonus_end_time\":\"$now+3000\"},\"is_begin\":1,\"get_award\":0.0}}", null, 1);
                // Leaving for Profit and coming back reopens the page, which posts
                // useraddons/bonus again and picks up the new reply.
                game.Click("UiBottom.BtnProfit");
                game.Click("UiBottom.BtnBonus");
                game.Until(() => game.Shown("UiBonus.Middle"));
                // The end time and the lock time are clock times, so the patterns check only their
                // hh:mm shape.
                Assert.Matches("\"分红正在进行中，预计\\d\\d:\\d\\d点之前完成\"", game.Read("UiBonus.TxtTipsEnd"));
                Assert.Matches("\"此次分红比例为:2%\\(已在\\d\\d:\\d\\d锁定）\"", game.Read("UiBonus.TxtTipsRate"));
                Assert.False(game.Shown("UiBonus.LeftAndRight"));

                // is_begin 2 with get_award 3.5 puts the page in the settled state, showing the
                // award instead of a countdown.
                game.Server.Add("useraddons/bonus", "{\"code\":1,\"msg\":\"ok\",\"data\":{\"my_bonus\":{\"bonus_level\":1,\"bonus_percent\":1.5,\"bonus_level_next\":2,\"bonus_percent_next\":2.0,\"need_invite\":3,\"progress_bar\":0.4,\"total\":2},"
                    + "\"today_award\":100.0,\"do_bonus\":{\"bonus_percent\":2,\"bonus_start_time\":\"$now-7200\",\"bonus_end_time\":\"$now-3600\"},\"is_begin\":2,\"get_award\":3.5}}", null, 1);
                game.Click("UiBottom.BtnProfit");
                game.Click("UiBottom.BtnBonus");
                game.Until(() => game.Read("UiBonus.TxtBonusMine").Contains("\"3.5元\""));
                Assert.Contains("\"我的分红额（已结算）\"", game.Read("UiBonus.LabMine"));
                Assert.False(game.Shown("UiBonus.Middle"));
                // Three openings, three posts: every visit asks for the dividend data again.
                Assert.Equal(3, game.Posts("useraddons/bonus").Length);
            }
        }

        [Fact]
        public void ActiveFriendsShowTheCountsTheThreeTabsAndTheNextPage()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                game.Click("UiBottom.BtnBonus");
                game.Click("UiBonus.BtnMyFriend");
                game.Until(() => game.Read("UiInviteCount.UiList[0].TxtName").Contains("\"活跃好友01\""));
                // The counts of very active (22) and expired (3) friends come from the same reply
                // as the first row.
                Assert.Contains("\"非常活跃（22人）\"", game.Read("UiInviteCount.TxtNumGood"));
                Assert.Contains("\"已失效（3人）\"", game.Read("UiInviteCount.TxtNumBad"));
                Assert.Contains("\"当前奶牛体力89%\"", game.Read("UiInviteCount.UiList[0].TxtState"));
                // The ItemFriendState object itself stays hidden; only the UiList rows show.
                Assert.False(game.Shown("UiInviteCount.ItemFriendState"));

                // The third tab asks for the bad list (type 2), the second for the almost list (type 1).
                game.Toggle("UiInviteCount.Toggle03");
                game.Until(() => game.Read("UiInviteCount.UiList[0].TxtName").Contains("\"失效好友01\""));
                Assert.Equal("2", game.Posts("useraddons/bonus_invite").Last().Form["type"]);
                // Row 3 missing means the expired list has at most three rows.
                Assert.StartsWith("not found", game.Read("UiInviteCount.UiList[3]"));
                game.Toggle("UiInviteCount.Toggle02");
                game.Until(() => game.Read("UiInviteCount.UiList[0].TxtName").Contains("\"一般好友01\""));
                Assert.Equal("1", game.Posts("useraddons/bonus_invite").Last().Form["type"]);

                // The first tab is ticked again before the page is left and reopened.
                game.Toggle("UiInviteCount.Toggle01");
                game.Click("UiNavigation.BtnBack");
                game.Click("UiBonus.BtnMyFriend");
                // Page 1 of the active list fills rows 0 to 19, 20 rows.
                game.Until(() => game.Read("UiInviteCount.UiList[19].TxtName").Contains("\"活跃好友20\""));
                // Scrolling to the end loads page 2, and its rows continue the numbering: index 21
                // holds 活跃好友22, matching the 22 counted above.
                game.Scroll("UiInviteCount.ScrollView");
                game.Until(() => game.Read("UiInviteCount.UiList[21].TxtName").Contains("\"活跃好友22\""));
                var last = game.Posts("useraddons/bonus_invite").Last().Form;
                Assert.Equal("0", last["type"]);
                Assert.Equal("2", last["page"]);
                // The third tab, not loaded since the reopening, starts at its page 1.
                game.Toggle("UiInviteCount.Toggle03");
                game.Until(() => game.Read("UiInviteCount.UiList[0].TxtName").Contains("\"失效好友01\""));
            }
        }

        /// <summary>
        /// COUNT, AUTH and ACCEPT are markers that OpenWallet replaces. They are upper case, so the
        /// lower-case keys containing the same letters (withdraw_count, oauth_qr, authentication,
        /// is_official_accept) are left alone. The balance is 5.5, and the options are 0.3 (id 1),
        /// 1.0 (id 2), 5.0 (id 3, audited) and 10.0 (id 4, audited).
        /// </summary>
        const string MyMoney = "{\"code\":1,\"msg\":\"ok\",\"data\":{\"withdraw_count\":COUNT,\"oauth_qr\":\"wx_auth_qr\",\"user_money\":5.5,\"authentication\":AUTH,"
            + "\"explain\":{\"title\":\"提现说明\",\"body\":\"\"},\"is_official_accept\":ACCEPT,\"withdraw_option\":[{\"money\":0.3,\"is_audit\":0,\"id\":1,\"withdraw_num\":1},"
            + "{\"money\":1.0,\"is_audit\":0,\"id\":2,\"withdraw_num\":0},{\"money\":5.0,\"is_audit\":1,\"id\":3,\"withdraw_num\":0},{\"money\":10.0,\"is_audit\":1,\"id\":4,\"withdraw_num\":0}]}}";

        /// <summary>
        /// Registers one wallet reply for the given count, auth and accept values, opens the wallet
        /// from the Mine page and returns once that reply is on screen.
        /// </summary>
        static void OpenWallet(GameRun game, int count, int auth, int accept, bool noOptions = false)
        {
            string reply = MyMoney.Replace("COUNT", count.ToString()).Replace("AUTH", auth.ToString()).Replace("ACCEPT", accept.ToString());
            // noOptions cuts the reply at the first '[', the start of withdraw_option, and closes
            // it with "[]}}": an empty option array, then the data and root objects.
            game.Server.Add("money/get_my_money", noOptions ? reply.Substring(0, reply.IndexOf('[')) + "[]}}" : reply, null, 1);
            // Counting the posts before the tap lets the wait tell this opening's request apart
            // from earlier ones; the 提现说明 title shows the reply was applied.
            int before = game.Posts("money/get_my_money").Length;
            game.Click("UiMine.BtnWallet");
            game.Until(() => game.Posts("money/get_my_money").Length > before && game.Read("UiWallet.TxtTips").Contains("\"提现说明\""));
            UnityEngine.UnityPlayer.Settle();
        }

        [Fact]
        public void WalletRefusesAWithdrawWithoutBalanceCountFollowOrNameThenWithdrawsAndShowsTheResult()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                game.Click("UiBottom.BtnMine");
                // With no options to choose from, the withdraw tap only toasts 请稍后再试.
                OpenWallet(game, 3, 1, 1, true);
                game.Click("UiWallet.BtnWitdraw");
                Assert.Contains("\"请稍后再试\"", game.Toast());
                game.Click("UiNavigation.BtnBack");
                OpenWallet(game, 0, 1, 1);
                Assert.Contains("5.5", game.Read("UiWallet.TxtMine"));
                // The first option starts ticked, and BtnMoney stays hidden.
                Assert.Contains("[x]", game.Read("UiWallet.ListMoney[0].Tog"));
                Assert.False(game.Shown("UiWallet.BtnMoney"));
                // 10元 is more than the 5.5 balance. Withdraw_count is 0 here as well, yet the
                // balance toast appears, so the balance is checked before the count.
                game.Toggle("UiWallet.ListMoney[3].Tog");
                game.Click("UiWallet.BtnWitdraw");
                Assert.Contains("\"当前余额不足\"", game.Toast());
                // One choice: the last one ticked, not the highest.
                game.Toggle("UiWallet.ListMoney[0].Tog");
                game.Click("UiWallet.BtnWitdraw");
                // 0.3 fits the balance, so the zero withdraw_count gives the daily-limit toast.
                Assert.Contains("\"今日提现已到达次数限制\"", game.Toast());
                game.Click("UiNavigation.BtnBack");

                // The official account is not followed: its QR code instead of the wallet.
                OpenWallet(game, 3, 1, 0);
                game.Click("UiWallet.BtnWitdraw");
                game.Until(() => game.Shown("UiWxAuth"));
                Assert.False(game.Shown("UiWallet"));
                // The QR image comes from oauth_qr in the wallet reply.
                Assert.Contains("wx_auth_qr", game.Read("UiWxAuth.ImgQr"));
                game.Click("UiWxAuth.BtnClose");

                // No real name: UiAuthen takes it and withdraws the 0.3 option at once.
                OpenWallet(game, 3, 0, 1);
                game.Click("UiWallet.BtnWitdraw");
                game.Until(() => game.Shown("UiAuthen"));
                game.Type("UiAuthen.InputName", "张三");
                game.Click("UiAuthen.BtnApply");
                game.Until(() => game.Read("UiTip.TxtTitle").Contains("\"提现成功\""));
                var pay = game.Posts("pay/pay_user_wx_account").Single().Form;
                // Id 1 is the 0.3 option, the one ticked by default in a freshly loaded wallet.
                Assert.Equal("1", pay["id"]);
                Assert.Equal("张三", pay["real_name"]);
                Assert.Contains("\"请到微信零钱查看\"", game.Read("UiTip.TxtSuccessTip"));
                // WaitTip stays hidden for a payout that succeeded at once.
                Assert.False(game.Shown("UiTip.WaitTip"));

                // Closing the result reloads the wallet; 5元 asks to confirm and goes to audit.
                game.Click("UiTip.BtnConfirm");
                game.Until(() => game.Shown("UiWallet") && !game.Shown("UiTip"));
                // The wait ensures the reloaded wallet is showing, with the 5元 option unticked,
                // before it is chosen.
                game.Until(() => game.Read("UiWallet.ListMoney[2].Tog").Contains("[ ]"));
                game.Toggle("UiWallet.ListMoney[2].Tog");
                game.Click("UiWallet.BtnWitdraw");
                // An audited option asks for confirmation first, and nothing is posted until it is
                // confirmed.
                Assert.Contains("\"确认提现5元\"", game.Read("UiNotify.TxtTips"));
                Assert.Empty(game.Posts("pay/pay_user_aduit"));
                game.Click("UiNotify.BtnConfirm");
                game.Until(() => game.Read("UiTip.TxtTitle").Contains("\"申请成功\""));
                // Id 3 is the 5.0 option; it goes to the audit path instead of the payout path.
                Assert.Equal("3", game.Posts("pay/pay_user_aduit").Single().Form["id"]);
                Assert.Contains("\"等待审核\"", game.Read("UiTip.TxtSuccessTip"));
                Assert.False(game.Shown("UiTip.WaitTip"));
            }
        }

        [Fact]
        public void MoneyDetailsListTheChangesOfTheBalance()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                game.Click("UiBottom.BtnMine");
                game.Click("UiMine.BtnWallet");
                game.Click("UiWallet.BtnBonusDetails");
                // The first row's text shows the money_detail reply has been applied.
                game.Until(() => game.Read("UiMoneyDetails.List[0].TxtMsg").Contains("\"卖奶收入\""));
                // The ItemMoneyDetails object itself stays hidden; only the List rows show.
                Assert.False(game.Shown("UiMoneyDetails.ItemMoneyDetails"));
                Assert.Contains("\"+0.50元\"", game.Read("UiMoneyDetails.List[0].TxtCount"));
                Assert.Contains("\"-0.30元\"", game.Read("UiMoneyDetails.List[1].TxtCount"));
                Assert.Contains("\"+4.10元\"", game.Read("UiMoneyDetails.List[3].TxtCount"));
                // Row 4 missing means there are exactly four detail rows, all loaded by a single
                // post.
                Assert.StartsWith("not found", game.Read("UiMoneyDetails.List[4]"));
                Assert.Single(game.Posts("money/get_money_detail"));
            }
        }
    }
}
