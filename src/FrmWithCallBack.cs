using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>What every tool form of the host shares: its session, grids, browser and status line.</summary>
    public class FrmWithCallBack : UIForm
    {
        public AppSession Session;
        public Account Account;
        public object FrmMenu;
        public string ToolName = "";
        public string ToolCode = "";
        public int ToolId;
        public bool IsDevelopment;
        public bool IsLastSessionNotCompleted;
        public readonly LogDataGridView Log = new LogDataGridView { Dock = DockStyle.Fill };
        public readonly myDataGridView Result = new myDataGridView { Dock = DockStyle.Fill };
        public BrowserWrapper Browser;
        protected readonly Label LblStatus = new Label { Dock = DockStyle.Bottom, Height = 20 };

        public FrmWithCallBack()
        {
            Controls.Add(LblStatus);
        }

        public WebView2DevToolsContext Driver => Browser?.Driver;

        /// <summary>One JSON file per account and tool under the user's application data.</summary>
        public string SessionFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obsalin", $"{ToolCode}_{Account.Code}_{Account.Id}.json");

        /// <summary>Loads the saved session (unless refreshing) and shows its lists in the grids.</summary>
        public Task SetDataList(bool refresh)
        {
            if (!refresh)
            {
                Session = File.Exists(SessionFile)
                    ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile))
                    : new AppSession(ToolCode, ToolName, new AppSettings());
                IsLastSessionNotCompleted = Session.IsProcessing;
            }
            Log.Datas = Session.Logs;
            Result.Datas = Session.Results;
            return Task.CompletedTask;
        }

        /// <summary>Writes the session file, unless nothing changed and force is off.</summary>
        public void SaveSession(bool force)
        {
            if (!force && !Log.AdaPerubahan && !Result.AdaPerubahan) return;
            Session.SetData(Result.Datas, Log.Datas);
            Directory.CreateDirectory(Path.GetDirectoryName(SessionFile));
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
            Log.AdaPerubahan = Result.AdaPerubahan = false;
        }

        public void StopScrape()
        {
            Session.IsProcessing = false;
            HideLoading();
            SaveSession(true);
        }

        /// <summary>Shows how long the process waits; the caller does the waiting.</summary>
        public void ShowWaitingStatus(int seconds)
        {
            LblStatus.Text = string.Format(ConfigTexts.Current.Waiting, seconds);
        }

        public void ShowLoading()
        {
            LblStatus.Text = ConfigTexts.Current.Loading;
        }

        public void HideLoading()
        {
            LblStatus.Text = "";
        }
    }
}
