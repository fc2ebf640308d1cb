using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>The host's window around a plug-in form, which fills it and closes with it.</summary>
    public class FrmTemplate : Form
    {
        public FrmTemplate(Account account, object frmMenu, Form pluginForm)
        {
            Text = pluginForm.Text + " - " + account.Code;
            Size = new Size(1100, 700);
            pluginForm.TopLevel = false;
            pluginForm.FormBorderStyle = FormBorderStyle.None;
            pluginForm.Dock = DockStyle.Fill;
            Controls.Add(pluginForm);
            pluginForm.Show();
            FormClosing += (s, e) => pluginForm.Close();
        }
    }
}
