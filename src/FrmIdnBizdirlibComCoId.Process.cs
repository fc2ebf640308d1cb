using System;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmIdnBizdirlibComCoId : FrmWithCallBack
    {
        async void ReadHtmlElements()
        {
            int rowIndex = 0;
            try
            {
                rowIndex = 1;
                Session.LastProcess = Module1.SERT("", 661026120);
                rowIndex = 2;
                int depth = new RandomGenerator().RandomNumber(Session.Cfg.IntervalListMin, Session.Cfg.IntervalListMax);
                ShowWaiting(depth);
                await Task.Delay(depth * 1000);

                rowIndex = 6;
                if (IsDevelopment)
                    App.IsiListKode(ToolId, 201, Module1.SERT("", 1462650278), Module1.SERT("", 2092917503));
                string selector = App.ProsesCode(ToolId, Module1.SERT("", 1069672710));
                HtmlElement container = await WebView2Helper.FindElementSafe(Driver, selector, true);
                if (container != null)
                {
                    rowIndex = 7;
                    StopScrape();
                    AddLog(Sunny.UI.BaseConfig<ConfigTexts>.Current.NoResultStop, Module1.SERT("ሞሹሱሸ", 208081495), true);
                    ShowWarningDialog(Sunny.UI.BaseConfig<ConfigTexts>.Current.NoResultStop, true);
                    return;
                }

                rowIndex = 6;
                if (IsDevelopment)
                    App.IsiListKode(ToolId, 201, Module1.SERT("", 1199722527), Module1.SERT("", 642418081));
                string text = App.ProsesCode(ToolId, Module1.SERT("", 338586159));
                HtmlElement current = await WebView2Helper.FindElementSafe(Driver, text, true);
                if (current != null)
                {
                    rowIndex = 7;
                    StopScrape();
                    AddLog(Sunny.UI.BaseConfig<ConfigTexts>.Current.NoResultStop, Module1.SERT("홃홤홬홥", 1426052618), true);
                    ShowWarningDialog(Sunny.UI.BaseConfig<ConfigTexts>.Current.NoResultStop, true);
                    return;
                }

                rowIndex = 7;
                await GetList();
                int attempt = Session.Targets.Count;
                rowIndex = 8;
                if (attempt > 0)
                {
                    if (Session.IsProcessing)
                        GetDetail();
                }
                else
                {
                    Session.IsStopScroll = true;
                    AddLog(Sunny.UI.BaseConfig<ConfigTexts>.Current.NoResultStop, Module1.SERT("賤賃賋賂", 2119535789), true);
                    StopScrape();
                }
            }
            catch (Exception exrt)
            {
                AddLog(string.Format(Module1.SERT("", 282179589), rowIndex, exrt.Message), Module1.SERT("쪥쪒쪒쪏쪒", 1615055584), true);
                StopScrape();
            }
        }

        public async void Start()
        {
            int stage = 0;
            try
            {
                stage = 1;
                await SetDataList(false);
                stage = 2;
                int waitLimit = 10000;
                int elapsedMs = 0;
                while (elapsedMs < waitLimit / 100)
                {
                    if (Browser != null)
                        break;

                    await Task.Delay(100);
                    elapsedMs++;
                }
                stage = 3;
                await Browser.InitBrowser();
            }
            catch (Exception exrt)
            {
                AddLog(string.Format(Module1.SERT("", 489104416), stage, exrt.Message), Module1.SERT("\uEB55\uEB72\uEB7A\uEB73", 199944988), true);
            }
        }
    }
}
