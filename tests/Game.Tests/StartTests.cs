/*
 * Follows the start of a session from a fresh GameRun: the login screen, the agreement before a
 * guest login, and the farm's top bar after login. It also covers a restart through Start that
 * reuses the saved token until logout clears it.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>The start: login screen, guest login into the farm, saved token, logout.</summary>
    public class StartTests
    {
        [Fact]
        public void GuestLoginReachesTheFarmAndMilkCountsUp()
        {
            using (var game = new GameRun())
            {
                Assert.Contains("[ ]", game.Read("UiLogin.Toggle"));
                game.Click("UiLogin.BtnLoginTourist");
                // The guest button only opens the agreement; no login post goes out until BtnAgree
                // is tapped.
                Assert.True(game.Shown("UiUserAgree"));
                Assert.Empty(game.Posts("user/user_apple_login"));
                game.Click("UiUserAgree.BtnAgree");
                game.Until(() => game.Shown("UiGameMain"));
                game.Until(() => game.Read("UiTops.TextCoin").Contains("\"1200\""));
                Assert.Single(game.Posts("user/user_apple_login"));
                Assert.Contains("\"300g\"", game.Read("UiTops.TxtGrass"));
                string milk = game.Read("UiTops.TextMilk");
                // After 2.5 seconds of waiting the milk text must differ, so milk grows over time
                // on its own.
                UnityEngine.UnityPlayer.Wait(2.5);
                Assert.NotEqual(milk, game.Read("UiTops.TextMilk"));
            }
        }

        [Fact]
        public void SavedTokenStartsInTheFarmAndLogoutReturnsToLogin()
        {
            using (var game = new GameRun())
            {
                game.GuestLogin();
                game.Start();
                game.Until(() => game.Shown("UiGameMain"));
                Assert.False(game.Shown("UiLogin"));
                Assert.Single(game.Posts("user/user_apple_login"));
                // The second index/index post, made by the restart, must carry the token from the
                // guest login.
                Assert.Equal("tok-10001", game.Posts("index/index")[1].Form["token"]);

                game.Click("UiBottom.BtnMine");
                game.Click("UiMine.BtnSetting");
                game.Click("UiSetting.BtnLogout");
                game.Until(() => game.Shown("UiLogin"));
                Assert.False(game.Shown("UiGameMain"));
                // After logout the login toggle is checked, and a restart now stops at the login
                // screen.
                Assert.Contains("[x]", game.Read("UiLogin.Toggle"));
                game.Start();
                Assert.True(game.Shown("UiLogin"));
            }
        }
    }
}
