/*
 * Handles the form's start and settings buttons. Start enables the process and action buttons and
 * logs readiness. If the last session was unfinished, it asks whether to resume. Resuming rebinds
 * the saved logs and results and reports the result count to the menu form; declining resets
 * paging and empties the lists. Either way, periodic saving begins and the browser driver starts.
 */
using Sunny.UI;

using System;
using System.Collections.Generic;
using System.Reflection;

namespace Obsalin {

	public partial class FrmIdnBizdirlibComCoId : FrmWithCallBack {

        #region "Load"

        private async void BtnStart_Click() {
			BtnProses.Enabled	= true;
			BtnActions.Enabled	= true;

			AddLog(BaseConfig<ConfigTexts>.Current.ReadyToStart, Module1.SERT("ᴅᴢᴪᴣ", 1003363660), true);

			// Without an unfinished session nothing more happens here, so the driver is not
			// started on this path.
			if (IsLastSessionNotCompleted) {
				// Cleared before asking, so the prompt appears at most once.
				IsLastSessionNotCompleted = false;
				
				bool ok = ShowAskDialog(Module1.SERT("", 1523443732), BaseConfig<ConfigTexts>.Current.SessionNotCompleted.Replace(Module1.SERT("", 1293806665), ToolName), UIStyle.Orange, true);
				if (ok) {
					BtnContinue.Visible = true;

					Log.Datas = Session.Logs;
					Log.AdaPerubahan = true;
					Result.Datas = Session.Results;
					Result.AdaPerubahan = true;

					// The menu method is invoked by name, receiving the account and the result
					// count as a string.
					FrmMenu.GetType().InvokeMember(
						Module1.SERT("", 2081664688),
						BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance,
						null,
						FrmMenu,
						new object[] { Account, Result.Datas.Count.ToString() });

					timerSaveSetting.Enabled = true;

					await Browser.InitDriver("");

					// Returning skips the reset below, keeping the resumed page and scroll
					// position.
					return;
				}

				BtnContinue.Visible = false;
				Session.Page = 1;
				Session.ScrollKe = 1;
				Session.IsProcessing = false;
				Session.IsStopScroll = false;

				Session.Targets = new List<LeadTarget>();
				Session.Logs = new List<Log>();
				Session.Results = new List<Lead>();

				Log.Datas = Session.Logs;
				Log.AdaPerubahan = true;
				Result.Datas = Session.Results;
				Result.AdaPerubahan = true;
				
				Session.LastUpdate = DateTime.UtcNow;
				timerSaveSetting.Enabled = true;

				await Browser.InitDriver("");
			}
		}

		#endregion

		#region "Setting"
		private async void BtnActions_Click(object sender, EventArgs e) {
			string lastUrls = Session.Cfg.FilterUrls;
			FrmIdnBizdirlibComSetting f = new FrmIdnBizdirlibComSetting(Session);
			f.Render();
			f.ShowDialog();

			if (f.IsOK) {
				SaveSession(true);
				
				string newUrls = Session.Cfg.FilterUrls;
				// The browser is rebuilt only when the filter URLs change; other setting changes
				// keep it running.
				if (lastUrls != newUrls) {
					Driver?.DisposeAsync();
					Browser?.DisposeBrowser();
					SetupBrowser();
					await Browser.InitBrowser();
				}
			}

			f.Dispose();
		}

		#endregion

	}

}
