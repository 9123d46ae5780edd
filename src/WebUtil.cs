using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using QFramework;
using UnityEngine;

/// <summary>
/// HTTP client of the game server. Every request is a form post to the base URL plus a relative
/// path; the JSON reply is parsed into an InfoBase subclass. A request never yields null: a failed
/// post or an unreadable reply comes back as a reply with code 0 and a message.
/// </summary>
public class WebUtil : Singleton<WebUtil>
{
    /// <summary>
    /// Session token, set after a login and cleared on logout; sent with every request while set.
    /// </summary>
    public static string user_token = "";

    /// <summary>
    /// One client for the whole game, so connections are reused.
    /// </summary>
    private static readonly HttpClient mClient = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

    private readonly string mBaseUrl;

    /// <summary>
    /// The base URL comes from the GAME_SERVER_URL environment variable, defaulting to a server on
    /// this machine.
    /// </summary>
    private WebUtil()
    {
        var url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
        if (string.IsNullOrEmpty(url)) url = "http://127.0.0.1:5080/";
        mBaseUrl = url.EndsWith("/") ? url : url + "/";
    }

    /// <summary>
    /// Posts form (a ready "k=v&amp;k=v" string, sent as written) to path and parses the reply into
    /// T. The await here keeps the caller's context, so the code after it runs on the main thread.
    /// </summary>
    public async Task<T> RequestPost<T>(string path, string form) where T : InfoBase, new()
    {
        // The reply never comes back within the calling frame (a loopback reply may be ready at
        // once), so the caller's code after its await always runs later, as under Unity.
        await Task.Yield();
        HttpStatusCode status;
        string text;
        try
        {
            var reply = await Send(path, form);
            status = reply.Item1;
            text = reply.Item2;
        }
        catch (Exception e)
        {
            Debug.Log(string.Format("WebUtil {0} failed: {1}", path, e.Message));
            return new T { code = 0, msg = "网络连接失败，请稍后重试" };
        }
        try
        {
            var info = JsonConvert.DeserializeObject<T>(text);
            if (info != null) return info;
        }
        catch (Exception e)
        {
            Debug.Log(string.Format("WebUtil {0} bad reply ({1}): {2}", path, (int)status, e.Message));
        }
        return new T { code = 0, msg = (int)status >= 400 ? "服务器错误 " + (int)status : "服务器数据异常" };
    }

    /// <summary>
    /// Posts without waiting for the reply; failures are only logged.
    /// </summary>
    public void Post(string path, string form)
    {
        Send(path, form).ContinueWith(t => Debug.Log(string.Format("WebUtil {0} failed: {1}", path, t.Exception.GetBaseException().Message)),
            TaskContinuationOptions.OnlyOnFaulted);
    }

    /// <summary>
    /// Sends the post and returns the HTTP status with the reply body.
    /// </summary>
    private async Task<Tuple<HttpStatusCode, string>> Send(string path, string form)
    {
        var body = form ?? "";
        if (!string.IsNullOrEmpty(user_token))
        {
            body = body.Length > 0 ? body + "&token=" + user_token : "token=" + user_token;
        }
        var content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded");
        using (var reply = await mClient.PostAsync(mBaseUrl + path.TrimStart('/'), content).ConfigureAwait(false))
        {
            var text = await reply.Content.ReadAsStringAsync().ConfigureAwait(false);
            return Tuple.Create(reply.StatusCode, text);
        }
    }
}
