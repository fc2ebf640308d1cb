/*
 * Lists the texts the plug-in's form shows, each property starting at its English default. The
 * form reads them through the Current instance that Sunny.UI's BaseConfig supplies, written either
 * as ConfigTexts.Current or as BaseConfig<ConfigTexts>.Current.
 */
using Sunny.UI;

namespace Obsalin
{
    /// <summary>The texts that the plug-in shows, with their English defaults.</summary>
    public class ConfigTexts : BaseConfig<ConfigTexts>
    {
        public string Category { get; set; } = "Category";
        public string LimitResults { get; set; } = "Limit results";
        public string Data { get; set; } = "Keyword";
        public string SaveToList { get; set; } = "Save to list";
        public string Options { get; set; } = "Options";
        public string IsDebug { get; set; } = "Debug";
        public string IsLoadImages { get; set; } = "Load images";
        public string Start { get; set; } = "Start";
        public string Continue { get; set; } = "Continue";
        public string ExportToExcel { get; set; } = "Export to Excel";
        public string OtherOptions { get; set; } = "Other options";
        public string Actions { get; set; } = "Settings";
        public string ClearCache { get; set; } = "Clear cache";
        public string Test { get; set; } = "Test";
        public string Process { get; set; } = "Process";
        /// <summary>
        /// Also used as the worksheet name in ExportToExcel; Excel sheet names allow at most 31
        /// characters and none of : \ / ? * [ ], so a translation has to keep within that.
        /// </summary>
        public string Results { get; set; } = "Results";
        public string Logs { get; set; } = "Logs";
        public string ReadyToStart { get; set; } = "Ready to start.";
        /// <summary>
        /// Texts holding {0} take one value in that place; when they go through string.Format, a
        /// translation without the placeholder drops the value and an unmatched brace throws
        /// FormatException.
        /// </summary>
        public string SessionNotCompleted { get; set; } = "The last session of {0} was not completed. Continue it?";
        /// <summary>
        /// Shown after the Clear cache handler has wiped browsing data and cookies.
        /// </summary>
        public string Successfully { get; set; } = "Done successfully.";
        /// <summary>
        /// ReadHtmlElements logs this and shows it in a warning dialog when it stops for lack of
        /// results.
        /// </summary>
        public string NoResultStop { get; set; } = "No results: the process stopped.";
        /// <summary>
        /// DataScrape logs this when no next-page control is left and also when its loop ends at
        /// the target limit.
        /// </summary>
        public string ReachedLimitList { get; set; } = "Reached the end of the list.";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only entries with a phone";
        public string Interval { get; set; } = "Interval";
        public string GetList { get; set; } = "Get list";
        public string NextPage { get; set; } = "Next page";
        public string GetDetail { get; set; } = "Get detail";
        public string Seconds { get; set; } = "seconds";
        /// <summary>
        /// The label names commas only, but InitBrowser also splits on semicolons and line breaks.
        /// </summary>
        public string FilterBlockedUrls { get; set; } = "Blocked URLs (comma separated)";
        public string ResetDefault { get; set; } = "Reset to default";
        public string SettingsNotSaved { get; set; } = "The settings were not saved: {0}";
        public string PhoneInitial { get; set; } = "phone initials";
        public string Waiting { get; set; } = "Waiting {0} seconds...";
        public string Loading { get; set; } = "Loading...";
        public string RowCount { get; set; } = "{0} rows";
        public string Name { get; set; } = "Name";
        public string Phone { get; set; } = "Phone";
        public string Email { get; set; } = "Email";
        public string Url { get; set; } = "URL";
        public string Detail { get; set; } = "Detail";
        public string Time { get; set; } = "Time";
        public string Tool { get; set; } = "Tool";
        public string Message { get; set; } = "Message";
    }
}
