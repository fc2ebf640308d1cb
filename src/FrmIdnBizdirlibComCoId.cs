/*
 * A form that collects business listings from a directory site into a results grid and can then
 * revisit the selected rows for details. GetList builds a category URL from GetCategoryId, then
 * repeatedly parses the browser's page source and adds unseen listing links to the grid until the
 * row limit is reached. Between pages it calls SetSearchKeyword and ScrollAndNextPage. GetDetail
 * walks the selected rows and reads each row's detail cell. Both routines turn off the start
 * button while running and turn it back on at the end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AngleSharp.Html.Parser;
using System.Threading.Tasks;

namespace Obsalin
{
    public partial class FrmIdnBizdirlibComCoId : FrmWithCallBack
    {
        /// <summary>
        /// Maps a category label to its path segment. It first switches on the label's hash, then
        /// compares the full string to rule out hash collisions. Any label that doesn't match
        /// leaves Id empty, so GetList then requests the base URL followed by a bare slash.
        /// </summary>
        string GetCategoryId(string Category)
        {
            var Id = "";

            switch (FnvStringHasher.ComputeStringHash(Category))
            {
                case 120428288: if (Category == Module1.SERT("", 844526266)) Id = Module1.SERT("ኴኡኸኯኮኯክኹዯኴእኲክዯድድ", 2074022588); break;
                case 346666695: if (Category == Module1.SERT("œŰŠųšŻŤŷĲŐžųšŦŻżŵĲŗţŧŻŢſŷżŦĲŁŧŢŢžŻŷšĲœŰŠųšŻŤŷš", 2135818510)) Id = Module1.SERT("", 362903572); break;
                case 374278468: if (Category == Module1.SERT("", 1993434936)) Id = Module1.SERT("څڐډڞڟڞڜڈ۞څڔڃڜ۞ۄۅ", 1697187565); break;
                case 2336564742: if (Category == Module1.SERT("", 1686556033)) Id = Module1.SERT("", 648521726); break;
                case 2534114303: if (Category == Module1.SERT("", 1703746213)) Id = Module1.SERT("", 1304915849); break;
                case 2675303973: if (Category == Module1.SERT("", 1758478998)) Id = Module1.SERT("", 600557413); break;
                case 2909575517: if (Category == Module1.SERT("\u2065⁆⁅⁐⁐⁋⁍⁖", 1295261728)) Id = Module1.SERT("", 1736752105); break;
                case 3147391011: if (Category == Module1.SERT("", 1646279465)) Id = Module1.SERT("", 1775202174); break;
                case 3733944650: if (Category == Module1.SERT("", 1844244091)) Id = Module1.SERT("", 870089911); break;
                case 3938030119: if (Category == Module1.SERT("", 1831452498)) Id = Module1.SERT("", 479165062); break;
            }

            return Id;
        }

        /// <summary>
        /// Wraps the call in Invoke so that it can be made from a thread other than the UI thread.
        /// GetList calls ShowWaitingStatus directly instead.
        /// </summary>
        public void ShowWaiting(int inSecond)
        {
            Invoke(new Action(() =>
            {
                ShowWaitingStatus(inSecond);
            }));
        }

        /// <summary>
        /// Tags each entry with ToolName. Nothing happens if Log is null.
        /// </summary>
        public void AddLog(string Message, string Category = "Info", bool AddToDebug = true)
        {
            Log?.AddData(ToolName, Message, Category, AddToDebug);
        }

        /// <summary>
        /// Relabels every control from the current ConfigTexts. It then lets the log and result
        /// panels relabel themselves if they exist.
        /// </summary>
        public void TranslateForm()
        {
            var CT = ConfigTexts.Current;
            LblCategory.Text = CT.Category;
            LblLimitResults.Text = CT.LimitResults;
            LblData.Text = CT.Data;
            LblSaveToList.Text = CT.SaveToList;
            LblOptions.Text = CT.Options;
            IsDebug.Text = CT.IsDebug;
            IsLoadImages.Text = CT.IsLoadImages;
            BtnProses.Text = CT.Start;
            BtnContinue.Text = CT.Continue;
            BtnExportToExcel.Text = CT.ExportToExcel;
            BtnOtherOptions.Text = CT.OtherOptions;
            BtnActions.Text = CT.Actions;
            MnClearCache.Text = CT.ClearCache;
            MnTest.Text = CT.Test;

            TabProcess.Text = CT.Process;
            TabResult.Text = CT.Results;
            TabLogs.Text = CT.Logs;

            Log?.Translate();
            Result?.Translate();
        }

        /// <summary>
        /// Scrolls to the bottom of the page and waits one second before stepping the browser
        /// forward. If there is no forward history, it doesn't navigate.
        /// </summary>
        public async void ScrollAndNextPage()
        {
            await Web.ExecuteScriptAsync(
                 "window.scrollTo({top: document.body.scrollHeight, behavior: 'smooth'});");

            await Task.Delay(1000);

            if (Web.CanGoForward)
                Web.GoForward();
        }

        /// <summary>
        /// Fills the grid with listing name and link pairs until the row count reaches the limit.
        /// It leaves the loop only at that point or when an exception is caught and logged.
        /// </summary>
        public async Task GetList()
        {
            BtnProses.Enabled = false;

            var Key = Keyword.Text;
            var Cat = GetCategoryId(Category.Text);
            Activate();

            var IsFirstPass = true;

            try
            {
                var URL = $"{UrlUtama}/{Cat}";
                // Reassigns Source only when the target differs, so an already loaded page is not
                // reloaded.
                if (Web.Source.ToString() != URL) Web.Source = new Uri(URL);

                while (true)
                {
                    // The limit is read again on every pass, so a value edited during a run takes
                    // effect on the next page.
                    var LimitResults = this.LimitResults.Text.ToInt();

                    if (Result.DgvSource.Rows.Count >= LimitResults)
                    {
                        break;
                    }

                    AddLog($"Getting url list from {Web.Source}");

                    // The first page gets a 10-second wait and later pages get 2 seconds. A limit
                    // of 1 or less skips the wait entirely.
                    if (IsFirstPass)
                    {
                        if(LimitResults > 1) ShowWaitingStatus(10);
                        IsFirstPass = false;
                    }
                    else
                    {
                        if (LimitResults > 1) ShowWaitingStatus(2);
                    }

                    string source = await Web.GetSource();

                    Console.WriteLine(Web.Source.ToString());

                    var d = new HtmlParser().ParseDocument(source);

                    var Data =
                        d.QuerySelectorAll("#new_business_listing > a").ToList();

                    if (Data.Any())
                    {
                        // Removes anchors that share an href, so one page cannot add the same
                        // listing twice.
                        Data = Data.DistinctBy(x => x.GetAttribute("href")).ToList();
                        foreach (var Info in Data)
                        {
                            var Name = Info.QuerySelector("h2 > strong").TextContent;
                            var Detail = Info.GetAttribute("href").ToString();

                            Console.WriteLine($"Getting company {Name}");

                            // CariAt returns -1 when no row's URL column holds this href, and only
                            // then is a row inserted at the top. For example, with a limit of 25,
                            // 20 rows already present and 10 new links on the page, five are added
                            // and the inner break fires.
                            if (Result.CariAt(0, myDataGridView.fLongUrl, Detail) == -1)
                            {
                                Result.AddAt(0, Name, "", "", Detail);
                            }

                            if (Result.DgvSource.Rows.Count >= LimitResults) break;
                        }
                    }


                    // Checked again after the page loop because the inner break only leaves the
                    // foreach.
                    if (Result.DgvSource.Rows.Count >= LimitResults)
                    {
                        AddLog($"Got as much {Result.DgvSource.Rows.Count}.");
                        break;
                    }

                    SetSearchKeyword(Key);
                    ScrollAndNextPage();
                }
            }
            catch (Exception Ex)
            {
                AddLog(Ex.Message, "Error");
            }
            finally
            {
                // This runs in finally, so the buttons and the count display are restored after an
                // error as well.
                MnReCaptchaTimer.Enabled = MnGScrapeListBaru.Enabled = BtnProses.Enabled = true;
                Result.CountState();
            }
        }

        /// <summary>
        /// Visits each selected row and waits until its detail cell holds a string starting with
        /// "http" or HTML that matches the card selectors. It then logs the text of the span.count
        /// element, which is null when that element is absent.
        /// </summary>
        public async void GetDetail()
        {
            var Rows = Result.SelectedRows(true);
            BtnProses.Enabled = false;
            AddLog("Getting details.");

            var Url = "https://id.jobstreet.co.id/id/profile";

            if (Web.Source.ToString() != Url) Web.Source = new Uri(Url);


            foreach (DataGridViewRow Row in Rows)
            {
                var i = Row.Index;
                // The detail cell's value is decoded with KEY1 before any text checks run on it.
                var detailText = Module1.SERT(Result.DgvSource.Rows[i].Cells[myDataGridView.fDetail].Value,
                    Module1.KEY1);
                AddLog($"Getting detail of ({i + 1}/{Rows.Count}) {detailText}");
                while (true)
                {
                    if (detailText.StartsWith("http"))
                    {
                        break;
                    }

                    ShowWaiting(15);
                    // A web message containing the marker gives a custom wait length: the message
                    // is split on '~' and the third field is read as seconds. The message is then
                    // cleared so the same wait is not applied twice.
                    if (WebMessage.IndexOf("Jobstreet:") != -1)
                    {
                        var HowMany = WebMessage.Split('~');
                        ShowWaiting(HowMany[2].ToInt());
                        WebMessage = "";
                    }

                    var doc = new HtmlParser().ParseDocument(detailText);
                    var Detail = doc.QuerySelectorAll(
                        "div.jobsearch-SerpJobCard div.slider_container, div.jobsearch-SerpJobCard div.job-tile-info");
                    if (Detail?.Length > 0)
                    {
                        break;
                    }

                    // The cell is read again on each pass, so the loop can end once the cell's
                    // content changes.
                    detailText = Module1.SERT(
                        Result.DgvSource.Rows[i].Cells[myDataGridView.fDetail].Value,
                        Module1.KEY1);
                }

                string DetailSource = Module1.SERT(Result.DgvSource.Rows[i].Cells[myDataGridView.fDetail].Value,
                    Module1.KEY1);


                var Doc = new HtmlParser().ParseDocument(DetailSource);
                var HowManyPages = Doc.QuerySelector("span.count")?.TextContent;
                AddLog(HowManyPages);
                Console.WriteLine(HowManyPages);
            }

            MnReCaptchaTimer.Enabled = MnGScrapeListBaru.Enabled = BtnProses.Enabled = true;
            Result.CountState();
        }

        /// <summary>
        /// Disposes the designer component container before handing off to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
