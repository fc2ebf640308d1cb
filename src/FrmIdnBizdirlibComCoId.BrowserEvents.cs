/*
 * Handles the browser control's events on the form. The closing handler, also wired to the Clear
 * cache menu item, wipes the profile's browsing data and cookies and reloads the current page.
 * Initialisation shows the loading indicator and each finished navigation hides it. Each handler
 * logs its own exceptions instead of letting them reach WinForms.
 */
using Sunny.UI;
using System;
using Microsoft.Web.WebView2.Core;

namespace Obsalin
{
    public partial class FrmIdnBizdirlibComCoId : FrmWithCallBack
    {
        /// <summary>
        /// Being async void, the handler returns to WinForms at its first await, so a real form
        /// close goes on without waiting for the clearing to finish.
        /// </summary>
        private async void FrmIdnBizdirlibComCoId_FormClosing(object sender, EventArgs e)
        {
            try
            {
                // Nothing is done until the core exists, for example before InitBrowser has run.
                if (Browser.WebView.CoreWebView2 != null)
                {
                    CoreWebView2Profile profile = Browser.WebView.CoreWebView2.Profile;
                    await profile.ClearBrowsingDataAsync();

                    var cookieManager = Browser.WebView.CoreWebView2.CookieManager;
                    cookieManager.DeleteAllCookies();

                    await Browser.WebView.CoreWebView2.ExecuteScriptAsync("");

                    await Browser.WebView.CoreWebView2.CallDevToolsProtocolMethodAsync("", "{}");


                    UIMessageTip.ShowOk(ConfigTexts.Current.Successfully);
                    // Reloads the page that was open, now without its cookies.
                    await Browser.NavigateToAsync(Browser.WebView.Source.ToString());
                }
            }
            catch (Exception ex)
            {
                AddLog(
                    Message: ex.Message,
                    Category:""
                );
            }
        }

       


        private void WebView2_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            try
            {
                // Invoke runs ShowLoading on the thread that owns the form and blocks until it has
                // finished.
                Invoke(new Action(() =>
                {
                    ShowLoading();
                }));
                
            }
            catch (Exception ex)
            {
                AddLog(
                    Message: ex.Message,
                    Category:""
                );
            }
        }

        /// <summary>
        /// Fires for every navigation, failed or not, so the indicator is hidden even when a page
        /// does not load.
        /// </summary>
        private void WebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            int step = 0;
            try
            {
                Invoke(new Action(() =>
                {
                    try
                    {
                        HideLoading();
                    }
                    catch (Exception ex1)
                    {
                        AddLog(
                            Message: string.Format("", step, ex1.Message),
                            Category:""
                        );
                    }
                }));
                
            }
            catch (Exception ex)
            {
                AddLog(
                    Message: string.Format("", step, ex.Message),
                    Category:""
                );
            }
        }
    }
}
