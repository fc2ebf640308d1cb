/*
 * Reloads the data list and, when the category changes, points the browser at that category's
 * page.
 */
#region Using Directives

using System;

#endregion
namespace Obsalin
{
  public partial class FrmIdnBizdirlibComCoId : FrmWithCallBack
  {
        /// <summary>
        /// Reloads the data list.
        /// </summary>
        private async void RefreshList()
        {
            await SetDataList(true);
        }
        /// <summary>
        /// Wired to Category.SelectedIndexChanged. It builds UrlUtama + "/" + the id that
        /// GetCategoryId gives for the chosen text, stops any page still loading and waits up to 30
        /// s for the new one. line tells the log how far it got.
        /// </summary>
        public async void SaveDataList1(object sender, EventArgs e)
        {
            var line = 0;
            try
            {
                line = 1;
                Session.Category = Category.Text;
                line = 2;
                var cat = GetCategoryId(Session.Category);
                line = 3;
                var url = UrlUtama + "/" + cat;
                line = 4;

                if (Browser != null)
                {
                    Browser.WebView.Stop();
                    await Browser.NavigateAndWaitAsync(url, 30000);
                }
            }
            catch (Exception ex)
            {
                AddLog(string.Format("Address: 56 - 193 CoId Exc. 12193 at {0} {1}", line, ex.Message), "Execution", true);
            }
        }
    }
}
