using System;
using System.Windows.Forms;
using Obsalin;

namespace Host
{
    /// <summary>Does the host program's part: loads the plug-in for one account and shows its window.</summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var account = new Account { Code = "demo", Id = 1 };
            var menu = new Form { Text = "Menu" };
            var plugin = new AppPlugin(account, menu);
            var window = plugin.PluginForm();
            window.FormClosed += (s, e) => plugin.Stop();
            plugin.Start();
            Application.Run(window);
        }
    }
}
