/*
 * Walks the result pages in the browser and collects list entries into Session.Targets. Each pass
 * first looks for an element whose presence ends the loop. It then picks the results container
 * with one of two selectors, depending on the first heading's text. It clicks each row, reads the
 * row's name link, and adds new entries by an id cut from their URL. Finally it clicks the
 * next-page link and waits a random number of seconds. The loop ends at the target limit, when a
 * selector finds nothing, or when an exception is logged and stops the scrape.
 */
using Obsalin.Model;
using Sunny.UI;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Obsalin
{
    public partial class FrmIdnBizdirlibComCoId : FrmWithCallBack
    {
        /// <summary>
        /// Run by the Scrape a new list menu item; index records the last stage reached so the
        /// error log can place a failure.
        /// </summary>
        async Task DataScrape()
        {
            int index = 0;
            try
            {
                Session.LastProcess = "";
                // Resets LastProcess and empties LstStr before the first page is read.
                LstStr.Clear();
                while (true)
                {
                    if (IsDevelopment)
                    {
                        // Only in development does each code and its text go to the debug output
                        // through App.IsiListKode; other runs skip these calls.
                        App.IsiListKode(ToolId, 201, "TR0C1DmbsLaHiDWW7kqb5/L6fILwBI3arrHfo9wA/9v/7Anyb4ICAfexj0L0fEynByNmdUYLnl8WTqPZJfPt1A==", "V/RoAMYCYV7bVs+3VMcLVzOEQv5rk+x7a561M9YP9knmyhh58kCPFqP0WwEVDMBOQW68/6LO2ACD0+uR/KGTgA==");
                    }

                    var keyText = App.ProsesCode(ToolId, "pvh7tyEj5narDf0XVxcSG0gY1/5MphejsnsTsl+n5wLrl5O3yTF65zIWAf/uTWH/");
                    // Finding this element ends the loop, which then logs ReachedLimitList under
                    // Completed.
                    var keyElement = await WebView2Helper.FindElementSafe(Driver, keyText, true);
                    if (keyElement != null)
                        break;

                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId, 201, "TR0C1DmbsLaHiDWW7kqb5/L6fILwBI3arrHfo9wA/9v/7Anyb4ICAfexj0L0fEynByNmdUYLnl8WTqPZJfPt1A==", "V/RoAMYCYV7bVs+3VMcLVzOEQv5rk+x7a561M9YP9krmyhh58kCPFqP0WwEVDMBOQW68/6LO2ACD0+uR/KGTgA==");
                    }
                    var valueText = App.ProsesCode(ToolId, "B1zohcgaVfsHHJQ4ZA3nwf0jDihC8EB+zWzyzYgh6U/Zt60yw9b4ykI9cYNUYvM3EPjTyTSZB/v7q6Jc7tUIyA==");

                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId, 201, "TR0C1DmbsLaHiDWW7kqb5/L6fILwBI3arrHfo9wA/9v/7Anyb4ICAfexj0L0fEynByNmdUYLnl8WTqPZJfPt1A==", "V/RoAMYCYV7bVs+3VMcLVzOEQv5rk+x7a561M9YP9krmyhh58kCPFqP0WwEVDMBOQW68/6LO2ACD0+uR/KGTgA==");
                    }
                    var labelText = App.ProsesCode(ToolId, "HxKfRd2/twzehiaJvslT9WxlBn0OaVFM2pl8wnsOaGN7cp2tzAPRq7AUQOJsjmyBAp4P8h37Q7xagKp3296zN+t2+E9q6C4svdjXHUm7WrkmHe9TungONJZPXgeot+/n");
                    var hrefText = valueText;

                    //Anchor Tag
                    var linkElements = await Driver.XPathAsync(selkeyword);
                    // When the first matched heading's text differs from the chosen category, that
                    // text becomes the search keyword and the label selector replaces the value
                    // selector for finding the rows.
                    if (linkElements.Length > 0)
                    {
                        var headerText = await linkElements[0].EvaluateFunctionAsync<string>("function(element){ return element.querySelector('*').innerText.trim(); }", linkElements[0]);
                        if (headerText != Session.Category)
                        {
                            Session.SearchKeyword = headerText;
                            hrefText = labelText;
                        }
                    }

                    index = 2;
                    var rowElement = await Driver.WaitForXPathAsync(hrefText);
                    // With no container the method logs, stops the scrape and leaves.
                    if (rowElement == null)
                    {
                        AddLog("TkO0qspEbaA/1Ur8nwtwk5c+k6QxZ0zXlHCdtszcsjb9gEpFhkrLGxrSCl8BUhW/", Module1.SERT("谜谻谳谺", 1535413333), true);
                        StopScrape();
                        return;
                    }

                    index = 3;
                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId, 201, "TR0C1DmbsLaHiDWW7kqb5/L6fILwBI3arrHfo9wA/9v/7Anyb4ICAfexj0L0fEynByNmdUYLnl8WTqPZJfPt1A==", Module1.SERT("좼좽좽죾죻", 1139394706));
                    }
                    var rowText = App.ProsesCode(ToolId, "JRhP8VZWAwhptgIfja0SghJCgB3pQeJKdzbLly7s1PDwAUjozTfalL3aDeYmK8FJ68ovjuUGTBaE6GVlNUo1qg==");
                    var rowElements = await rowElement.XPathAsync(rowText);

                    // Rows are searched inside the container; an empty result stops the scrape,
                    // just as a missing container does.
                    if (rowElements.Length == 0)
                    {
                        AddLog("Search Results Not Found", Module1.SERT("渇渠渨渡", 793734734), true);
                        StopScrape();
                        return;
                    }

                    index = 4;
                    foreach (var bodyElement in rowElements)
                    {
                        // Once the limit is reached, the remaining rows are passed over rather
                        // than broken out of, so the loop still runs to the end of the page
                        // without clicking them.
                        if (Session.Targets.Count >= Session.TargetLimit)
                            continue;

                        // Each row is clicked in the page before its name link is read.
                        await bodyElement.EvaluateFunctionAsync("function (element){ element.click(); }");
                        if (IsDevelopment)
                        {
                            App.IsiListKode(ToolId, 201, "TR0C1DmbsLaHiDWW7kqb5/L6fILwBI3arrHfo9wA/9v/7Anyb4ICAfexj0L0fEynByNmdUYLnl8WTqPZJfPt1A==", Module1.SERT("㍷㍶㍶㌸", 951595865));
                        }

                        var bodyText = App.ProsesCode(ToolId, "9DenDifSZnh81aSA+g+LMFzX2eRGU9EeEqWoPCv18NtvyKbud7+l6XPD0mF/uXpl");
                        var itemElements = await bodyElement.XPathAsync(bodyText);
                        var dataList = new DataList();
                        if (itemElements.Length > 0)
                        {
                            dataList.Name = await itemElements[0].EvaluateFunctionAsync<string>("function (element){ return element.querySelector('a.name').innerText; }", itemElements[0]);
                            dataList.Url = await itemElements[0].EvaluateFunctionAsync<string>("function (element){ return element.href; }", itemElements[0]);
                        }

                        index = 7;
                        // An entry needs both a name and a URL; rows lacking either are dropped
                        // without a log.
                        if (!string.IsNullOrEmpty(dataList.Name) && !string.IsNullOrEmpty(dataList.Url))
                        {
                            index = 8;
                            // The id is the last piece of the URL after splitting on the
                            // separator. An id already in Targets is not added again, so a
                            // repeated page adds nothing.
                            var extId = dataList.Url.Split(Module1.SERT("\uDF88", 2142363557), StringSplitOptions.None).Last();
                            if (Session.Targets.Where(x => x.ExtId == extId).Count() == 0)
                            {
                                Session.Targets.Add(new LeadTarget(extId, dataList.Name, dataList.Url, ToolCode, Session.SearchKeyword));
                            }
                        }
                    }

                    index = 9;
                    if (Session.IsDebug)
                    {
                        AddLog(string.Format("Page {0} : {1} results, {2} targets", Session.Page, rowElements.Length, Session.Targets.Count), "Debug", true);
                    }

                    index = 10;
                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId, 201, "TR0C1DmbsLaHiDWW7kqb5/L6fILwBI3arrHfo9wA/9v/7Anyb4ICAfexj0L0fEynByNmdUYLnl8WTqPZJfPt1A==", Module1.SERT("ͿͿ̥̼̳̼̱̣̣̋̐ͭͷ̷̵̢̠̱ͷ̍", 1607140176));
                    }
                    var rowKey = App.ProsesCode(ToolId, "Y72vCSX7xEtPSoePFxbEfbfkFYH1iIDxhd5zcBTEBs8=");
                    // No next-page element means the list has ended: this logs ReachedLimitList
                    // and returns without StopScrape, unlike the empty-result exits.
                    var cellElement = await WebView2Helper.FindElementSafe(Driver, rowKey, true);
                    if (cellElement == null)
                    {
                        AddLog(BaseConfig<ConfigTexts>.Current.ReachedLimitList, Module1.SERT("\uE131\uE116\uE11E\uE117", 982638968), true);
                        return;
                    }

                    index = 11;
                    // Checked after the page is read, so a page that fills the limit does not lead
                    // to a click on the next page.
                    if (Session.Targets.Count >= Session.TargetLimit)
                        break;

                    index = 12;
                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId, 201, "TR0C1DmbsLaHiDWW7kqb5/L6fILwBI3arrHfo9wA/9v/7Anyb4ICAfexj0L0fEynByNmdUYLnl8WTqPZJfPt1A==", "V/RoAMYCYV7bVs+3VMcLVzOEQv5rk+x7a561M9YP9krmyhh58kCPFqP0WwEVDMBOQW68/6LO2ACD0+uR/KGTgA==");
                    }
                    var mappedText = App.ProsesCode(ToolId, "6kaox1oGNH7WY7rgdPy+VlDcxU9XmOKp26GVcw1/RZE=");
                    var mappedElements = await cellElement.XPathAsync(mappedText);
                    if (mappedElements.Length == 0)
                    {
                        AddLog(BaseConfig<ConfigTexts>.Current.ReachedLimitList, Module1.SERT("ዀዧዯዦ", 759370377), true);
                        return;
                    }

                    index = 16;
                    // Clicking the first link inside the next-page element moves on; Page then
                    // counts the pages visited for the debug log.
                    await mappedElements[0].EvaluateFunctionAsync("function (element){ element.click(); }");

                    index = 17;
                    Session.Page += 1;

                    // Waits between IntervalNextPageMin and IntervalNextPageMax seconds; with 3
                    // and 7, a draw of 5 gives Task.Delay(5000).
                    var delay = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                    await Task.Delay(delay * 1000);
                }

                AddLog(BaseConfig<ConfigTexts>.Current.ReachedLimitList, "Completed", true);
            }
            catch (Exception error)
            {
                // Any exception is logged with index, the last stage reached, and ends the scrape.
                AddLog(string.Format("xb5I0sI2LU9BRIlJfbKN2BRxtOv5D6xuHRLRdqUiGWoeY+bvy86sGHLFERqs9q/286lFQJToEDem+/4QXaKtSg==", index, error.Message), Module1.SERT("廂廵廵廨廵", 5987975), true);
                StopScrape();
            }
        }
    }
}
