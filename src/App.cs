using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public static class App
    {
        /// <summary>The open forms whose texts follow ConfigTexts.</summary>
        public static readonly List<Form> TranslateForms = new List<Form>();

        public static void Debug(string message, string category)
        {
            Console.WriteLine($"[{category}] {message}");
        }

        /// <summary>In development, writes a code and its text to the debug output.</summary>
        public static void IsiListKode(int toolId, int kind, string code, string text)
        {
            Debug($"{toolId}/{kind} {code} = {text}", "Code");
        }

        /// <summary>Takes a hidden selector; nothing here decodes it, so it comes back unchanged.</summary>
        public static string ProsesCode(int toolId, string code)
        {
            return code;
        }
    }
}
