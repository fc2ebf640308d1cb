/*
 * Holds the plain records that the tool's grids and saved session carry. Lead rows fill the
 * Results grid and Log rows fill the Logs grid, each through GridView<T>.Datas and the session
 * file. LeadTarget and DataList pair names with URLs.
 */
using System;

namespace Obsalin
{
    /// <summary>One row of the Results grid.</summary>
    public class Lead
    {
        /// <summary>
        /// The Results grid builds its columns from these properties, and myDataGridView reads
        /// cells by index with fLongUrl as 3 and fDetail as 4, which are the positions of Url and
        /// Detail here.
        /// </summary>
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Url { get; set; }
        public string Detail { get; set; }
    }

    /// <summary>A company found by a list scrape, waiting for its details.</summary>
    public class LeadTarget
    {
        public LeadTarget(string extId, string name, string url, string toolCode, string keyword)
        {
            ExtId = extId;
            Name = name;
            Url = url;
            ToolCode = toolCode;
            Keyword = keyword;
        }

        public string ExtId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string ToolCode { get; set; }
        public string Keyword { get; set; }
    }

    /// <summary>One line of the Logs grid.</summary>
    public class Log
    {
        public DateTime Time { get; set; }
        public string Tool { get; set; }
        public string Message { get; set; }
        public string Category { get; set; }
    }
}

namespace Obsalin.Model
{
    public class DataList
    {
        public string Name { get; set; }
        public string Url { get; set; }
    }
}
