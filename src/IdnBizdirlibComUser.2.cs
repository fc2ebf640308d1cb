using Microsoft.Web.WebView2.Core;
using Mapster;
using Microsoft.Web.WebView2.WinForms;
using AngleSharp.Html.Parser;
using Z.ExtensionMethods;

namespace Obsalin
{
    /// <summary>
    /// Wraps the signed-in user's data; Data stays null until assigned.
    /// </summary>
    public class IdnBizdirlibComUser
    {
        public IdnBizdirlibComUserData Data { get; set; }
    }
}
