using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ClosedXML.Excel;
using Sunny.UI;

namespace Obsalin
{
    using Microsoft.Web.WebView2.WinForms;

    public partial class FrmIdnBizdirlibComCoId : FrmWithCallBack
    {
        public readonly string UrlUtama = "https://www.bizdirlib.com/co.id";
        string selkeyword = "";
        readonly List<string> LstStr = new List<string>();
        string WebMessage = "";

        public FrmIdnBizdirlibComCoId(Account account, object frmMenu)
        {
            Account = account;
            FrmMenu = frmMenu;
            ToolId = 1;
            ToolCode = "IdnBizdirlibComCoId";
            ToolName = "Bizdirlib Indonesia";
            InitializeComponent();
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        /// <summary>A new browser control in the Process tab, with Browser wrapping it.</summary>
        public void SetupBrowser()
        {
            Web = new WebView2 { Dock = DockStyle.Fill };
            Web.CoreWebView2InitializationCompleted += WebView2_CoreWebView2InitializationCompleted;
            Web.NavigationCompleted += WebView2_NavigationCompleted;
            PnlBrowser.Controls.Add(Web);
            Browser = new BrowserWrapper(this, Web, UrlUtama);
        }

        /// <summary>Keeps the keyword that the list is searched for.</summary>
        public void SetSearchKeyword(string keyword)
        {
            Session.SearchKeyword = keyword;
        }

        public void ResetCount()
        {
            Session.JmlInsert = Session.JmlUpdate = Session.JmlIgnored = 0;
            RefreshList();
        }

        /// <summary>Writes the Results rows to an Excel workbook.</summary>
        internal void ExportToExcel(string fileName)
        {
            using (var book = new XLWorkbook())
            {
                book.AddWorksheet(ConfigTexts.Current.Results).Cell(1, 1).InsertTable(Result.Datas);
                book.SaveAs(fileName);
            }
        }

        private void BtnExportToExcel_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", FileName = ToolCode + ".xlsx" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) ExportToExcel(dialog.FileName);
            }
        }

        private void BtnProses_Click(object sender, EventArgs e)
        {
            Session.IsProcessing = true;
            ReadHtmlElements();
        }

        private void FrmIdnBizdirlibComCoId_Load(object sender, EventArgs e)
        {
            SetupBrowser();
            BtnStart_Click();
        }

        private System.ComponentModel.IContainer components;
        private UITabControl MainTab;
        private TabPage TabProcess, TabResult, TabLogs;
        private FlowLayoutPanel PnlOptions;
        private Panel PnlBrowser;
        private UILabel LblCategory, LblData, LblLimitResults, LblSaveToList, LblOptions;
        private UIComboBox Category;
        private UITextBox Keyword, LimitResults;
        private UICheckBox IsDebug, IsLoadImages;
        private UISymbolButton BtnProses, BtnContinue, BtnActions, BtnOtherOptions, BtnExportToExcel;
        private ContextMenuStrip MnOtherOptions;
        private ToolStripMenuItem MnClearCache, MnGScrapeListBaru, MnTest, MnReCaptchaTimer;
        private Timer timerSaveSetting;
        private WebView2 Web;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            MainTab = new UITabControl { Name = "MainTab", Dock = DockStyle.Fill };
            TabProcess = new TabPage { Name = "TabProcess" };
            TabResult = new TabPage { Name = "TabResult" };
            TabLogs = new TabPage { Name = "TabLogs" };
            PnlOptions = new FlowLayoutPanel { Name = "PnlOptions", Dock = DockStyle.Left, Width = 250, FlowDirection = FlowDirection.TopDown, WrapContents = false, Padding = new Padding(6) };
            PnlBrowser = new Panel { Name = "PnlBrowser", Dock = DockStyle.Fill };
            LblCategory = new UILabel { Name = "LblCategory", AutoSize = true };
            Category = new UIComboBox { Name = "Category", Width = 230, DropDownStyle = ComboBoxStyle.DropDownList };
            Category.Items.AddRange(new object[] { "Agriculture", "Automotive", "Construction", "Education", "Food & Beverage", "Health", "Manufacturing", "Retail", "Transportation" });
            LblData = new UILabel { Name = "LblData", AutoSize = true };
            Keyword = new UITextBox { Name = "Keyword", Width = 230 };
            LblLimitResults = new UILabel { Name = "LblLimitResults", AutoSize = true };
            LimitResults = new UITextBox { Name = "LimitResults", Width = 80, Text = "10" };
            LblSaveToList = new UILabel { Name = "LblSaveToList", AutoSize = true };
            LblOptions = new UILabel { Name = "LblOptions", AutoSize = true };
            IsDebug = new UICheckBox { Name = "IsDebug", AutoSize = true };
            IsLoadImages = new UICheckBox { Name = "IsLoadImages", AutoSize = true };
            BtnProses = new UISymbolButton { Name = "BtnProses", Width = 230, Enabled = false };
            BtnContinue = new UISymbolButton { Name = "BtnContinue", Width = 230, Visible = false };
            BtnActions = new UISymbolButton { Name = "BtnActions", Width = 230, Enabled = false };
            BtnOtherOptions = new UISymbolButton { Name = "BtnOtherOptions", Width = 230 };
            BtnExportToExcel = new UISymbolButton { Name = "BtnExportToExcel", Width = 230 };
            MnOtherOptions = new ContextMenuStrip(components) { Name = "MnOtherOptions" };
            MnClearCache = new ToolStripMenuItem { Name = "MnClearCache" };
            MnGScrapeListBaru = new ToolStripMenuItem { Name = "MnGScrapeListBaru", Text = "Scrape a new list" };
            MnTest = new ToolStripMenuItem { Name = "MnTest", Visible = false };
            MnReCaptchaTimer = new ToolStripMenuItem { Name = "MnReCaptchaTimer", Text = "reCAPTCHA timer", Visible = false };
            timerSaveSetting = new Timer(components) { Interval = 10000, Enabled = true };

            MnOtherOptions.Items.AddRange(new ToolStripItem[] { MnClearCache, MnGScrapeListBaru, MnTest, MnReCaptchaTimer });
            PnlOptions.Controls.AddRange(new Control[] { LblCategory, Category, LblData, Keyword, LblLimitResults, LimitResults, LblSaveToList,
                LblOptions, IsDebug, IsLoadImages, BtnProses, BtnContinue, BtnActions, BtnOtherOptions, BtnExportToExcel });
            TabProcess.Controls.Add(PnlBrowser);
            TabProcess.Controls.Add(PnlOptions);
            TabResult.Controls.Add(Result);
            TabLogs.Controls.Add(Log);
            MainTab.TabPages.AddRange(new[] { TabProcess, TabResult, TabLogs });
            Controls.Add(MainTab);
            MainTab.BringToFront();

            Name = "FrmIdnBizdirlibComCoId";
            Text = ToolName;
            ClientSize = new Size(1080, 640);
            Load += FrmIdnBizdirlibComCoId_Load;
            FormClosing += FrmIdnBizdirlibComCoId_FormClosing;
            Category.SelectedIndexChanged += SaveDataList1;
            LimitResults.TextChanged += (s, e) => Session.TargetLimit = LimitResults.Text.ToInt();
            IsDebug.CheckedChanged += (s, e) => Session.IsDebug = IsDebug.Checked;
            IsLoadImages.CheckedChanged += (s, e) => Session.IsLoadImage = IsLoadImages.Checked;
            BtnProses.Click += BtnProses_Click;
            BtnActions.Click += BtnActions_Click;
            BtnOtherOptions.Click += (s, e) => MnOtherOptions.Show(BtnOtherOptions, 0, BtnOtherOptions.Height);
            BtnExportToExcel.Click += BtnExportToExcel_Click;
            MnClearCache.Click += FrmIdnBizdirlibComCoId_FormClosing;
            MnGScrapeListBaru.Click += async (s, e) => await DataScrape();
            timerSaveSetting.Tick += (s, e) => SaveSession(false);
        }
    }
}
