/*
 * A settings dialog for editing the shared Session.Cfg: login, wait intervals in seconds, URL
 * filter, phone format and phone prefix filter. Load copies the config into the controls through
 * SetCfg and only then sets SdhInit, so the change handlers start updating the phone preview after
 * the controls are filled. The phone format, the prefix filter and the save-only-with-phone box
 * are written to Session.Cfg as soon as their controls change. Every other field is copied back
 * only by the OK handler, which parses the six interval boxes and, on any exception, logs how far
 * it got and cancels the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmIdnBizdirlibComSetting : Sunny.UI.UIEditForm
    {
        /// <summary>
        /// The same settings object the rest of the program reads; this form edits its Cfg in place
        /// rather than a copy.
        /// </summary>
        private AppSession Session;

        public FrmIdnBizdirlibComSetting(AppSession session)
        {
            InitializeComponent();

            Session = session;

            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;
            // Adds the form to App.TranslateForms, then applies the current texts once.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        /// <summary>
        /// Because SdhInit stays true after Load, a later SetCfg from the reset button also fires
        /// this handler and writes the default format into Session.Cfg.
        /// </summary>
        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (SdhInit) SetFilterPhoneInitial();
        }
        #region [DECLARE]
        /// <summary>
        /// Stays false while Load runs SetCfg, so the handlers that call SetFilterPhoneInitial do
        /// nothing until every control holds its config value.
        /// </summary>
        private bool SdhInit = false;
        private System.ComponentModel.IContainer components = null;
        private Sunny.UI.UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private Sunny.UI.UITextBox FilterUrls;
        private Sunny.UI.UILabel LblFilterUrls;
        private System.Windows.Forms.TabPage TabFilters;
        private Sunny.UI.UILabel LblSecond1;
        private Sunny.UI.UITextBox IntervalListMin;
        private Sunny.UI.UILabel LblIntervalList;
        private Sunny.UI.UILabel uiLabel11;
        private Sunny.UI.UITextBox IntervalListMax;
        private Sunny.UI.UILabel uiLabel7;
        private Sunny.UI.UITextBox IntervalNextPageMax;
        private Sunny.UI.UILabel LblSecond2;
        private Sunny.UI.UITextBox IntervalNextPageMin;
        private Sunny.UI.UILabel LblIntervalNextPage;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UITextBox IntervalDetailMax;
        private Sunny.UI.UILabel LblSecond3;
        private Sunny.UI.UITextBox IntervalDetailMin;
        private Sunny.UI.UILabel LblIntervalDetail;
        private Sunny.UI.UISymbolButton BtnReset;
        private Sunny.UI.UITextBox Password;
        private Sunny.UI.UILabel LblPassword;
        private Sunny.UI.UITextBox Username;
        private Sunny.UI.UILabel LblUsername;
        private Sunny.UI.UILabel LblLogin;
        private Sunny.UI.UILabel LblInterval;
        private Sunny.UI.UILabel LblOptions;
        private Sunny.UI.UICheckBox IsSaveOnlyHasPhone;
        private Sunny.UI.UILabel FilterPhoneInitialInfo;
        private Sunny.UI.UITextBox FilterPhoneInitial;
        private Sunny.UI.UILabel LblPhoneFormat;
        private Sunny.UI.UILabel LblFilterPhoneInitial;
        private Sunny.UI.UIComboBox PhoneFormat;
        #endregion


        /// <summary>
        /// SetCfg must run before SdhInit is set; the explicit call afterwards builds the preview
        /// once for the loaded values.
        /// </summary>
        void FrmIdnBizdirlibComSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            SdhInit = true;
            SetFilterPhoneInitial();
        }


        /// <summary>
        /// Only fills the controls with a fresh AppSettings. Intervals, login and URL filter reach
        /// Session.Cfg only if OK is pressed afterwards, although the phone and checkbox handlers
        /// fire at once.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            var cfg = new AppSettings();
            SetCfg(cfg);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            // Records progress for the log: 0 before the phone fields are written, 2 after them, 3
            // once the text boxes have been prepared for parsing.
            int step = 0;
            try
            {
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                step = 2;
                // Each interval box that holds one particular value is given a replacement before
                // parsing, so that value never reaches Convert.ToInt32.
                if (IntervalListMin.Text == Module1.SERT("쪔", 1578683044))
                {
                    IntervalListMin.Text = Module1.SERT("箽", 297368460);
                }
                if (IntervalListMax.Text == Module1.SERT("ᱟ", 621485167))
                {
                    IntervalListMax.Text = Module1.SERT("㹟", 2107719274);
                }
                if (IntervalNextPageMin.Text == Module1.SERT("䊳", 736641667))
                {
                    IntervalNextPageMin.Text = Module1.SERT("朻", 1769957130);
                }
                if (IntervalNextPageMax.Text == Module1.SERT("⢱", 1190406273))
                {
                    IntervalNextPageMax.Text = Module1.SERT("됖", 1340847139);
                }
                if (IntervalDetailMin.Text == Module1.SERT("頪", 1162778650))
                {
                    IntervalDetailMin.Text = Module1.SERT("攴", 1256678661);
                }
                if (IntervalDetailMax.Text == Module1.SERT("천", 3525804))
                {
                    IntervalDetailMax.Text = Module1.SERT("鑭", 1365611608);
                }
                // If the URL filter ends in one particular character, that single trailing
                // character is dropped before it is stored.
                if (StringHelper.Right(FilterUrls.Text, 1) == Module1.SERT("괝", 1174908257))
                {
                    FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);
                }
                step = 3;
                // Convert.ToInt32 throws on text such as "abc" or a number beyond the Int32 range.
                // That sends control to the catch with step 3 before any of the assignments below
                // run, while the phone fields written at step 0 are already kept.
                var intervals = new[] { IntervalListMin, IntervalListMax, IntervalNextPageMin, IntervalNextPageMax, IntervalDetailMin, IntervalDetailMax }.Select(x => Convert.ToInt32(x.Text)).ToArray();
                Session.Cfg.Username = Username.Text;
                // Stored encrypted with a key from Module1.SERT; SetCfg reverses it with
                // DecryptRSA using its own Module1.SERT call.
                Session.Cfg.Password = Password.Text.EncryptRSA(Module1.SERT("", 495668351));
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                Session.Cfg.IntervalListMin = intervals[0];
                Session.Cfg.IntervalListMax = intervals[1];
                Session.Cfg.IntervalNextPageMin = intervals[2];
                Session.Cfg.IntervalNextPageMax = intervals[3];
                Session.Cfg.IntervalDetailMin = intervals[4];
                Session.Cfg.IntervalDetailMax = intervals[5];
                Session.Cfg.FilterUrls = FilterUrls.Text;
                Session.LastUpdate = DateTime.Now;
            }
            catch (Exception ex)
            {
                var debug = String.Format(Module1.SERT("", 909096411), step, ex.Message);
                App.Debug(debug, Module1.SERT("灺灝灕灜", 5992499));
                // Shows the exception text in the localized warning, then sets the Cancel result.
                ShowWarningDialog(string.Format(ConfigTexts.Current.SettingsNotSaved, ex.Message), false);
                DialogResult = DialogResult.Cancel;
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Cleared first so that an empty stored password leaves the box blank instead of
            // keeping the previous text.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // If the stored format matches no item exactly, FindStringExact returns -1 and the
            // combo box ends with no selection.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (string.IsNullOrEmpty(cfg.Password) == false)
            {
                Password.Text = cfg.Password.DecryptRSA(Module1.SERT("", 267367142));
            }

            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        /// <summary>
        /// Pulls every caption from ConfigTexts.Current, so a language change needs only another
        /// call to this method.
        /// </summary>
        public void TranslateForm()
        {
            var ct = ConfigTexts.Current;
            this.Text = ct.Options;
            TabOptions.Text = ct.Options;
            TabFilters.Text = ct.Filters;
            LblLogin.Text = ct.Login;
            LblUsername.Text = ct.Username;
            LblPassword.Text = ct.Password;
            LblOptions.Text = ct.Options;
            IsSaveOnlyHasPhone.Text = ct.IsSaveOnlyHasPhone;
            LblInterval.Text = ct.Interval;
            LblIntervalList.Text = ct.GetList;
            LblIntervalNextPage.Text = ct.NextPage;
            LblIntervalDetail.Text = ct.GetDetail;
            LblSecond1.Text = ct.Seconds;
            LblSecond2.Text = ct.Seconds;
            LblSecond3.Text = ct.Seconds;
            LblFilterUrls.Text = ct.FilterBlockedUrls;
            BtnReset.Text = ct.ResetDefault;
        }


        /// <summary>
        /// Builds the preview shown under the prefix filter. It removes one character from the
        /// filter text and stores the result in Session.Cfg. It then takes the part of the selected
        /// phone format between two markers and, for each separated prefix, adds an entry of that
        /// part, the prefix and a fixed suffix, joining the entries with a separator.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            var phoneFormat = Module1.SERT("", 1267498295);
            try
            {
                // Changing the text here writes back into FilterPhoneInitial itself, so the stored
                // config always holds the cleaned value.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(Module1.SERT("˪", 281084621), "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (string.IsNullOrEmpty(PhoneFormat.Text) == false && string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                {
                    var str = PhoneFormat.Text;
                    var start = Module1.SERT("\uDCD1", 56614137);
                    var end = Module1.SERT("퀯", 1708642310);
                    // StringHelper.GetBetween extracts the text between the start and end markers;
                    // that extract becomes the base of every preview entry.
                    phoneFormat = StringHelper.GetBetween(str, start, end);
                    if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        // StringSplitOptions.None keeps empty pieces, so two adjacent separators
                        // still produce an entry with an empty prefix.
                        var strs = FilterPhoneInitial.Text.Split(Module1.SERT("鞣", 693344152), StringSplitOptions.None);

                        var items = new List<string>();
                        foreach (string s in strs)
                        {
                            items.Add(phoneFormat + s + Module1.SERT("忖忖", 235626414));
                        }
                        phoneFormat = string.Join(Module1.SERT("✅✉", 447293225), items);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the label below is still set with whatever phoneFormat
                // held when the exception occurred.
                App.Debug(Module1.SERT("⚡⚗⚆⚴⚛⚞⚆⚗⚀⚢⚚⚝⚜⚗⚻⚜⚛⚆⚛⚓⚞⛈⛒", 1203185394) + ex.Message, Module1.SERT("驦驑驑驌驑", 1625856547));
            }
            // With an empty format or an empty filter the label shows only the initial
            // Module1.SERT value, a fixed joiner and the localized PhoneInitial text.
            FilterPhoneInitialInfo.Text = phoneFormat + Module1.SERT("\uE912\uE91C", 987359548) + ConfigTexts.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container only on an explicit dispose, then lets
            // the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
