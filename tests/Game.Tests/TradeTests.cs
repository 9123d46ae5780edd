/*
 * Drives the trading screens from a guest session and checks both the screen and the posts to the
 * stub server. It covers selling milk and buying bottles from the bucket list, spinning the wheel
 * and adding tickets, the luck box, the tribute page with its tabs, paging, collect and upgrade,
 * and the rank. Milk turns the top bar's milk text into a number so that amounts can be compared.
 * Panels lists the top-level panels so a test can check which ones remain open and in what order.
 * Where a reply must differ, the test adds it to game.Server just before the step that triggers
 * it.
 */
using System.Linq;
using QFramework;
using QFramework.Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Selling milk, buying bottles, the lottery wheel and its tickets, the luck box, the tribute
    /// page and the rank, each from the farm as a user taps them.
    /// </summary>
    public class TradeTests
    {
        /// <summary>
        /// Takes the text after the first double quote and trims trailing quotes and L, so a
        /// reading ending in "1234L" yields 1234.
        /// </summary>
        static long Milk(GameRun game)
        {
            var t = game.Read("UiTops.TextMilk");
            return long.Parse(t.Substring(t.IndexOf('"') + 1).TrimEnd('"', 'L'));
        }

        /// <summary>The shown panels, lowest first.</summary>
        static string Panels(GameRun game)
        {
            // Lines of the screen dump that start with a non-space are panels; they are joined
            // with commas in screen order.
            return string.Join(",", game.Screen().Split('\n').Where(l => l.Length > 0 && l[0] != ' '));
        }

        [Fact]
        public void SellMilkLowersMilkAndItsOkOpensTheWallet()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                game.Click("UiTops.BtnSale");
                // The buckets load after opening, so the test waits for bucket 1's stock of 5;
                // bucket 0 is unlimited.
                game.Until(() => game.Read("UiSell.ListBucket[1].TxtNum").Contains("剩余：5"));
                Assert.Contains("不限量", game.Read("UiSell.ListBucket[0].TxtNum"));

                game.Click("UiSell.ListBucket[1].BtnSale");
                Assert.True(game.Shown("UiSaleOne"));
                Assert.Contains("\"0\"", game.Read("UiSaleOne.TxtNum"));
                // Three adds and one sub leave a count of 2. The sell post must carry this as num,
                // with bucket_id 2 for row 1, and the info text states 100L for 1.2 yuan.
                game.Click("UiSaleOne.BtnAdd");
                game.Click("UiSaleOne.BtnAdd");
                game.Click("UiSaleOne.BtnAdd");
                game.Click("UiSaleOne.BtnSub");
                Assert.Contains("*您即将售卖牛奶100L牛奶，获得1.2元", game.Read("UiSaleOne.TxtInfo"));

                long milk = Milk(game);
                game.Click("UiSaleOne.BtnBuy");
                game.Until(() => game.Shown("UiDlgSellOK"));
                Assert.Contains("售卖成功获得1.2元", game.Read("UiDlgSellOK.TxtNum"));
                var sell = game.Posts("bucket/sell").Single().Form;
                Assert.Equal("2", sell["bucket_id"]);
                Assert.Equal("2", sell["num"]);
                // Milk must drop by more than 40 after the sale; if it does not, the assertion
                // message prints the milk text.
                Assert.True(Milk(game) < milk - 40, game.Read("UiTops.TextMilk"));

                // OK closes the success dialog, opens the wallet and fetches the money; closing
                // UiSaleOne then leaves the black background and UiSell as the two top panels.
                game.Click("UiDlgSellOK.BtnOK");
                game.Until(() => game.Shown("UiWallet"));
                Assert.False(game.Shown("UiDlgSellOK"));
                Assert.NotEmpty(game.Posts("money/get_my_money"));
                game.Click("UiSaleOne.BtnClose");
                Assert.EndsWith("UiBlackBg (PopUI),UiSell (PopUI)", Panels(game));
            }
        }

        [Fact]
        public void BuyBottlesRefusesBeyondTheCoinsThenPlusWorksAgainAndBuys()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                game.Click("UiTops.BtnSale");
                game.Until(() => game.Read("UiSell.ListBucket[2].TxtNum").Contains("剩余：2"));
                game.Click("UiSell.ListBucket[2].BtnBuy");
                // Bottles cost 500 coins each: one costs 500, and two cost 1000.
                Assert.Contains("您即将消耗500牛币来购买1个奶瓶", game.Read("UiBuyOne.TxtInfo"));
                game.Click("UiBuyOne.BtnAdd");
                Assert.Contains("您即将消耗1000牛币来购买2个奶瓶", game.Read("UiBuyOne.TxtInfo"));

                // 1200 coins do not cover a third bottle.
                game.Click("UiBuyOne.BtnAdd");
                // The refused third add keeps the count at 2 and leaves BtnAdd enabled. After a
                // sub and an add the count is back at 2, and a final sub leaves 1.
                Assert.Contains("牛币不足", game.Toast());
                Assert.Contains("购买2个奶瓶", game.Read("UiBuyOne.TxtInfo"));
                Assert.Contains("[enabled]", game.Read("UiBuyOne.BtnAdd"));
                game.Click("UiBuyOne.BtnSub");
                game.Click("UiBuyOne.BtnAdd");
                Assert.Contains("购买2个奶瓶", game.Read("UiBuyOne.TxtInfo"));
                game.Click("UiBuyOne.BtnSub");

                game.Click("UiBuyOne.BtnBuy");
                // Buying one bottle leaves 1200 − 500 = 700 coins, posts bucket_id 3 and num 1 for
                // row 2, and raises its stock from 2 to 3.
                game.Until(() => game.Read("UiTops.TextCoin").Contains("\"700\""));
                var buy = game.Posts("bucket/buy").Single().Form;
                Assert.Equal("3", buy["bucket_id"]);
                Assert.Equal("1", buy["num"]);
                Assert.Contains("剩余：3", game.Read("UiSell.ListBucket[2].TxtNum"));
                Assert.Contains("购买成功", game.Toast());
            }
        }

        [Fact]
        public void LotterySpinsToThePrizeClaimsItAndRefusesWithoutTickets()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                game.Click("UiGameMain.BtnRoll");
                // The wheel opens with 3 tickets and hides the bottom bar until the wheel is
                // closed; slot 7 shows prize icon 8.
                game.Until(() => game.Read("UiLuckDraw.TxtNum").Contains("转盘券X3"));
                Assert.False(game.Shown("UiBottom"));
                Assert.Contains("icon_prize_8", game.Read("UiLuckDraw.ListDraw[7].Icon"));

                game.Click("UiLuckDraw.BtnRoll");
                // A spin takes a ticket at once, going from 3 to 2 before the result dialog
                // appears, and Until is given a longer wait of 30 for that dialog.
                Assert.Contains("转盘券X2", game.Read("UiLuckDraw.TxtNum"));
                game.Until(() => game.Shown("UiDlgResultLuckDraw"), 30);
                // Prize id 4 is the fourth of eight slots: 135 degrees, after two more turns.
                Assert.Equal(135f - 720f, UnityPlayer.Find("UiLuckDraw.Roll").transform.eulerAngles.z);
                Assert.Contains("icon_prize_4", game.Read("UiDlgResultLuckDraw.Icon"));
                Assert.Contains("X200", game.Read("UiDlgResultLuckDraw.TxtNum"));

                game.Click("UiDlgResultLuckDraw.BtnOK");
                // Claiming without an ad adds the 200-coin prize: 1200 + 200 = 1400. The dialog
                // closes and the wheel stays open above the black background.
                game.Until(() => game.Read("UiTops.TextCoin").Contains("\"1400\""));
                Assert.Equal("0", game.Posts("lottery/receive").Single().Form["watch_ads"]);
                Assert.False(game.Shown("UiDlgResultLuckDraw"));
                Assert.EndsWith("UiBlackBg (PopUI),UiLuckDraw (PopUI)", Panels(game));

                game.Click("UiLuckDraw.BtnClose");
                Assert.True(game.Shown("UiBottom"));
                // The stub now answers with 0 tickets and an empty list; a spin must toast and
                // post no get_result, leaving the count at one.
                game.Server.Add("lottery/index", "{\"code\":1,\"msg\":\"ok\",\"data\":{\"list\":[],\"lottery_number\":0,\"videos_number\":2,\"cooling_sec\":0,\"everyday_lottery_number\":3,\"watch_videos_lottery_number\":2}}");
                game.Click("UiGameMain.BtnRoll");
                game.Until(() => game.Read("UiLuckDraw.TxtNum").Contains("转盘券X0"));
                game.Click("UiLuckDraw.BtnRoll");
                Assert.Contains("转盘券数量不足", game.Toast());
                Assert.Single(game.Posts("lottery/get_result"));
            }
        }

        [Fact]
        public void MoreTicketsPostsAddNumAndRefusesWithNoVideosLeft()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                game.Click("UiGameMain.BtnRoll");
                game.Until(() => game.Read("UiLuckDraw.TxtNum").Contains("转盘券X3"));
                game.Click("UiLuckDraw.BtnAdd");
                // With 2 videos left, BtnAdd opens a dialog offering 2 tickets.
                Assert.Contains("是否观看视频兑换2张转盘券?", game.Read("UiDlgAddNumLuckDraw.TxtContent"));
                Assert.Contains("剩余2次", game.Read("UiDlgAddNumLuckDraw.TxtTips"));

                // The stub reply gives 5 tickets and 0 videos. Confirming posts ads_id 1 and
                // source 1, closes the dialog and shows X5; a second tap then only toasts, since
                // no videos remain.
                game.Server.Add("lottery/add_num", "{\"code\":1,\"msg\":\"ok\",\"data\":{\"list\":[],\"lottery_number\":5,\"videos_number\":0,\"cooling_sec\":0,\"everyday_lottery_number\":3,\"watch_videos_lottery_number\":2}}");
                game.Click("UiDlgAddNumLuckDraw.BtnOK");
                game.Until(() => game.Read("UiLuckDraw.TxtNum").Contains("转盘券X5"));
                Assert.False(game.Shown("UiDlgAddNumLuckDraw"));
                var add = game.Posts("lottery/add_num").Single().Form;
                Assert.Equal("1", add["ads_id"]);
                Assert.Equal("1", add["source"]);

                game.Click("UiLuckDraw.BtnAdd");
                Assert.Contains("今日次数已用完", game.Toast());
                Assert.False(game.Shown("UiDlgAddNumLuckDraw"));
            }
        }

        [Fact]
        public void LuckBoxShowsTheGiftAndOkReceivesIt()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                game.Click("UiGameMain.BtnLuckBox");
                game.Until(() => game.Shown("UiDlgLuckBox"));
                // Opening the box posts get_result with watch_ads 1, and the dialog shows a gift
                // of 50 grass; OK closes it, toasts and posts a single receive.
                Assert.Equal("1", game.Posts("gift/get_result").Single().Form["watch_ads"]);
                Assert.Contains("X50", game.Read("UiDlgLuckBox.TxtNum"));
                Assert.Contains("icon_gift_grass", game.Read("UiDlgLuckBox.Icon"));

                game.Click("UiDlgLuckBox.BtnOK");
                Assert.False(game.Shown("UiDlgLuckBox"));
                Assert.Contains("领取成功", game.Toast());
                Assert.Single(game.Posts("gift/receive"));
            }
        }

        [Fact]
        public void TributeTabsPagingProgressCollectAndUpgrade()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                game.Click("UiGameMain.BtnCollect");
                game.Until(() => game.Read("UiTribute.ListFriend[0].Name").Contains("一级好友01"));
                // The first page has 9 friends, each shown as paying tribute, while the
                // ItemFriendTribute node stays hidden. The volume text counts up toward 500L, so
                // it must change within 5 units of waiting.
                Assert.True(game.Screen().Contains("ListFriend (list: 9)"), game.Screen());
                Assert.Contains("正在进贡", game.Read("UiTribute.ListFriend[0].TributeState"));
                Assert.False(game.Shown("UiTribute.ItemFriendTribute"));
                game.Until(() => game.Read("UiTribute.TxtVol").Contains("/500L"));
                string vol = game.Read("UiTribute.TxtVol");
                game.Until(() => game.Read("UiTribute.TxtVol") != vol, 5);

                // Tabs: the second level, then back to the first.
                game.Toggle("UiTribute.TogTwo");
                game.Until(() => game.Read("UiTribute.ListFriend[0].Name").Contains("二级好友"));
                Assert.Contains("[ ]", game.Read("UiTribute.TogOne"));
                // The second tab loads with invite_level 2 and unchecks the first.
                Assert.Equal("2", game.Posts("tribute/friends").Last().Form["invite_level"]);
                game.Toggle("UiTribute.TogOne");
                game.Until(() => game.Read("UiTribute.ListFriend[0].Name").Contains("一级好友01"));

                // Reopened, scrolling to the end asks for page 2 of the tribute friends only.
                game.Click("UiNavigation.BtnBack");
                game.Click("UiGameMain.BtnCollect");
                game.Until(() => game.Read("UiTribute.ListFriend[0].Name").Contains("一级好友01"));
                // VmInviteCount's page is read before scrolling and compared after, so the tribute
                // paging must not advance it.
                int invitePage = VmCenter.GetVm<VmInviteCount>().page;
                game.Scroll("UiTribute.ScrollView");
                game.Until(() => game.Screen().Contains("一级好友12"));
                var next = game.Posts("tribute/friends").Last().Form;
                Assert.Equal("1", next["invite_level"]);
                Assert.Equal("2", next["page"]);
                Assert.Equal(invitePage, VmCenter.GetVm<VmInviteCount>().page);
                // The second tab, not loaded since the reopening, starts at its page 1.
                game.Toggle("UiTribute.TogTwo");
                game.Until(() => game.Read("UiTribute.ListFriend[0].Name").Contains("二级好友"));

                // Collect: a failure toasts the reply's msg, then a success.
                game.Server.Add("tribute/receive_tribute", "{\"code\":0,\"msg\":\"暂无贡品可收取\"}", null, 1);
                // The failing reply is served to the first tap only, since the second tap succeeds
                // with 20L collected. The volume then restarts at 0 or 1, because it keeps
                // counting up in the meantime.
                game.Click("UiTribute.BtnCollect");
                Assert.Contains("暂无贡品可收取", game.Toast());
                game.Click("UiTribute.BtnCollect");
                game.Until(() => game.Read("UiToast.TxtTips").Contains("收取贡品20L牛奶"));
                game.Until(() => game.Read("UiTribute.TxtVol").Contains("\"0/") || game.Read("UiTribute.TxtVol").Contains("\"1/"));

                // Upgrade: a failure toasts the reply's msg, then coin and the button follow the reply.
                game.Click("UiTribute.BtnUpgrade");
                // The upgrade costs 300 coins. After the failing try, the second try leaves 1200 −
                // 300 = 900 coins, hides the upgrade button and makes the second upgrade post.
                Assert.Contains("升级将消耗300牛币", game.Read("UiPopTributeUpgrade.TxtInfoCur"));
                game.Server.Add("tribute/upgrade", "{\"code\":0,\"msg\":\"牛币不足，无法升级\"}", null, 1);
                game.Click("UiPopTributeUpgrade.BtnUpgrade");
                game.Until(() => game.Read("UiToast.TxtTips").Contains("牛币不足，无法升级"));
                game.Click("UiPopTributeUpgrade.BtnUpgrade");
                game.Until(() => game.Read("UiTops.TextCoin").Contains("\"900\""));
                Assert.False(game.Shown("UiTribute.BtnUpgrade"));
                Assert.Equal(2, game.Posts("tribute/upgrade").Length);
            }
        }

        [Fact]
        public void RankTabsShowNumberedRows()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                game.Click("UiGameMain.BtnGuide");
                // The rank opens on the first tab, waits for its first row of 98000L and posts num
                // 50; rows are numbered from 1.
                game.Until(() => game.Read("UiRank.mList[0].TxtVol").Contains("98000L"));
                Assert.Contains("[x]", game.Read("UiRank.TogOne"));
                Assert.Contains("\"1\"", game.Read("UiRank.mList[0].TxtIndex"));
                Assert.Contains("\"3\"", game.Read("UiRank.mList[2].TxtIndex"));
                Assert.Equal("50", game.Posts("index/rank").Single().Form["num"]);

                // The second tab shows money rows down to the tenth, and going back to the first
                // tab shows the milk rows again.
                game.Toggle("UiRank.TogTwo");
                Assert.Contains("[ ]", game.Read("UiRank.TogOne"));
                Assert.Contains("120.00元", game.Read("UiRank.mList[0].TxtVol"));
                Assert.Contains("\"10\"", game.Read("UiRank.mList[9].TxtIndex"));
                game.Toggle("UiRank.TogOne");
                Assert.Contains("98000L", game.Read("UiRank.mList[0].TxtVol"));
            }
        }
    }
}
