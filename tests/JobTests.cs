/*
 * Drives the plug-in's jobs end to end through one shared PluginFixture. Each test works on the
 * live form through p.Ui, reads the designer's private fields by reflection with Field, and uses
 * WaitFor to wait for asynchronous work such as navigation or a processing run. All tests share
 * one form, one browser and one session, so a test that needs a known starting point resets that
 * state first, for example by assigning a new list to both Result.Datas and Session.Results. Tests
 * that check loading from disk or disposal build a second form or plug-in for another account, so
 * the shared one is left alone, and dispose it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Newtonsoft.Json;
using Obsalin;
using Sunny.UI;
using Xunit;

namespace Obsalin.Tests
{
    /// <summary>One test a job of the plug-in, run in the plug-in as the host runs it.</summary>
    [Collection("plugin")]
    public class JobTests
    {
        /// <summary>
        /// xUnit injects the same fixture into every class of the "plugin" collection, so all tests
        /// here see one already started plug-in.
        /// </summary>
        readonly PluginFixture p;

        public JobTests(PluginFixture fixture) { p = fixture; }

        /// <summary>
        /// Reads a non-public field of the shared form by name; callers wrap it in p.Ui because the
        /// controls belong to the fixture's UI thread.
        /// </summary>
        T Field<T>(string name) => PluginFixture.Field<T>(p.Form, name);

        [Fact]
        public void Load_names_the_plugin_by_account_and_wraps_its_form()
        {
            // The fixture built the plug-in for account Code "test" and Id 7, and the three checks
            // together pin the name to "test", one more character, then "7", which is 4 + 1 + 1 =
            // 6 characters.
            var name = p.Plugin.Name();
            Assert.StartsWith("test", name);
            Assert.EndsWith("7", name);
            Assert.Equal(6, name.Length);
            // Parent is read on the UI thread, and Assert.Same requires PluginForm to return the
            // very control that hosts the form.
            Assert.Same(p.Plugin.PluginForm(), p.Ui(() => p.Form.Parent));
        }

        [Fact]
        public void Window_shows_the_configured_texts_and_is_ready()
        {
            // The expected captions come from ConfigTexts.Current, so the test follows the active
            // text configuration rather than fixed strings.
            var texts = ConfigTexts.Current;
            Assert.Equal(texts.Process, p.Ui(() => Field<TabPage>("TabProcess").Text));
            Assert.Equal(texts.Logs, p.Ui(() => Field<TabPage>("TabLogs").Text));
            Assert.Equal(texts.Start, p.Ui(() => Field<UISymbolButton>("BtnProses").Text));
            Assert.True(p.Ui(() => Field<UISymbolButton>("BtnProses").Enabled && Field<UISymbolButton>("BtnActions").Enabled));
            // ToList copies the log on the UI thread, so the predicate runs over a snapshot.
            Assert.Contains(p.Ui(() => p.Form.Log.Datas.ToList()), l => l.Message == texts.ReadyToStart);
        }

        [Fact]
        public void Start_opens_the_directory_and_loads_a_saved_unfinished_session()
        {
            // Start already navigated the browser; the script check confirms that the page from
            // the local server was rendered and not just requested.
            Assert.StartsWith(PluginFixture.Site, p.Ui(() => p.Form.Browser.WebView.Source.ToString()));
            Assert.Contains("new_business_listing", p.Script("document.body.innerHTML"));

            // A separate account gives the second form its own session file, so writing it does
            // not touch the shared form's file.
            var account = new Account { Code = "saved", Id = 8 };
            var other = p.Ui(() => new FrmIdnBizdirlibComCoId(account, new Form()));
            // The saved session is marked IsProcessing, and the test expects SetDataList to report
            // it through IsLastSessionNotCompleted.
            var saved = new AppSession(other.ToolCode, other.ToolName, new AppSettings()) { IsProcessing = true };
            saved.Results.Add(new Lead { Name = "Saved company", Url = "https://example.test/1" });
            // The session folder of a new account may not exist yet, so it is created before the
            // JSON is written.
            Directory.CreateDirectory(Path.GetDirectoryName(other.SessionFile));
            File.WriteAllText(other.SessionFile, JsonConvert.SerializeObject(saved));

            // SetDataList(false) reads the file back, and the first cell of the grid's first row
            // must then hold the saved lead's name.
            p.Ui(() => other.SetDataList(false));
            Assert.True(other.IsLastSessionNotCompleted);
            Assert.Equal("Saved company", p.Ui(() => other.Result.DgvSource.Rows[0].Cells[0].Value));
            p.Ui(() => other.Dispose());
        }

        [Fact]
        public void Category_selection_keeps_it_and_opens_its_page()
        {
            p.Ui(() => Field<UIComboBox>("Category").SelectedIndex = 1);
            // The category change starts a navigation; the test allows 30 seconds for the browser
            // source to equal UrlUtama followed by "/".
            p.WaitFor(() => p.Form.Browser.WebView.Source.ToString() == p.Form.UrlUtama + "/", 30);
            // The combo's visible text is what the session must keep as Category.
            Assert.Equal(p.Ui(() => Field<UIComboBox>("Category").Text), p.Form.Session.Category);
        }

        [Fact]
        public void Process_fills_results_up_to_the_limit_skipping_known_links_then_stops()
        {
            // A link that the run will meet, seeded as a result beforehand, so the run must skip
            // it and not add a second row for it.
            var known = PluginFixture.Site + "/company/pt-sinar-abadi-makmur";
            p.Ui(() =>
            {
                // Lowers the list interval cap to 1, so the run fits into the 60-second wait
                // below.
                p.Form.Session.Cfg.IntervalListMax = 1;
                // One new list assigned to both the grid and the session makes them share it and
                // drops rows left by earlier tests.
                p.Form.Result.Datas = p.Form.Session.Results = new System.Collections.Generic.List<Lead>();
                p.Form.Result.AddAt(0, "Known", "", "", known);
                // The limit counts the seeded row: with it already present, the run adds 7 rows to
                // reach 8.
                Field<UITextBox>("LimitResults").Text = "8";
                Field<UICheckBox>("IsDebug").Checked = true;
                Field<UISymbolButton>("BtnProses").PerformClick();
            });
            // The click copies the limit and the debug box into the session before the work
            // starts, which these checks read right after the click.
            Assert.Equal(8, p.Form.Session.TargetLimit);
            Assert.True(p.Form.Session.IsDebug);
            // The run is asynchronous; waiting for IsProcessing to drop back to false marks its
            // end.
            p.WaitFor(() => !p.Form.Session.IsProcessing, 60);

            var rows = p.Ui(() => p.Form.Result.Datas.ToList());
            Assert.Equal(8, rows.Count);
            Assert.Single(rows, r => r.Url == known);
            Assert.Contains(rows, r => r.Name == "PT Kencana Baja Utama");
            // The test expects the entry at index 0 to be the NoResultStop message.
            Assert.Equal(ConfigTexts.Current.NoResultStop, p.Ui(() => p.Form.Log.Datas[0].Message));
        }

        [Fact]
        public void Scrape_new_list_ends_in_its_error_path_and_stops()
        {
            p.Ui(() =>
            {
                // IsProcessing is set by hand so the menu command runs as it would during a job;
                // the wait then shows that its error path clears the flag.
                p.Form.Session.IsProcessing = true;
                Field<ToolStripMenuItem>("MnGScrapeListBaru").PerformClick();
            });
            p.WaitFor(() => !p.Form.Session.IsProcessing, 30);
            Assert.Equal("xb5I0sI2LU9BRIlJfbKN2BRxtOv5D6xuHRLRdqUiGWoeY+bvy86sGHLFERqs9q/286lFQJToEDem+/4QXaKtSg==", p.Ui(() => p.Form.Log.Datas[0].Message));
        }

        [Fact]
        public void Clear_cache_removes_the_site_cookies()
        {
            // Loading the site root makes the local server set the visitor cookie; the wait
            // compares the source with Site exactly.
            p.Ui(() => p.Form.Browser.NavigateToAsync(PluginFixture.Site));
            p.WaitFor(() => p.Form.Browser.WebView.Source.ToString() == PluginFixture.Site, 30);
            Assert.Contains("visitor=1", p.Script("document.cookie"));
            // The log count is taken first, so the wait can detect the entry that the clear-cache
            // command adds when it is done.
            var lines = p.Ui(() => p.Form.Log.Datas.Count);

            p.Ui(() => Field<ToolStripMenuItem>("MnClearCache").PerformClick());
            p.WaitFor(() => p.Form.Log.Datas.Count > lines, 30);
            // ExecuteScriptAsync returns JSON, so an empty cookie string comes back as two quote
            // characters.
            Assert.Equal("\"\"", p.Script("document.cookie"));
        }

        [Fact]
        public void Export_writes_the_result_rows_to_a_workbook()
        {
            // The file sits under the fixture's folder, which Dispose deletes.
            var file = Path.Combine(p.Home, "export.xlsx");
            p.Ui(() =>
            {
                p.Form.Result.Datas = p.Form.Session.Results = new System.Collections.Generic.List<Lead>();
                // AddAt(0, ...) inserts at the top, so adding "Second" then "First" leaves "First"
                // first; with the header in row 1, "First" lands in row 2, "Second" in row 3 with
                // its URL in column 4, and row 3 is the last row used.
                p.Form.Result.AddAt(0, "Second", "", "", "https://example.test/2");
                p.Form.Result.AddAt(0, "First", "", "", "https://example.test/1");
                p.Form.ExportToExcel(file);
            });
            using (var book = new XLWorkbook(file))
            {
                var sheet = book.Worksheet(1);
                Assert.Equal("First", sheet.Cell(2, 1).GetString());
                Assert.Equal("https://example.test/2", sheet.Cell(3, 4).GetString());
                Assert.Equal(3, sheet.LastRowUsed().RowNumber());
            }
        }

        [Fact]
        public void Reset_count_zeroes_the_counters_and_shows_the_lists_again()
        {
            p.Ui(() =>
            {
                // Counters and a non-empty list are set first, so ResetCount has something to zero
                // and a list to rebind.
                p.Form.Session.JmlInsert = 3;
                p.Form.Session.JmlIgnored = 2;
                p.Form.Session.Results = new System.Collections.Generic.List<Lead> { new Lead { Name = "Shown" } };
                p.Plugin.ResetCount();
            });
            Assert.Equal(0, p.Form.Session.JmlInsert + p.Form.Session.JmlIgnored);
            // Assert.Same requires the grid to show the session's list object itself.
            Assert.Same(p.Form.Session.Results, p.Ui(() => p.Form.Result.Datas));
        }

        [Fact]
        public void Timer_saves_the_session_and_a_new_window_loads_it()
        {
            // Only the timer writes the file here; the wait allows 20 seconds for the file to
            // contain the new log line.
            p.Ui(() => p.Form.AddLog("saved by the timer"));
            p.WaitFor(() => File.Exists(p.Form.SessionFile) && File.ReadAllText(p.Form.SessionFile).Contains("saved by the timer"), 20);

            // A second form for the same account reads the same session file.
            var again = p.Ui(() => new FrmIdnBizdirlibComCoId(p.Form.Account, new Form()));
            p.Ui(() => again.SetDataList(false));
            Assert.Contains(p.Ui(() => again.Log.Datas.ToList()), l => l.Message == "saved by the timer");
            // The loaded session must not be flagged as unfinished.
            Assert.False(again.IsLastSessionNotCompleted);
            p.Ui(() => again.Dispose());
        }

        [Fact]
        public void Stop_closes_the_plugin_form()
        {
            // A separate account keeps the fixture's plug-in running; Stop must dispose this
            // plug-in's form.
            var other = p.Ui(() => new AppPlugin(new Account { Code = "stop", Id = 9 }, new Form()));
            p.Ui(() => other.Stop());
            Assert.True(other.FrmPlugin.IsDisposed);
        }
    }
}
