/*
 * Drives the farm screens end to end through GameRun: each test logs in as a guest, sometimes
 * first registers its own server reply (built by Home or written inline), then clicks widgets and
 * checks the text shown and the forms posted. Number and Seconds turn widget text into integers,
 * so timed cases can compare countdowns and milk totals against ranges that allow for ticks under
 * way. Waits on timers use Until with a timeout sized from the countdown just read, so a frozen
 * timer fails the test instead of hanging it.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The farm: production, collecting coins, feeding, super feed, double time, the cow
    /// state tips, the grass task list and the grassland tasks.</summary>
    public class FarmTests
    {
        /// <summary>An index/index (or index/feed) reply with the given forage and cow fields.</summary>
        static string Home(int forage, string dairy)
        {
            // The dairy argument is spliced in as raw JSON members after start_time, so it must
            // begin with a field name and end without a comma. update_milk 500 is the milk the top
            // bar starts from, as the timed grassland test's "500L" check shows.
            return "{\"code\":1,\"msg\":\"ok\",\"user\":{\"id\":\"10001\",\"user_nickname\":\"牧场主\",\"head_img\":\"head_1\",\"client_type\":0},"
                + "\"data\":{\"my_coin\":1200,\"finish_coin\":100,\"pass_coin\":30,\"receive_coin\":50,\"coin_speed\":5,\"forage\":" + forage
                + ",\"dairy\":{\"id\":1,\"update_milk\":500,\"product_speed\":1,\"power_consume_speed\":36,\"start_time\":\"$now-600\"," + dairy + "}}}";
        }

        /// <summary>The number in a text widget, e.g. 503 of Text TextMilk: "503L".</summary>
        static int Number(GameRun game, string path)
        {
            // Takes the first digit run after the first quote in the read text; "\D*" steps over
            // any non-digits, so Text TextMilk: "503L" gives 503. If no digit follows a quote, the
            // group is empty, int.Parse throws and the test fails.
            return int.Parse(Regex.Match(game.Read(path), "\"\\D*(\\d+)").Groups[1].Value);
        }

        /// <summary>
        /// Converts the first hh:mm:ss found in the widget text into seconds; "产奶时间:01:00:05" gives
        /// 1*3600 + 0*60 + 5 = 3605. Text without that pattern leaves the groups empty, and
        /// int.Parse throws.
        /// </summary>
        static int Seconds(GameRun game, string path)
        {
            var m = Regex.Match(game.Read(path), "(\\d\\d):(\\d\\d):(\\d\\d)");
            return int.Parse(m.Groups[1].Value) * 3600 + int.Parse(m.Groups[2].Value) * 60 + int.Parse(m.Groups[3].Value);
        }

        [Fact]
        public void MilkCountsDoubleDuringDoubleTimeAndStopsAtTheEndOfProduction()
        {
            using (var game = new GameRun())
            {
                // Power 5 shows the cow as inactive, and the short end_time and double_sec let the
                // whole production run finish inside the test.
                game.Server.Add("index/index", Home(300, "\"power\":5,\"double_sec\":5,\"end_time\":\"$now+9\""), null, 1);
                game.GuestLogin();
                Assert.Contains("\"奶牛状态：不活跃\"", game.Read("UiGameMain.TxtState"));
                // What the login left of the reply's 9 s of production and 5 s of double time.
                int count = Seconds(game, "UiGameMain.TxtCount");
                Assert.InRange(count, 0, 9);
                int left = Seconds(game, "UiGameMain.TxtDoubleSpeed");
                Assert.InRange(left, 0, 5);
                int milk = Number(game, "UiTops.TextMilk");
                // Each timeout is the countdown just read plus 2 s; the double-time wait comes
                // first because its countdown is the shorter one.
                game.Until(() => game.Read("UiGameMain.TxtDoubleSpeed").Contains("\"00:00:00\""), left + 2);
                game.Until(() => game.Read("UiGameMain.TxtCount").Contains("\"产奶时间:00:00:00\""), count + 2);
                // The pause lets the last production tick land before the total is read.
                UnityPlayer.Wait(1.5);
                int total = Number(game, "UiTops.TextMilk");
                // 1 L a second to the end and 1 L more while double time was left, never past it;
                // a second either way for the ticks under way when read.
                Assert.InRange(total - milk, count + left - 2, count + left + 1);
                // Two more seconds with the same total show that production stopped at 00:00:00.
                UnityPlayer.Wait(2);
                Assert.Equal(total, Number(game, "UiTops.TextMilk"));
            }
        }

        [Fact]
        public void CollectingCoinsToastsTheGainAndRestartsTheTickerWithFullBatches()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                // Right after login the collect label is empty, and the circle is expected to have
                // moved after one second.
                Assert.Contains("\"\"", game.Read("UiTops.TextCollect"));
                string circle = game.Read("UiTops.Circle");
                UnityPlayer.Wait(1);
                Assert.NotEqual(circle, game.Read("UiTops.Circle"));
                // The reply sets receive_coin 0, pass_coin 95 and coin_speed 10, the values the
                // restarted ticker runs from.
                game.Server.Add("index/receiver_coin", "{\"code\":1,\"msg\":\"ok\",\"data\":{\"my_coin\":1280,\"finish_coin\":100,"
                    + "\"pass_coin\":95,\"receive_coin\":0,\"coin_speed\":10,\"forage\":300,\"dairy\":{\"id\":1}}}", null, 1);
                game.Click("UiTops.BtnCoinGetAll");
                Assert.Single(game.Posts("index/receiver_coin"));
                // The toast reports the gain, while the coin label takes my_coin 1280 straight
                // from the reply.
                Assert.Contains("\"领取牛币80\"", game.Read("UiToast.TxtTips"));
                Assert.Contains("\"1280\"", game.Read("UiTops.TextCoin"));
                // The restarted ticker: 95 + 10 passes 100, so one full batch of 100 is ready.
                Assert.Contains("\"一键采集：100\"", game.Read("UiTops.TextCollect"));
                Assert.Contains("[enabled]", game.Read("UiTops.BtnCoinGetAll"));
            }
        }

        [Fact]
        public void FeedingToastsFullPowerUpdatesTheCowAndAsksForGrassWhenShort()
        {
            using (var game = new GameRun())
            {
                // With power 100 the client refuses the feed on its own, which is why no feed form
                // is posted.
                game.Server.Add("index/index", Home(300, "\"power\":100,\"double_sec\":0,\"end_time\":\"$now+3600\""), null, 1);
                game.GuestLogin();
                game.Click("UiBottom.BtnFeed");
                Assert.Contains("\"体力已满！\"", game.Read("UiToast.TxtTips"));
                Assert.Empty(game.Posts("index/feed"));

                // Back on the farm with the default cow (power 80, 300 g); feeding leaves 50 g.
                game.Click("UiBottom.BtnGrassland");
                // Coming from the grassland, this tap only brings the farm back; the Single check
                // after the next tap shows that it posted no feed.
                game.Click("UiBottom.BtnFeed");
                game.Until(() => game.Shown("UiGameMain"));
                // The feed reply has the same shape as the home reply: forage 50, power 90 and an
                // end time two hours out.
                game.Server.Add("index/feed", Home(50, "\"power\":90,\"double_sec\":0,\"end_time\":\"$now+7200\""), null, 1);
                game.Click("UiBottom.BtnFeed");
                Assert.Single(game.Posts("index/feed"));
                Assert.Contains("\"50g\"", game.Read("UiTops.TxtGrass"));
                // The fed cow's 2 h (end_time $now+7200), not the old 1 h.
                Assert.InRange(Seconds(game, "UiGameMain.TxtCount"), 3601, 7200);
                Assert.Contains("\"奶牛状态：活跃\"", game.Read("UiGameMain.TxtState"));

                // 50 g is less than one feed (10 power x 10 g): the grass task list opens instead.
                Assert.False(game.Shown("UiTask"));
                game.Click("UiBottom.BtnFeed");
                Assert.True(game.Shown("UiTask"));
                Assert.Single(game.Posts("index/feed"));
                Assert.Single(game.Posts("grassland/task_list"), p => p.Form["type"] == "1");
            }
        }

        [Fact]
        public void SuperFeedConfirmsTheCostThenShowsTheMilkGained()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                // The tap first asks for super_feed_tips and fills the confirm dialog with the
                // cost and the yield; nothing is bought until OK.
                game.Click("UiGameMain.BtnSuperFeed");
                Assert.Single(game.Posts("index/super_feed_tips"));
                string tips = game.Read("UiDlgTxt.TxtNum");
                Assert.Contains("100g", tips);
                Assert.Contains("200牛币", tips);
                Assert.Contains("300L牛奶", tips);
                Assert.Contains("\"超级喂养\"", game.Read("UiDlgTxt.TxtBtn"));
                Assert.Empty(game.Posts("index/super_feed"));

                // Time.time at the tap bounds how much double time can add before the milk is
                // read; for example, 2 s gone allows 800 to 808.
                float clicked = Time.time;
                game.Click("UiDlgTxt.BtnOK");
                Assert.Single(game.Posts("index/super_feed"));
                // Coin 1000 and grass 200g are taken from the super_feed reply.
                Assert.Contains("\"1000\"", game.Read("UiTops.TextCoin"));
                Assert.Contains("\"200g\"", game.Read("UiTops.TxtGrass"));
                // milk 800 of the reply, then 2 L a second of double time since the tap.
                Assert.InRange(Number(game, "UiTops.TextMilk"), 800, 804 + 2 * (int)(Time.time - clicked));
                // The gain (add_milk 300), not the new total (milk 800).
                Assert.Contains("\"获得300L牛奶\"", game.Read("UiDlgTxt.TxtNum"));
                // The same UiDlgTxt serves as both the confirm and the result dialog, and its
                // second OK closes it.
                game.Click("UiDlgTxt.BtnOK");
                Assert.False(game.Shown("UiDlgTxt"));
            }
        }

        [Fact]
        public void DoubleTimeDialogShowsTheCostAndTimeAndBuysMoreDoubleTime()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                // The dialog shows the price and the hour being bought before anything is posted.
                game.Click("UiGameMain.BtnDoubleSpeed");
                string text = game.Read("UiDlgAddTimeDoubleCoin.TxtContent");
                Assert.Contains("100牛币", text);
                Assert.Contains("01:00:00", text);
                Assert.Empty(game.Posts("index/add_double_production_time"));

                game.Click("UiDlgAddTimeDoubleCoin.BtnOK");
                Assert.Single(game.Posts("index/add_double_production_time"));
                Assert.False(game.Shown("UiDlgAddTimeDoubleCoin"));
                // The coin label takes the 1100 from the add_double_production_time reply.
                Assert.Contains("\"1100\"", game.Read("UiTops.TextCoin"));
                // double_sec 4200 of the reply counting down, not the old 600.
                game.Until(() => Seconds(game, "UiGameMain.TxtDoubleSpeed") is > 600 and <= 4200, 3);
            }
        }

        [Fact]
        public void CowStateTipsShowOverTheBackdropAndCloseWithIt()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                // The tips panel opens together with the dark backdrop, and closing it must hide
                // both.
                game.Click("UiGameMain.BtnCowTips");
                Assert.True(game.Shown("UiBlackBg"));
                Assert.True(game.Shown("UiTipsCowState"));
                Assert.Contains("≥30%", game.Read("UiTipsCowState.TxtTips"));
                game.Click("UiTipsCowState.BtnClose");
                Assert.False(game.Shown("UiTipsCowState"));
                Assert.False(game.Shown("UiBlackBg"));
            }
        }

        [Fact]
        public void GrassTaskRowsCallTheAppOrToastPending()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                game.Click("UiGameMain.BtnGetGrass");
                Assert.True(game.Shown("UiTask"));
                // The grass task list is requested with type 1.
                Assert.Single(game.Posts("grassland/task_list"), p => p.Form["type"] == "1");
                Assert.Contains("\"试玩游戏\"", game.Read("UiTask.ListTask[0].TxtName"));
                // The ItemTask object itself stays hidden; only the ListTask rows show.
                Assert.False(game.Shown("UiTask.ItemTask"));

                // Rows 0 to 3 each call one app function through AndroidSide with user id 10001
                // filled in. After each tap, the latest recorded call is compared with the
                // expected one.
                var opened = new[] { "openGameCenter(10001,0)", "openMoneyTask(10001,mt-10001)", "openMiniProgram(MINI_PROGRAM_ID,)", "openMoGu(10001)" };
                for (int i = 0; i < opened.Length; i++)
                {
                    game.Click($"UiTask.ListTask[{i}].BtnGo");
                    Assert.Equal(opened[i], AndroidSide.Calls.Last().ToString());
                    // The button stays enabled after the call, so the row can be tapped again.
                    Assert.Contains("[enabled]", game.Read($"UiTask.ListTask[{i}].BtnGo"));
                }
                // No toast is up beforehand, so the 待完成 toast can only come from row 4.
                Assert.False(game.Shown("UiToast"));
                game.Click("UiTask.ListTask[4].BtnGo");
                Assert.Contains("\"待完成\"", game.Read("UiToast.TxtTips"));
                game.Click("UiTask.BtnClose");
                Assert.False(game.Shown("UiTask"));
            }
        }

        [Fact]
        public void TimedGrasslandTaskCountsDownOnceASecondThenItsVideoAddsTheMilk()
        {
            using (var game = new GameRun())
            {
                // Production ended: the milk only changes by the reward.
                game.Server.Add("index/index", Home(300, "\"power\":0,\"double_sec\":0,\"end_time\":\"$now-10\""), null, 1);
                game.GuestLogin();
                // update_milk 500 of the reply, unchanged because production has ended.
                Assert.Contains("\"500L\"", game.Read("UiTops.TextMilk"));
                game.Click("UiBottom.BtnGrassland");
                // The grassland requests its task list with type 2, not the grass list's type 1.
                Assert.Single(game.Posts("grassland/task_list"), p => p.Form["type"] == "2");
                Assert.Contains("\"定时领奖\"", game.Read("UiGrassland.TaskDaily[1].TxtName"));
                Assert.Contains("\"喂养奶牛\"", game.Read("UiGrassland.TaskFeedCow[0].TxtName"));
                Assert.False(game.Shown("UiGrassland.ItemTaskDaily") || game.Shown("UiGrassland.ItemTaskGrass"));
                Assert.Contains("\"去领奖\"", game.Read("UiGrassland.TaskDaily[1].TxtBtn"));

                // The first tap starts the countdown in the button text instead of claiming the
                // reward.
                game.Click("UiGrassland.TaskDaily[1].BtnGo");
                int start = Seconds(game, "UiGrassland.TaskDaily[1].TxtBtn");
                float read = Time.time;
                // time_space 5, shown from 00:00:05 down to 00:00:01.
                Assert.InRange(start, 1, 5);
                // No notice is sent while the countdown runs; only the tap on 领取 sends it.
                Assert.Empty(game.Posts("grassland/notice_task"));
                // The timeout of 7 s is the 5 s time_space plus a 2 s margin.
                game.Until(() => game.Read("UiGrassland.TaskDaily[1].TxtBtn").Contains("\"领取\""), 7);
                // Once a second: the seconds shown pass before 领取, not the whole countdown at once.
                Assert.InRange(Time.time - read, start - 1, start + 1);

                game.Click("UiGrassland.TaskDaily[1].BtnGo");
                // The test waits for the notice post, then settles so the reply's updates are on
                // screen before they are read.
                game.Until(() => game.Posts("grassland/notice_task").Length == 1);
                UnityPlayer.Settle();
                Assert.Equal("202", game.Posts("grassland/notice_task")[0].Form["task_id"]);
                Assert.Contains("\"1/3\"", game.Read("UiGrassland.TaskDaily[1].TxtPrecent"));
                Assert.Contains("\"去领奖\"", game.Read("UiGrassland.TaskDaily[1].TxtBtn"));
                // 500 + 20 = 520: the reward alone, since the ended production adds nothing.
                Assert.Contains("\"520L\"", game.Read("UiTops.TextMilk"));
            }
        }
    }
}
