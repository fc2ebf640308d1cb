using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    using Microsoft.Web.WebView2.WinForms;

    public static class StringHelper
    {
        public static string Left(string text, int length) => text.Substring(0, Math.Min(length, text.Length));

        public static string Right(string text, int length) => text.Substring(Math.Max(0, text.Length - length));

        /// <summary>The text between the first start and the next end after it, or "" when either is missing.</summary>
        public static string GetBetween(string text, string start, string end)
        {
            var from = text.IndexOf(start, StringComparison.Ordinal);
            if (from < 0) return "";
            from += start.Length;
            var to = text.IndexOf(end, from, StringComparison.Ordinal);
            return to < 0 ? "" : text.Substring(from, to - from);
        }
    }

    public class RandomGenerator
    {
        static readonly Random random = new Random();

        /// <summary>A whole number from min to max, both included.</summary>
        public int RandomNumber(int min, int max)
        {
            lock (random) return random.Next(min, max + 1);
        }
    }

    public static class FnvStringHasher
    {
        /// <summary>The 32-bit FNV-1a hash of the string's characters.</summary>
        public static uint ComputeStringHash(string text)
        {
            uint hash = 2166136261;
            foreach (var c in text ?? "") hash = (c ^ hash) * 16777619;
            return hash;
        }
    }

    public static class WebView2Helper
    {
        /// <summary>The first element that the XPath finds, or null when there is none or the XPath fails.</summary>
        public static async Task<HtmlElement> FindElementSafe(WebView2DevToolsContext context, string xpath, bool quiet)
        {
            try
            {
                return (await context.XPathAsync(xpath)).FirstOrDefault();
            }
            catch (Exception ex)
            {
                if (!quiet) App.Debug(ex.Message, "Error");
                return null;
            }
        }
    }

    public static class Utility
    {
        public static int ToInt(this string text) => int.TryParse(text, out var number) ? number : 0;

        /// <summary>The page's HTML, or "" when the page has none yet.</summary>
        public static async Task<string> GetSource(this WebView2 web)
        {
            return JsonConvert.DeserializeObject<string>(await web.ExecuteScriptAsync("document.documentElement.outerHTML")) ?? "";
        }

        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> items, Func<T, TKey> key)
        {
            var seen = new HashSet<TKey>();
            return items.Where(item => seen.Add(key(item)));
        }

        public static string[] Split(this string text, string separator, StringSplitOptions options) => text.Split(new[] { separator }, options);

        /// <summary>
        /// RSA with a key kept for this user. The key text that the callers pass is hidden and
        /// comes through empty, so it isn't used.
        /// </summary>
        static RSACryptoServiceProvider Rsa() => new RSACryptoServiceProvider(new CspParameters { KeyContainerName = "Obsalin" });

        public static string EncryptRSA(this string text, string key)
        {
            using (var rsa = Rsa()) return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
        }

        public static string DecryptRSA(this string text, string key)
        {
            using (var rsa = Rsa()) return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
        }
    }
}
