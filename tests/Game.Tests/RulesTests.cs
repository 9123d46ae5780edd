/*
 * Checks three rules on data and view-model objects directly, without tapping the screen: coin
 * collection past a finished batch, reuse of pooled list view models, and the lottery merge in
 * DataMng. The first and third tests read their results back through VmCenter.
 */
using System.Collections.Generic;
using QFramework.Example;
using Xunit;

namespace Game.Tests
{
    /// <summary>Rules of the first commit's own code that the farm and lottery jobs rest on.</summary>
    public class RulesTests
    {
        [Fact]
        public void AddCoinMovesOneFullBatchPastFinishCoin()
        {
            VmCenter.Clean();
            var coin = new DataCoinProduct { finish_coin = 100, pass_coin = 90, coin_speed = 10 };
            // 90 + 20 = 110 passes finish_coin 100, so the test expects 100 received, 10 left in
            // pass_coin and a progress of 10/100 = 10.00%.
            coin.AddCoin(20);
            Assert.Equal(100, coin.receive_coin);
            Assert.Equal(10, coin.pass_coin);
            Assert.Equal("采集中：10.00%", VmCenter.GetVm<VmProfit>().TxtProgress.Value);
        }

        [Fact]
        public void SetListItemReusesPooledViewModelsAndDisablesTheSurplus()
        {
            var list = new VmList();
            list.SetListItem<ItemBase, VmBase>(new List<ItemBase> { new ItemBase(), new ItemBase(), new ItemBase() });
            var first = list.Value[0];
            var shorter = new List<ItemBase> { new ItemBase() };
            // One item for three pooled view models: the count stays 3, the first view model is
            // reused with the new item, and the surplus two are disabled.
            list.SetListItem<ItemBase, VmBase>(shorter);
            Assert.Equal(3, list.Value.Count);
            Assert.Same(first, list.Value[0]);
            Assert.Same(shorter[0], first.mItem);
            Assert.True(first.IsEnable);
            Assert.False(list.Value[1].IsEnable);
            Assert.False(list.Value[2].IsEnable);
        }

        [Fact]
        public void LuckDrawMergeKeepsThePrizesAndDailyCountWhenTheReplyLeavesThemOut()
        {
            using (var game = new GameRun())
            {
                var data = DataMng.Instance;
                var prizes = new List<ItemLuckDraw> { new ItemLuckDraw { id = 1 }, new ItemLuckDraw { id = 2 } };
                data.MyDataLuckDraw = new DataLuckDraw { list = prizes, lottery_number = 3, everyday_lottery_number = 5 };
                // The second reply has no prizes and no daily count, yet both must be kept while
                // lottery_number 2 and videos_number 1 reach the two texts.
                data.MyDataLuckDraw = new DataLuckDraw { list = new List<ItemLuckDraw>(), lottery_number = 2, videos_number = 1 };
                Assert.Same(prizes, data.MyDataLuckDraw.list);
                Assert.Equal(5, data.MyDataLuckDraw.everyday_lottery_number);
                Assert.Equal("转盘券X2", VmCenter.GetVm<VmLuckDraw>().TxtDraw.Value);
                Assert.Contains("剩余1次", VmCenter.GetVm<VmDlgAddNumLuckDraw>().TxtTips.Value);
            }
        }
    }
}
