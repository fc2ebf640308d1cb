using Microsoft.Web.WebView2.Core;
using Mapster;
using Microsoft.Web.WebView2.WinForms;
using AngleSharp.Html.Parser;

namespace Obsalin
{
    /// <summary>
    /// Wraps the signed-in user's data; Data stays null until assigned.
    /// </summary>
    public partial class IdnBizdirlibComUser
    {
        public IdnBizdirlibComUserData Data { get; set; }
    }
}
