using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    public partial class FrmIdnBizdirlibComSetting
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Tab1 = new UITabControl { Name = "Tab1", Dock = DockStyle.Fill };
            TabOptions = new TabPage { Name = "TabOptions" };
            TabFilters = new TabPage { Name = "TabFilters" };
            LblLogin = new UILabel { Name = "LblLogin", AutoSize = true };
            LblUsername = new UILabel { Name = "LblUsername", Width = 120 };
            Username = new UITextBox { Name = "Username", Width = 220 };
            LblPassword = new UILabel { Name = "LblPassword", Width = 120 };
            Password = new UITextBox { Name = "Password", Width = 220, UseSystemPasswordChar = true };
            LblOptions = new UILabel { Name = "LblOptions", AutoSize = true };
            IsSaveOnlyHasPhone = new UICheckBox { Name = "IsSaveOnlyHasPhone", AutoSize = true };
            LblInterval = new UILabel { Name = "LblInterval", AutoSize = true };
            LblIntervalList = new UILabel { Name = "LblIntervalList", Width = 120 };
            IntervalListMin = new UITextBox { Name = "IntervalListMin", Width = 50 };
            uiLabel11 = new UILabel { Name = "uiLabel11", Text = "-", AutoSize = true };
            IntervalListMax = new UITextBox { Name = "IntervalListMax", Width = 50 };
            LblSecond1 = new UILabel { Name = "LblSecond1", AutoSize = true };
            LblIntervalNextPage = new UILabel { Name = "LblIntervalNextPage", Width = 120 };
            IntervalNextPageMin = new UITextBox { Name = "IntervalNextPageMin", Width = 50 };
            uiLabel7 = new UILabel { Name = "uiLabel7", Text = "-", AutoSize = true };
            IntervalNextPageMax = new UITextBox { Name = "IntervalNextPageMax", Width = 50 };
            LblSecond2 = new UILabel { Name = "LblSecond2", AutoSize = true };
            LblIntervalDetail = new UILabel { Name = "LblIntervalDetail", Width = 120 };
            IntervalDetailMin = new UITextBox { Name = "IntervalDetailMin", Width = 50 };
            uiLabel1 = new UILabel { Name = "uiLabel1", Text = "-", AutoSize = true };
            IntervalDetailMax = new UITextBox { Name = "IntervalDetailMax", Width = 50 };
            LblSecond3 = new UILabel { Name = "LblSecond3", AutoSize = true };
            BtnReset = new UISymbolButton { Name = "BtnReset", Width = 160 };
            LblPhoneFormat = new UILabel { Name = "LblPhoneFormat", Text = "Phone format", Width = 120 };
            PhoneFormat = new UIComboBox { Name = "PhoneFormat", Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
            PhoneFormat.Items.AddRange(new object[] { "Indonesia (+62)", "Malaysia (+60)", "Singapore (+65)", "Philippines (+63)", "Thailand (+66)", "Vietnam (+84)", "Australia (+61)", "United States (+1)" });
            LblFilterPhoneInitial = new UILabel { Name = "LblFilterPhoneInitial", Text = "Phone initials", Width = 120 };
            FilterPhoneInitial = new UITextBox { Name = "FilterPhoneInitial", Width = 220 };
            FilterPhoneInitialInfo = new UILabel { Name = "FilterPhoneInitialInfo", AutoSize = true };
            LblFilterUrls = new UILabel { Name = "LblFilterUrls", AutoSize = true };
            FilterUrls = new UITextBox { Name = "FilterUrls", Width = 360, Height = 80, Multiline = true };

            // Each tab is a flow of rows; the last control of a row breaks the flow.
            var options = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            options.Controls.AddRange(new Control[] { LblLogin, LblUsername, Username, LblPassword, Password, LblOptions, IsSaveOnlyHasPhone, LblInterval,
                LblIntervalList, IntervalListMin, uiLabel11, IntervalListMax, LblSecond1, LblIntervalNextPage, IntervalNextPageMin, uiLabel7, IntervalNextPageMax, LblSecond2,
                LblIntervalDetail, IntervalDetailMin, uiLabel1, IntervalDetailMax, LblSecond3, BtnReset });
            var filters = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            filters.Controls.AddRange(new Control[] { LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo, LblFilterUrls, FilterUrls });
            foreach (var rowEnd in new Control[] { LblLogin, Username, Password, LblOptions, IsSaveOnlyHasPhone, LblInterval, LblSecond1, LblSecond2, LblSecond3,
                PhoneFormat, FilterPhoneInitial, FilterPhoneInitialInfo, LblFilterUrls })
                ((FlowLayoutPanel)rowEnd.Parent).SetFlowBreak(rowEnd, true);
            TabOptions.Controls.Add(options);
            TabFilters.Controls.Add(filters);
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });
            Controls.Add(Tab1);
            Tab1.BringToFront();

            Name = "FrmIdnBizdirlibComSetting";
            ClientSize = new Size(520, 420);
            Load += FrmIdnBizdirlibComSetting_Load;
            BtnReset.Click += BtnReset_Click;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            btnOK.Click += btnOK_Click;
        }
    }
}
