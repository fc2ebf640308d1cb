/*
 * Wraps one account's plugin form behind IPlugin2: the constructor builds the working form and a
 * template form that holds it, and Start, Stop and ResetCount forward to the working form.
 */
using System.Threading.Tasks;

namespace Obsalin
{
    public class AppPlugin : IPlugin2
    {
        public AppPlugin(Account account, dynamic frmMenu)
        {
            this.Account = account;
            this.FrmPlugin = new FrmIdnBizdirlibComCoId(account, frmMenu);
            this.FrmTemplate = new FrmTemplate(account, frmMenu, this.FrmPlugin);
        }

        public string Name()
        {
            // The separator comes from XorDecrypt; if that returns null, concatenation treats it
            // as empty.
            return this.Account.Code + Module1.XorDecrypt("郝", 820482288) + this.Account.Id;
        }

        public FrmTemplate PluginForm()
        {
            return this.FrmTemplate;
        }

        public async Task Start()
        {
            // Nothing is awaited, so Start runs synchronously and returns an already-completed
            // task.
            this.FrmPlugin.Start();
        }

        public void Stop()
        {
            this.FrmPlugin.Close();
        }

        public void ResetCount()
        {
            this.FrmPlugin.ResetCount();
        }

        public readonly Account Account;

        public readonly FrmIdnBizdirlibComCoId FrmPlugin;

        public readonly FrmTemplate FrmTemplate;
    }
}
