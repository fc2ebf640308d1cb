/*
 * Starts a local web server script and the plug-in once for every test of the "plugin" collection,
 * and shuts both down at the end. The constructor points the configuration at a new temporary
 * folder, starts the server on port 0 and reads the chosen port from its first output line. It
 * then maps the site's host to that port through WebView2 browser arguments before any browser
 * exists. The plug-in runs on its own STA thread with a message loop, and the constructor blocks
 * until the form is shown and Driver is set. Ui, WaitFor and Script route all access through
 * Invoke onto that thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obsalin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    /// <summary>
    /// The site stand-in and the plug-in as the example host runs it: built, started and shown on
    /// its own UI thread, with its browser on the site. Settings go to a folder of their own.
    /// </summary>
    public sealed class PluginFixture : IDisposable
    {
        /// <summary>
        /// The resolver rule set in the constructor sends this host's HTTPS traffic to the local
        /// server.
        /// </summary>
        public const string Site = "https://www.bizdirlib.com/co.id";
        /// <summary>
        /// The folder name is unique per run, so settings and session files of different runs never
        /// mix.
        /// </summary>
        public readonly string Home = Path.Combine(Path.GetTempPath(), "obsalin-tests-" + Guid.NewGuid().ToString("N"));
        readonly Process site;
        readonly Thread ui;
        public AppPlugin Plugin;

        public PluginFixture()
        {
            // Set before the plug-in is built, so its settings resolve under Home.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            var server = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/site/server.py");
            // Port argument 0 lets the server pick a free port, and stdout is redirected so that
            // port can be read.
            site = Process.Start(new ProcessStartInfo("python3", $"\"{server}\" 0") { UseShellExecute = false, RedirectStandardOutput = true });
            // Takes the third space-separated word of the first line; for a line such as
            // "listening on 54321" that is "54321".
            var port = site.StandardOutput.ReadLine().Split(' ')[2];
            // WebView2 reads this variable when a browser starts, so it must be set before the
            // form exists; it maps port 443 of the host to the local port and accepts its
            // certificate.
            Environment.SetEnvironmentVariable("WEBVIEW2_ADDITIONAL_BROWSER_ARGUMENTS",
                $"\"--host-resolver-rules=MAP www.bizdirlib.com:443 127.0.0.1:{port}\" --ignore-certificate-errors");
            // Signalled from Shown, so the constructor waits until the form's handle exists and
            // Invoke calls can reach it.
            var shown = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                // Everything is built inside the thread, so the controls belong to it.
                Plugin = new AppPlugin(new Account { Code = "test", Id = 7 }, new Form());
                Plugin.PluginForm().Shown += (s, e) => shown.Set();
                Plugin.Start();
                Application.Run(Plugin.PluginForm());
            });
            // Windows Forms and WebView2 need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            shown.Wait();
            // A non-null Driver is taken as the sign that the plug-in is ready; the wait allows 60
            // seconds.
            WaitFor(() => Form.Driver != null, 60);
        }

        public FrmIdnBizdirlibComCoId Form => Plugin.FrmPlugin;

        /// <summary>
        /// Invoke runs the work on the UI thread, blocks the caller until it returns and hands back
        /// the boxed result, which is cast to T.
        /// </summary>
        public T Ui<T>(Func<T> work) => (T)Form.Invoke(work);

        public void Ui(Action work) => Form.Invoke(work);

        /// <summary>Waits, off the UI thread, until the condition holds on it.</summary>
        public void WaitFor(Func<bool> condition, int seconds)
        {
            // Checks the condition on the UI thread every 100 ms and throws a TimeoutException
            // once the deadline has passed.
            for (var end = DateTime.Now.AddSeconds(seconds); !Ui(condition); Thread.Sleep(100))
                if (DateTime.Now > end) throw new TimeoutException("The condition did not come true in time.");
        }

        /// <summary>A field of the form that its designer keeps private.</summary>
        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        /// <summary>
        /// Ui only starts the script on the UI thread and returns its task; Result then blocks the
        /// test thread, not the UI thread, so the browser can finish. The text returned is JSON.
        /// </summary>
        public string Script(string script) => Ui(() => Form.Browser.WebView.ExecuteScriptAsync(script)).Result;

        public void Dispose()
        {
            // Closing the form on its own thread ends Application.Run, which lets the UI thread
            // exit.
            Plugin.PluginForm().Invoke(new Action(() =>
            {
                Plugin.Stop();
                Plugin.PluginForm().Close();
            }));
            // Waits up to 30 seconds for the UI thread, then ends the server and deletes the
            // folder with its contents.
            ui.Join(30000);
            site.Kill();
            Directory.Delete(Home, true);
        }
    }

    /// <summary>
    /// Ties the fixture to the collection name that the test classes use; with parallel runs
    /// disabled, those classes take turns on it.
    /// </summary>
    [CollectionDefinition("plugin")]
    public class PluginCollection : ICollectionFixture<PluginFixture> { }
}
