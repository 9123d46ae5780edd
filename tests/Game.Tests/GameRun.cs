using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// The game as a user starts it: the game server stand-in on a free loopback port, then the
    /// scene object (GameMng) in the Unity player stand-in, pumped on the test's thread.
    /// </summary>
    public sealed class GameRun : IDisposable
    {
        public readonly GameServer.Server Server;
        public readonly string DataPath;

        public GameRun(string sceneObject = "GameMng")
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = GameServer.Server.Start(port);
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server.Url);
            DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataPath);
            Start(sceneObject);
        }

        /// <summary>Starts the game anew on the same server and saved data, as a new process would.</summary>
        public void Start(string sceneObject = "GameMng")
        {
            VmCenter.Clean();
            WebUtil.user_token = "";
            UnityPlayer.PersistentDataPath = DataPath;
            UnityPlayer.Start(sceneObject);
            if (sceneObject == "GameMng") Until(() => Shown("UiLogin") || Shown("UiGameMain"));
            UnityPlayer.Settle();
        }

        /// <summary>Guest login from the login screen, agreeing to the terms, into the farm.</summary>
        public void GuestLogin()
        {
            Click("UiLogin.BtnLoginTourist");
            Click("UiUserAgree.BtnAgree");
            Until(() => Shown("UiGameMain") && Shown("UiTops"));
            UnityPlayer.Settle();
        }

        public void Click(string path) { Done(UnityPlayer.Click(path)); }
        public void Type(string path, string text) { Done(UnityPlayer.Type(path, text)); }
        public void Toggle(string path) { Done(UnityPlayer.Toggle(path)); }
        public void Scroll(string path) { Done(UnityPlayer.Scroll(path)); }

        /// <summary>A command the player refused fails the test with its message; else the game settles.</summary>
        void Done(string refusal)
        {
            Assert.True(refusal == "", refusal + "\n" + string.Join("\n", UnityPlayer.Errors));
            UnityPlayer.Settle();
        }
        public string Read(string path) { return UnityPlayer.Read(path); }

        /// <summary>The toast's text once the toast is up.</summary>
        public string Toast()
        {
            Until(() => Shown("UiToast"));
            return Read("UiToast.TxtTips");
        }
        public string Screen() { return UnityPlayer.Screen(); }

        public bool Shown(string panel)
        {
            var go = UnityPlayer.Find(panel);
            return go != null && go.activeInHierarchy;
        }

        public void Until(Func<bool> cond, double seconds = 10)
        {
            Assert.True(UnityPlayer.RunUntil(cond, seconds), "timed out; screen:\n" + UnityPlayer.Screen());
        }

        /// <summary>The forms posted to a path, in order.</summary>
        public GameServer.Post[] Posts(string path) { return Server.ReceivedOn(path).ToArray(); }

        public void Dispose()
        {
            Server.Stop();
            try { Directory.Delete(DataPath, true); } catch (IOException) { }
        }
    }
}
