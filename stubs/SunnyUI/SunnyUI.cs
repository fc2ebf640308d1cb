/*
 * Stand-in for the Sunny.UI control library, which no registry serves. It holds only the members
 * that the plug-in calls: each control is a thin subclass of the Windows Forms control it plays,
 * and the dialogs and tips are shown with plain Windows Forms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public enum UIStyle { Orange }

    public class UITabControl : TabControl { }

    public class UITextBox : TextBox { }

    public class UILabel : Label { }

    public class UISymbolButton : Button { }

    public class UICheckBox : CheckBox { }

    public class UIComboBox : ComboBox { }

    /// <summary>One shared instance of a settings class.</summary>
    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }

    public class UIForm : Form
    {
        public bool ShowAskDialog(string title, string message, UIStyle style, bool showMask)
        {
            return MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public void ShowWarningDialog(string message, bool showMask)
        {
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    /// <summary>A dialog with OK and Cancel buttons; IsOK tells whether OK closed it.</summary>
    public class UIEditForm : UIForm
    {
        protected Button btnOK = new Button { Name = "btnOK", Text = "OK", Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        protected Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Anchor = AnchorStyles.Bottom | AnchorStyles.Right };

        public bool IsOK => DialogResult == DialogResult.OK;

        public UIEditForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(buttons);
            btnOK.Click += (s, e) => DialogResult = DialogResult.OK;
            btnCancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>Sunny.UI paints its theme here; the stand-in only repaints.</summary>
        public void Render()
        {
            Refresh();
        }
    }

    public static class UIMessageTip
    {
        /// <summary>Shows a short tip that closes itself and doesn't block.</summary>
        public static void ShowOk(string text)
        {
            var tip = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, BackColor = Color.Honeydew, StartPosition = FormStartPosition.CenterScreen };
            tip.Controls.Add(new Label { Text = text, AutoSize = true, Padding = new Padding(12) });
            var timer = new Timer { Interval = 1500 };
            timer.Tick += (s, e) => { timer.Dispose(); tip.Close(); };
            tip.Show();
            timer.Start();
        }
    }
}
