/*
 * Wraps one WebView2 control for the form that owns it. InitBrowser has to run first: it starts
 * the core, sets the URL block list from the owner's session, opens the home page and only then
 * creates Driver, the DevTools DOM context that the scraping code queries. Later page loads go
 * through NavigateAndWaitAsync, which returns on load or timeout alike.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    using Microsoft.Web.WebView2.WinForms;

    /// <summary>The form's browser: starts it with the session's filters and makes the DOM driver.</summary>
    public class BrowserWrapper
    {
        /// <summary>
        /// Wildcard patterns in the form Network.setBlockedURLs takes; added only when the session
        /// does not load images.
        /// </summary>
        static readonly string[] ImagePatterns = { "*.png", "*.jpg", "*.jpeg", "*.gif", "*.webp", "*.svg", "*.ico" };
        readonly FrmWithCallBack owner;
        readonly string homeUrl;

        public BrowserWrapper(FrmWithCallBack owner, WebView2 webView, string homeUrl)
        {
            this.owner = owner;
            this.homeUrl = homeUrl;
            WebView = webView;
        }

        public WebView2 WebView { get; }

        public WebView2DevToolsContext Driver { get; private set; }

        /// <summary>Starts the browser, blocks Session.Cfg.FilterUrls (and images unless they load), opens the home page.</summary>
        public async Task InitBrowser()
        {
            await WebView.EnsureCoreWebView2Async();
            // Example: "x.com,y.com" plus a line break and "z.com" gives three patterns; an entry
            // of only spaces survives the split and becomes empty after Trim.
            var blocked = owner.Session.Cfg.FilterUrls.Split(new[] { ',', ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(u => u.Trim()).ToList();
            if (!owner.Session.IsLoadImage) blocked.AddRange(ImagePatterns);
            await WebView.CoreWebView2.CallDevToolsProtocolMethodAsync("Network.enable", "{}");
            // The list goes out as a JSON object with one "urls" array, after the network domain
            // has been enabled.
            await WebView.CoreWebView2.CallDevToolsProtocolMethodAsync("Network.setBlockedURLs", JsonConvert.SerializeObject(new { urls = blocked }));
            await NavigateToAsync(homeUrl);
            // An empty URL makes InitDriver skip navigation, so the driver attaches to the home
            // page just loaded.
            await InitDriver("");
        }

        public async Task InitDriver(string url)
        {
            if (url != "") await NavigateToAsync(url);
            Driver = await WebView.CoreWebView2.CreateDevToolsContextAsync();
        }

        /// <summary>Opens the URL and waits until it has loaded or the timeout has passed.</summary>
        public async Task NavigateAndWaitAsync(string url, int timeoutMs)
        {
            var loaded = new TaskCompletionSource<bool>();
            // The handler is subscribed before Source is set so a quick completion is not missed;
            // any completion, failed or not, ends the wait.
            EventHandler<CoreWebView2NavigationCompletedEventArgs> done = (s, e) => loaded.TrySetResult(true);
            WebView.NavigationCompleted += done;
            WebView.Source = new Uri(url);
            // A timeout does not throw: the method returns with the page possibly still loading,
            // and the handler is removed either way.
            await Task.WhenAny(loaded.Task, Task.Delay(timeoutMs));
            WebView.NavigationCompleted -= done;
        }

        public Task NavigateToAsync(string url) => NavigateAndWaitAsync(url, 30000);

        public void DisposeBrowser()
        {
            WebView.Dispose();
        }
    }
}
