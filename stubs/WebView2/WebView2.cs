/*
 * Stand-in for Microsoft.Web.WebView2 (the WinForms control and its Core types) and for
 * WebView2.DevTools.Dom. The served WebView2 package needs the Edge WebView2 runtime, which is
 * Windows-only, so this hands the work to Debian's chromium, started headless and driven over its
 * DevTools protocol. It reads WEBVIEW2_BROWSER_EXECUTABLE_FOLDER, WEBVIEW2_USER_DATA_FOLDER and
 * WEBVIEW2_ADDITIONAL_BROWSER_ARGUMENTS as WebView2 does. Only the members that the plug-in calls.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.Web.WebView2.Core
{
    /// <summary>One DevTools websocket: commands answered by id, events handed to Event.</summary>
    internal class DevToolsConnection : IDisposable
    {
        readonly ClientWebSocket socket = new ClientWebSocket();
        readonly SemaphoreSlim sending = new SemaphoreSlim(1);
        readonly ConcurrentDictionary<int, TaskCompletionSource<JObject>> pending = new ConcurrentDictionary<int, TaskCompletionSource<JObject>>();
        int lastId;

        public event Action<string, JObject> Event;

        public static async Task<DevToolsConnection> ConnectAsync(string url)
        {
            var connection = new DevToolsConnection();
            await connection.socket.ConnectAsync(new Uri(url), CancellationToken.None).ConfigureAwait(false);
            _ = Task.Run(connection.ReceiveLoop);
            return connection;
        }

        public async Task<JObject> SendAsync(string method, JObject parameters = null)
        {
            if (socket.State != WebSocketState.Open) throw new ObjectDisposedException("The browser is closed.");
            var id = Interlocked.Increment(ref lastId);
            var answer = new TaskCompletionSource<JObject>(TaskCreationOptions.RunContinuationsAsynchronously);
            pending[id] = answer;
            var message = new JObject { ["id"] = id, ["method"] = method, ["params"] = parameters ?? new JObject() };
            var bytes = Encoding.UTF8.GetBytes(message.ToString(Formatting.None));
            await sending.WaitAsync().ConfigureAwait(false);
            try
            {
                await socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None).ConfigureAwait(false);
            }
            finally
            {
                sending.Release();
            }
            return await answer.Task.ConfigureAwait(false);
        }

        async Task ReceiveLoop()
        {
            var buffer = new byte[65536];
            var message = new MemoryStream();
            try
            {
                while (socket.State == WebSocketState.Open)
                {
                    var part = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).ConfigureAwait(false);
                    if (part.MessageType == WebSocketMessageType.Close) break;
                    message.Write(buffer, 0, part.Count);
                    if (!part.EndOfMessage) continue;
                    var json = JObject.Parse(Encoding.UTF8.GetString(message.ToArray()));
                    message.SetLength(0);
                    if (json["id"] != null && pending.TryRemove((int)json["id"], out var answer))
                    {
                        if (json["error"] != null) answer.SetException(new InvalidOperationException((string)json["error"]["message"]));
                        else answer.SetResult((JObject)json["result"]);
                    }
                    else if (json["method"] != null)
                    {
                        Event?.Invoke((string)json["method"], (JObject)json["params"]);
                    }
                }
            }
            catch (Exception)
            {
                // The browser went away; the waiting commands fail below.
            }
            foreach (var answer in pending.Values) answer.TrySetException(new ObjectDisposedException("The browser is closed."));
        }

        public void Dispose()
        {
            socket.Dispose();
        }
    }

    public class CoreWebView2
    {
        internal DevToolsConnection Cdp;
        Process process;
        string profileFolder, browserUrl;
        bool ownsProfile;

        internal CoreWebView2() { }

        internal event Action LoadCompleted;

        public string Source { get; private set; } = "about:blank";

        public CoreWebView2Profile Profile => new CoreWebView2Profile(this);

        public CoreWebView2CookieManager CookieManager => new CoreWebView2CookieManager(this);

        /// <summary>Starts chromium with a new or the configured profile and connects to its page.</summary>
        internal static async Task<CoreWebView2> StartAsync()
        {
            var core = new CoreWebView2();
            var folder = Environment.GetEnvironmentVariable("WEBVIEW2_BROWSER_EXECUTABLE_FOLDER");
            var executable = string.IsNullOrEmpty(folder) ? "/usr/bin/chromium" : Path.Combine(folder, "chromium");
            core.profileFolder = Environment.GetEnvironmentVariable("WEBVIEW2_USER_DATA_FOLDER");
            core.ownsProfile = string.IsNullOrEmpty(core.profileFolder);
            if (core.ownsProfile) core.profileFolder = Path.Combine(Path.GetTempPath(), "webview2-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(core.profileFolder);
            var portFile = Path.Combine(core.profileFolder, "DevToolsActivePort");
            File.Delete(portFile);

            var arguments = "--headless --no-sandbox --disable-gpu --disable-quic --no-first-run --disable-background-networking "
                + "--disable-component-update --disable-sync --remote-debugging-port=0 "
                + $"\"--user-data-dir={core.profileFolder}\" {Environment.GetEnvironmentVariable("WEBVIEW2_ADDITIONAL_BROWSER_ARGUMENTS")} about:blank";
            var start = new ProcessStartInfo(executable, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            core.process = Process.Start(start);
            core.process.BeginOutputReadLine();
            core.process.BeginErrorReadLine();

            var port = "";
            for (var waited = 0; port == ""; waited += 100)
            {
                if (core.process.HasExited || waited > 30000) throw new InvalidOperationException("The browser did not start: " + executable);
                await Task.Delay(100).ConfigureAwait(false);
                if (File.Exists(portFile)) port = File.ReadAllLines(portFile).FirstOrDefault() ?? "";
            }

            using (var web = new WebClient())
            {
                var version = JObject.Parse(web.DownloadString($"http://127.0.0.1:{port}/json/version"));
                core.browserUrl = (string)version["webSocketDebuggerUrl"];
                var page = JArray.Parse(web.DownloadString($"http://127.0.0.1:{port}/json/list")).First(t => (string)t["type"] == "page");
                core.Cdp = await DevToolsConnection.ConnectAsync((string)page["webSocketDebuggerUrl"]).ConfigureAwait(false);
            }
            core.Cdp.Event += core.OnEvent;
            await core.Cdp.SendAsync("Page.enable").ConfigureAwait(false);
            return core;
        }

        void OnEvent(string method, JObject data)
        {
            if (method == "Page.frameNavigated" && data["frame"]["parentId"] == null) Source = (string)data["frame"]["url"];
            else if (method == "Page.navigatedWithinDocument") Source = (string)data["url"];
            else if (method == "Page.loadEventFired") LoadCompleted?.Invoke();
        }

        public void Navigate(string uri)
        {
            _ = Cdp.SendAsync("Page.navigate", new JObject { ["url"] = uri });
        }

        public bool CanGoForward
        {
            get
            {
                var history = Cdp.SendAsync("Page.getNavigationHistory").Result;
                return (int)history["currentIndex"] < ((JArray)history["entries"]).Count - 1;
            }
        }

        public void GoForward()
        {
            var history = Cdp.SendAsync("Page.getNavigationHistory").Result;
            var next = history["entries"].ElementAtOrDefault((int)history["currentIndex"] + 1);
            if (next != null) _ = Cdp.SendAsync("Page.navigateToHistoryEntry", new JObject { ["entryId"] = next["id"] });
        }

        public void Stop()
        {
            _ = Cdp.SendAsync("Page.stopLoading");
        }

        /// <summary>The script's result as JSON text; "null" when it is undefined, throws or its page went away.</summary>
        public async Task<string> ExecuteScriptAsync(string javaScript)
        {
            JObject answer;
            try
            {
                answer = await Cdp.SendAsync("Runtime.evaluate", new JObject { ["expression"] = javaScript, ["returnByValue"] = true }).ConfigureAwait(false);
            }
            catch (InvalidOperationException)
            {
                return "null";
            }
            var value = answer["exceptionDetails"] == null ? answer["result"]["value"] : null;
            return value == null ? "null" : value.ToString(Formatting.None);
        }

        public async Task<string> CallDevToolsProtocolMethodAsync(string methodName, string parametersAsJson)
        {
            var answer = await Cdp.SendAsync(methodName, JObject.Parse(parametersAsJson)).ConfigureAwait(false);
            return answer.ToString(Formatting.None);
        }

        /// <summary>Asks the browser to close, kills it only if it doesn't, and removes its own profile.</summary>
        internal void Close()
        {
            try
            {
                using (var browser = DevToolsConnection.ConnectAsync(browserUrl).Result)
                    browser.SendAsync("Browser.close").Wait(3000);
            }
            catch (Exception)
            {
                // The browser may close before it answers.
            }
            if (!process.WaitForExit(10000)) process.Kill();
            process.WaitForExit();
            Cdp.Dispose();
            for (var attempt = 0; ownsProfile && Directory.Exists(profileFolder) && attempt < 20; attempt++)
            {
                try { Directory.Delete(profileFolder, true); }
                catch (IOException) { Thread.Sleep(100); }
            }
        }
    }

    public class CoreWebView2Profile
    {
        readonly CoreWebView2 core;

        internal CoreWebView2Profile(CoreWebView2 core) { this.core = core; }

        /// <summary>
        /// In this stub only the cache and cookies are cleared, while WebView2's
        /// ClearBrowsingDataAsync with no arguments clears every kind of browsing data, such as
        /// history and site storage.
        /// </summary>
        public async Task ClearBrowsingDataAsync()
        {
            await core.Cdp.SendAsync("Network.clearBrowserCache").ConfigureAwait(false);
            await core.Cdp.SendAsync("Network.clearBrowserCookies").ConfigureAwait(false);
        }
    }

    public class CoreWebView2CookieManager
    {
        readonly CoreWebView2 core;

        internal CoreWebView2CookieManager(CoreWebView2 core) { this.core = core; }

        public void DeleteAllCookies()
        {
            _ = core.Cdp.SendAsync("Network.clearBrowserCookies");
        }
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
        internal CoreWebView2InitializationCompletedEventArgs(Exception error) { InitializationException = error; }

        public bool IsSuccess => InitializationException == null;

        public Exception InitializationException { get; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Always true in this stub, which raises the event only when the page's load event fires,
        /// unlike WebView2, which reports false when a navigation fails.
        /// </summary>
        public bool IsSuccess => true;
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        SynchronizationContext ui;
        Uri source;

        public CoreWebView2 CoreWebView2 { get; private set; }

        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public Uri Source
        {
            get => CoreWebView2 == null ? source : new Uri(CoreWebView2.Source);
            set
            {
                source = value;
                CoreWebView2?.Navigate(value.AbsoluteUri);
            }
        }

        public bool CanGoForward => CoreWebView2?.CanGoForward ?? false;

        public void GoForward() => CoreWebView2?.GoForward();

        public void Stop() => CoreWebView2?.Stop();

        public async Task EnsureCoreWebView2Async()
        {
            if (CoreWebView2 != null) return;
            ui = SynchronizationContext.Current;
            try
            {
                CoreWebView2 = await CoreWebView2.StartAsync();
            }
            catch (Exception error)
            {
                Post(() => CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs(error)));
                throw;
            }
            CoreWebView2.LoadCompleted += () => Post(() =>
            {
                Invalidate();
                NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs());
            });
            Post(() => CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs(null)));
            if (source != null) CoreWebView2.Navigate(source.AbsoluteUri);
        }

        public Task<string> ExecuteScriptAsync(string script) => CoreWebView2.ExecuteScriptAsync(script);

        /// <summary>Chromium runs headless, so the control shows only the address of its page.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, "Headless browser: " + Source, Font, new System.Drawing.Point(8, 8), ForeColor);
        }

        void Post(Action action)
        {
            if (ui == null) action();
            else ui.Post(_ => action(), null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) CoreWebView2?.Close();
            CoreWebView2 = null;
            base.Dispose(disposing);
        }
    }
}

namespace WebView2.DevTools.Dom
{
    public static class DevToolsContextExtensions
    {
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 coreWebView2)
        {
            return Task.FromResult(new WebView2DevToolsContext(coreWebView2.Cdp));
        }
    }

    /// <summary>The page's DOM, reached through the browser's DevTools connection.</summary>
    public class WebView2DevToolsContext
    {
        readonly DevToolsConnection cdp;

        internal WebView2DevToolsContext(DevToolsConnection cdp) { this.cdp = cdp; }

        public async Task<HtmlElement[]> XPathAsync(string expression)
        {
            var document = await cdp.SendAsync("Runtime.evaluate", new JObject { ["expression"] = "document" }).ConfigureAwait(false);
            return await new HtmlElement(cdp, (string)document["result"]["objectId"]).XPathAsync(expression).ConfigureAwait(false);
        }

        /// <summary>The first match once there is one, or null when none came within the timeout.</summary>
        public async Task<HtmlElement> WaitForXPathAsync(string expression, int timeout = 30000)
        {
            for (var waited = 0; waited <= timeout; waited += 100)
            {
                var found = await XPathAsync(expression).ConfigureAwait(false);
                if (found.Length > 0) return found[0];
                await Task.Delay(100).ConfigureAwait(false);
            }
            return null;
        }

        public Task DisposeAsync() => Task.CompletedTask;
    }

    public class HtmlElement
    {
        readonly DevToolsConnection cdp;
        readonly string objectId;

        internal HtmlElement(DevToolsConnection cdp, string objectId)
        {
            this.cdp = cdp;
            this.objectId = objectId;
        }

        public async Task<HtmlElement[]> XPathAsync(string expression)
        {
            var list = await CallAsync("function(node, x) { const r = document.evaluate(x, node, null, XPathResult.ORDERED_NODE_SNAPSHOT_TYPE, null);"
                + " return Array.from({ length: r.snapshotLength }, (_, i) => r.snapshotItem(i)); }", false, expression).ConfigureAwait(false);
            var items = await cdp.SendAsync("Runtime.getProperties", new JObject { ["objectId"] = list["objectId"], ["ownProperties"] = true }).ConfigureAwait(false);
            return items["result"].Where(p => int.TryParse((string)p["name"], out _)).Select(p => new HtmlElement(cdp, (string)p["value"]["objectId"])).ToArray();
        }

        /// <summary>Runs the function in the page with this element as its first argument.</summary>
        public Task EvaluateFunctionAsync(string script, params object[] args) => CallAsync(script, false, args);

        public async Task<T> EvaluateFunctionAsync<T>(string script, params object[] args)
        {
            var value = (await CallAsync(script, true, args).ConfigureAwait(false))["value"];
            return value == null ? default(T) : value.ToObject<T>();
        }

        async Task<JObject> CallAsync(string function, bool byValue, params object[] args)
        {
            var arguments = new JArray(new JObject { ["objectId"] = objectId });
            foreach (var arg in args)
                arguments.Add(arg is HtmlElement element ? new JObject { ["objectId"] = element.objectId } : new JObject { ["value"] = JToken.FromObject(arg) });
            var answer = await cdp.SendAsync("Runtime.callFunctionOn", new JObject
            {
                ["functionDeclaration"] = function, ["objectId"] = objectId, ["arguments"] = arguments, ["returnByValue"] = byValue, ["awaitPromise"] = true,
            }).ConfigureAwait(false);
            if (answer["exceptionDetails"] != null)
                throw new InvalidOperationException((string)answer["exceptionDetails"]["exception"]?["description"] ?? (string)answer["exceptionDetails"]["text"]);
            return (JObject)answer["result"];
        }
    }
}
