/*
 * Tests the settings dialog against a new AppSession each time, not the shared form's session, and
 * does all UI work on the fixture's UI thread. Submit shows the dialog, lets the test fill its
 * fields and clicks OK, then checks whether the values were stored and whether a modal warning
 * appeared. A 200 ms timer closes any modal form, so the click never stays blocked. Each test then
 * reads session.Cfg to see what was kept.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Obsalin;
using Sunny.UI;
using Xunit;

namespace Obsalin.Tests
{
    /// <summary>The settings dialog and the rules of its fields.</summary>
    [Collection("plugin")]
    public class SettingsTests
    {
        readonly PluginFixture p;

        public SettingsTests(PluginFixture fixture) { p = fixture; }

        /// <summary>
        /// Shows the dialog for a fresh session, fills it, presses OK and returns the session.
        /// Where the values can't be stored, the warning must be shown (and is closed here).
        /// </summary>
        AppSession Submit(Action<FrmIdnBizdirlibComSetting> fill, bool stored = true)
        {
            // The session starts from default settings, so checks on unchanged values compare
            // against defaults such as an empty Username and IntervalListMin 1.
            var session = new AppSession("code", "name", new AppSettings());
            p.Ui(() =>
            {
                using (var form = new FrmIdnBizdirlibComSetting(session))
                using (var closer = new Timer { Interval = 200 })
                {
                    var warned = false;
                    // The timer keeps ticking inside a modal box's own message loop, so it can
                    // close the box and record the warning.
                    closer.Tick += (s, e) =>
                    {
                        // ToList copies the list first, because closing a form changes OpenForms
                        // during the loop.
                        foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { warned = true; box.Close(); }
                    };
                    closer.Start();
                    form.Show();
                    fill(form);
                    PluginFixture.Field<Button>(form, "btnOK").PerformClick();
                    // Stored values must come without a warning, and refused values with exactly
                    // that warning.
                    Assert.Equal(stored, form.IsOK);
                    Assert.NotEqual(stored, warned);
                }
            });
            return session;
        }

        static T Field<T>(FrmIdnBizdirlibComSetting form, string name) => PluginFixture.Field<T>(form, name);

        [Fact]
        public void Ok_stores_the_values_with_the_password_encrypted_and_reset_restores_defaults()
        {
            var session = Submit(f =>
            {
                Field<UITextBox>(f, "Username").Text = "owner";
                Field<UITextBox>(f, "Password").Text = "secret";
                Field<UITextBox>(f, "IntervalNextPageMax").Text = "9";
                Field<UITextBox>(f, "FilterUrls").Text = "*.css";
            });
            Assert.Equal("owner", session.Cfg.Username);
            Assert.Equal(9, session.Cfg.IntervalNextPageMax);
            Assert.Equal("*.css", session.Cfg.FilterUrls);
            // The stored password differs from the typed text, but decrypting it must give the
            // typed text back.
            Assert.NotEqual("secret", session.Cfg.Password);
            Assert.Equal("secret", session.Cfg.Password.DecryptRSA(""));

            p.Ui(() =>
            {
                using (var form = new FrmIdnBizdirlibComSetting(session))
                {
                    form.Show();
                    // When the dialog is reopened, it shows the decrypted password.
                    Assert.Equal("secret", Field<UITextBox>(form, "Password").Text);
                    // Reset puts the defaults back into the fields: "5" for IntervalNextPageMax
                    // and an empty Username.
                    PluginFixture.Field<UISymbolButton>(form, "BtnReset").PerformClick();
                    Assert.Equal("5", Field<UITextBox>(form, "IntervalNextPageMax").Text);
                    Assert.Equal("", Field<UITextBox>(form, "Username").Text);
                }
            });
        }

        [Fact]
        public void A_field_that_is_no_number_stores_nothing_and_warns()
        {
            var session = Submit(f =>
            {
                Field<UITextBox>(f, "Username").Text = "owner";
                Field<UITextBox>(f, "IntervalListMin").Text = "2";
                // "soon" is not a number, so nothing is stored: Username stays "" and
                // IntervalListMin stays 1, although those fields were valid.
                Field<UITextBox>(f, "IntervalDetailMin").Text = "soon";
            }, stored: false);
            Assert.Equal("", session.Cfg.Username);
            Assert.Equal(1, session.Cfg.IntervalListMin);
        }

        [Fact]
        public void Phone_prefix_line_follows_the_initials()
        {
            var session = Submit(f =>
            {
                // Index 0 of the format list must be stored as "Indonesia (+62)".
                Field<UIComboBox>(f, "PhoneFormat").SelectedIndex = 0;
                Field<UITextBox>(f, "FilterPhoneInitial").Text = "81";
                // The info label updates while the initials are typed: it starts with them and
                // ends with the configured PhoneInitial text.
                Assert.StartsWith("81", Field<UILabel>(f, "FilterPhoneInitialInfo").Text);
                Assert.EndsWith(ConfigTexts.Current.PhoneInitial, Field<UILabel>(f, "FilterPhoneInitialInfo").Text);
            });
            Assert.Equal("Indonesia (+62)", session.Cfg.PhoneFormat);
            Assert.Equal("81", session.Cfg.FilterPhoneInitial);
        }
    }
}
