/*
 * Starts the form's work. Start loads the data list, waits for SetupBrowser to have made Browser,
 * then initialises it. ReadHtmlElements, run from the Process button, waits a random interval and
 * stops if either of two no-result markers is on the page. Otherwise it gets the list and goes on
 * to the details while Session.IsProcessing is set.
 */
using System;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmIdnBizdirlibComCoId : FrmWithCallBack
    {
        async void ReadHtmlElements()
        {
            int step = 0;
            try
            {
                step = 1;
                Session.LastProcess = Module1.SERT("", 661026120);
                step = 2;
                // A random wait of IntervalListMin to IntervalListMax seconds, shown to the user
                // by ShowWaiting before it starts; a draw of 4 gives 4000 ms.
                int delay = new RandomGenerator().RandomNumber(Session.Cfg.IntervalListMin, Session.Cfg.IntervalListMax);
                ShowWaiting(delay);
                await Task.Delay(delay * 1000);

                step = 6;
                if (IsDevelopment)
                    App.IsiListKode(ToolId, 201, Module1.SERT("", 1462650278), Module1.SERT("", 2092917503));
                string selector = App.ProsesCode(ToolId, Module1.SERT("", 1069672710));
                HtmlElement container = await WebView2Helper.FindElementSafe(Driver, selector, true);
                // Here a found element means the page has no results, so the scrape stops and the
                // user is warned; the second check below does the same for another marker.
                if (container != null)
                {
                    step = 7;
                    StopScrape();
                    AddLog(Sunny.UI.BaseConfig<ConfigTexts>.Current.NoResultStop, Module1.SERT("ሞሹሱሸ", 208081495), true);
                    ShowWarningDialog(Sunny.UI.BaseConfig<ConfigTexts>.Current.NoResultStop, true);
                    return;
                }

                step = 6;
                if (IsDevelopment)
                    App.IsiListKode(ToolId, 201, Module1.SERT("", 1199722527), Module1.SERT("", 642418081));
                string text = App.ProsesCode(ToolId, Module1.SERT("", 338586159));
                HtmlElement current = await WebView2Helper.FindElementSafe(Driver, text, true);
                if (current != null)
                {
                    step = 7;
                    StopScrape();
                    AddLog(Sunny.UI.BaseConfig<ConfigTexts>.Current.NoResultStop, Module1.SERT("홃홤홬홥", 1426052618), true);
                    ShowWarningDialog(Sunny.UI.BaseConfig<ConfigTexts>.Current.NoResultStop, true);
                    return;
                }

                step = 7;
                await GetList();
                int targetCount = Session.Targets.Count;
                step = 8;
                // With targets found and processing still on, GetDetail continues; with none,
                // IsStopScroll is set and the scrape stops.
                if (targetCount > 0)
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
            catch (Exception ex)
            {
                // step gives the stage reached when the exception was thrown; each failure here
                // also stops the scrape.
                AddLog(string.Format(Module1.SERT("", 282179589), step, ex.Message), Module1.SERT("쪥쪒쪒쪏쪒", 1615055584), true);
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
                // Polls Browser every 100 ms up to 10000 / 100 = 100 times, about ten seconds; if
                // it is still null, InitBrowser throws and the catch logs stage 3.
                int waitLimit = 10000;
                int ticks = 0;
                while (ticks < waitLimit / 100)
                {
                    if (Browser != null)
                        break;

                    await Task.Delay(100);
                    ticks++;
                }
                stage = 3;
                await Browser.InitBrowser();
            }
            catch (Exception ex)
            {
                AddLog(string.Format(Module1.SERT("", 489104416), stage, ex.Message), Module1.SERT("\uEB55\uEB72\uEB7A\uEB73", 199944988), true);
            }
        }
    }
}
