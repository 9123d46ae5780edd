// Stand-in for the game's server: answers the game's form posts on 127.0.0.1 from replies.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>
    /// One post the server received: the path without the leading slash, the form fields and the
    /// raw body.
    /// </summary>
    public class Post
    {
        public string Path;
        public Dictionary<string, string> Form;
        public string Body;

        public override string ToString() { return Path + " " + Body; }
    }

    /// <summary>
    /// Listens on http://127.0.0.1:PORT/ and answers each path with the first reply of replies.json
    /// whose "when" fields all equal the posted form fields. String values "$now", "$now+N",
    /// "$now-N" in a reply become the server clock (unix seconds) plus or minus N; a reply without
    /// a top-level "time" gets the clock. An unknown path or no match answers code 0.
    /// </summary>
    public class Server : IDisposable
    {
        private class Entry
        {
            public JsonObject When;
            public JsonNode Reply;
            public int Times = -1; // uses left; -1 = unlimited
        }

        private static readonly Regex NowRegex = new Regex(@"^\$now\s*(?:([+-])\s*(\d+))?$");
        private static readonly JsonSerializerOptions WriteOptions =
            new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private readonly HttpListener mListener;
        private readonly Dictionary<string, List<Entry>> mReplies = new Dictionary<string, List<Entry>>();
        private readonly List<Post> mReceived = new List<Post>();
        private readonly object mLock = new object();

        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }

        /// <summary>Seconds added to the real clock (tests may move the server's time).</summary>
        public long ClockOffset;

        public long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds() + ClockOffset; } }

        /// <summary>A copy of the posts received so far, oldest first.</summary>
        public IReadOnlyList<Post> Received
        {
            get { lock (mLock) return mReceived.ToArray(); }
        }

        /// <summary>The posts received on one path, oldest first.</summary>
        public List<Post> ReceivedOn(string path)
        {
            lock (mLock) return mReceived.FindAll(p => p.Path == path);
        }

        public void ClearReceived()
        {
            lock (mLock) mReceived.Clear();
        }

        private Server(HttpListener listener, int port, string repliesPath)
        {
            mListener = listener;
            Port = port;
            var options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
            var root = JsonNode.Parse(File.ReadAllText(repliesPath, Encoding.UTF8), null, options).AsObject();
            foreach (var kv in root)
            {
                // Keys whose value is not a list (e.g. "_about") are notes, not paths.
                if (!(kv.Value is JsonArray list)) continue;
                var entries = new List<Entry>();
                foreach (var item in list)
                {
                    var obj = item.AsObject();
                    entries.Add(new Entry
                    {
                        When = obj["when"] as JsonObject,
                        Reply = obj["reply"],
                        Times = obj["times"] != null ? obj["times"].GetValue<int>() : -1,
                    });
                }
                mReplies[kv.Key] = entries;
            }
        }

        /// <summary>
        /// Starts listening and returns once the listener is up. Port 0 picks a free port (see
        /// Port). repliesPath defaults to replies.json next to this assembly.
        /// </summary>
        public static Server Start(int port, string repliesPath = null)
        {
            if (repliesPath == null)
                repliesPath = Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location) ?? AppContext.BaseDirectory, "replies.json");
            for (int attempt = 0; ; attempt++)
            {
                int p = port != 0 ? port : FreePort();
                var listener = new HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:" + p + "/");
                listener.Prefixes.Add("http://localhost:" + p + "/");
                try
                {
                    listener.Start();
                }
                catch (HttpListenerException)
                {
                    listener.Close();
                    if (port != 0 || attempt >= 5) throw;
                    continue;
                }
                Server server;
                try { server = new Server(listener, p, repliesPath); }
                catch { listener.Close(); throw; }
                Task.Run(server.Loop);
                return server;
            }
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Stop()
        {
            try { mListener.Stop(); mListener.Close(); } catch (ObjectDisposedException) { }
        }

        public void Dispose() { Stop(); }

        /// <summary>
        /// Puts a reply in front of the ones of path (so it wins when it matches). whenJson is an
        /// optional JSON object of form fields; times limits how often it answers (-1 = always).
        /// </summary>
        public void Add(string path, string replyJson, string whenJson = null, int times = -1)
        {
            var entry = new Entry
            {
                Reply = JsonNode.Parse(replyJson),
                When = whenJson != null ? JsonNode.Parse(whenJson).AsObject() : null,
                Times = times,
            };
            lock (mLock)
            {
                if (!mReplies.TryGetValue(path, out var list)) mReplies[path] = list = new List<Entry>();
                list.Insert(0, entry);
            }
        }

        private async Task Loop()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext context;
                try { context = await mListener.GetContextAsync().ConfigureAwait(false); }
                catch (Exception) { return; } // stopped
                _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                var post = new Post
                {
                    Path = context.Request.Url.AbsolutePath.Trim('/'),
                    Form = ParseForm(context.Request.Url.Query.TrimStart('?')),
                    Body = body,
                };
                foreach (var kv in ParseForm(body)) post.Form[kv.Key] = kv.Value;
                var bytes = Encoding.UTF8.GetBytes(Answer(post));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("GameServer: " + e.Message);
                try { context.Response.Abort(); } catch (Exception) { }
            }
        }

        /// <summary>Records the post and returns the JSON reply text.</summary>
        public string Answer(Post post)
        {
            JsonNode reply = null;
            lock (mLock)
            {
                mReceived.Add(post);
                if (mReplies.TryGetValue(post.Path, out var list))
                {
                    foreach (var entry in list)
                    {
                        if (entry.Times == 0 || !Matches(entry.When, post.Form)) continue;
                        if (entry.Times > 0) entry.Times--;
                        reply = entry.Reply == null ? new JsonObject() : entry.Reply.DeepClone();
                        break;
                    }
                    if (reply == null) reply = new JsonObject { ["code"] = 0, ["msg"] = "no reply matches the form" };
                }
                else
                {
                    reply = new JsonObject { ["code"] = 0, ["msg"] = "unknown path: " + post.Path };
                }
            }
            long now = Now;
            Substitute(reply, now);
            if (reply is JsonObject obj && !obj.ContainsKey("time")) obj["time"] = now;
            return reply.ToJsonString(WriteOptions);
        }

        private static bool Matches(JsonObject when, Dictionary<string, string> form)
        {
            if (when == null) return true;
            foreach (var kv in when)
            {
                if (!form.TryGetValue(kv.Key, out var value)) return false;
                string expected = kv.Value == null ? "" :
                    kv.Value.GetValueKind() == JsonValueKind.String ? kv.Value.GetValue<string>() : kv.Value.ToJsonString();
                if (value != expected) return false;
            }
            return true;
        }

        /// <summary>Replaces "$now[+-N]" string values anywhere under node by numbers.</summary>
        private static void Substitute(JsonNode node, long now)
        {
            if (node is JsonObject obj)
            {
                var keys = new List<string>();
                foreach (var kv in obj) keys.Add(kv.Key);
                foreach (var key in keys)
                {
                    var value = NowValue(obj[key], now);
                    if (value != null) obj[key] = value; else Substitute(obj[key], now);
                }
            }
            else if (node is JsonArray array)
            {
                for (int i = 0; i < array.Count; i++)
                {
                    var value = NowValue(array[i], now);
                    if (value != null) array[i] = value; else Substitute(array[i], now);
                }
            }
        }

        /// <summary>The number for a "$now[+-N]" string node, else null.</summary>
        private static JsonNode NowValue(JsonNode node, long now)
        {
            if (!(node is JsonValue) || node.GetValueKind() != JsonValueKind.String) return null;
            var m = NowRegex.Match(node.GetValue<string>());
            if (!m.Success) return null;
            long n = m.Groups[2].Success ? long.Parse(m.Groups[2].Value) : 0;
            return JsonValue.Create(m.Groups[1].Value == "-" ? now - n : now + n);
        }

        /// <summary>
        /// Splits "k=v&amp;k=v" on '&amp;' and the first '='; values are decoded leniently (%xx and
        /// '+' only; anything else, e.g. raw spaces or Chinese, is kept as sent).
        /// </summary>
        public static Dictionary<string, string> ParseForm(string text)
        {
            var form = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(text)) return form;
            foreach (var part in text.Split('&'))
            {
                if (part.Length == 0) continue;
                int eq = part.IndexOf('=');
                string key = Decode(eq < 0 ? part : part.Substring(0, eq));
                form[key] = eq < 0 ? "" : Decode(part.Substring(eq + 1));
            }
            return form;
        }

        private static string Decode(string s)
        {
            if (s.IndexOf('%') < 0 && s.IndexOf('+') < 0) return s;
            var sb = new StringBuilder();
            var bytes = new List<byte>();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '%' && i + 2 < s.Length && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2]))
                {
                    bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16));
                    i += 2;
                    continue;
                }
                if (bytes.Count > 0) { sb.Append(Encoding.UTF8.GetString(bytes.ToArray())); bytes.Clear(); }
                sb.Append(s[i] == '+' ? ' ' : s[i]);
            }
            if (bytes.Count > 0) sb.Append(Encoding.UTF8.GetString(bytes.ToArray()));
            return sb.ToString();
        }
    }
}
