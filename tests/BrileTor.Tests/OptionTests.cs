/*
 * Drives the attach-policy and limit controls of GeneralOptionForm by calling its event handlers
 * directly on the UI thread. It then checks what lands in Settings and in Outlook's
 * MaximumAttachmentSize registry value. Choose ticks one policy radio button, presses OK and
 * returns the messages shown meanwhile, so that each policy change can be checked for a restart
 * warning.
 */
using System;
using System.Windows.Forms;
using BrileTor.Properties;
using Microsoft.Win32;
using Xunit;

namespace BrileTor.Tests
{
    public class OptionTests
    {
        /// <summary>
        /// Returns null when the value is absent from the Preferences key.
        /// </summary>
        private static object Limit()
        {
            using (var preferences = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Office\16.0\Outlook\Preferences"))
                return preferences.GetValue("MaximumAttachmentSize");
        }

        private static string[] Choose(string radioButton)
        {
            using (var form = new GeneralOptionForm())
            using (var boxes = new Boxes())
            {
                AddIn.Get<RadioButton>(form, radioButton).Checked = true;
                AddIn.Call(form, "buttonGeneralOptionOK_Click", form, EventArgs.Empty);
                return boxes.Seen.ToArray();
            }
        }

        [Fact]
        public void PolicyGoesToSettingsAndRegistryWithTheRestartWarningAroundAsk()
        {
            // Going from Limit to All is silent and writes 0. Moving to Ask warns about a restart
            // and removes the value, and moving away from Ask warns once more and writes 0 back.
            AddIn.Host.OnUi(() =>
            {
                Settings.Default.AttachType = (int)AttachType.AttachLimit;
                Assert.Empty(Choose("radioButtonAttachPolicyAll"));
                Assert.Equal((int)AttachType.AttachAll, Settings.Default.AttachType);
                Assert.Equal(0, Limit());

                Assert.Equal(new[] { Resources.GeneralOptionForm_ApplySetting_Please_Restart_Msgbox }, Choose("radioButtonAttachPolicyAsk"));
                Assert.Equal((int)AttachType.AttachAsk, Settings.Default.AttachType);
                Assert.Null(Limit());

                // A freshly opened form shows the stored Ask policy as checked.
                using (var form = new GeneralOptionForm())
                    Assert.True(AddIn.Get<RadioButton>(form, "radioButtonAttachPolicyAsk").Checked);
                Assert.Single(Choose("radioButtonAttachPolicyLimit"));
                Assert.Equal(0, Limit());
            });
        }

        [Fact]
        public void LimitBoxTakesDigitsAndOnePointRoundsAndRevertsOnBadInput()
        {
            AddIn.Host.OnUi(() =>
            {
                // The stored limit of 10 is what the box falls back to on bad input.
                Settings.Default.AttachLimit = 10;
                using (var form = new GeneralOptionForm())
                {
                    var box = AddIn.Get<TextBox>(form, "textBoxAttachPolicyLimit");
                    var apply = AddIn.Get<Button>(form, "buttonGeneralOptionApply");
                    // refused reports whether the KeyPress handler swallowed the key. leave sets
                    // the text, runs the Leave handler and checks the corrected text.
                    Func<char, bool> refused = key =>
                    {
                        var args = new KeyPressEventArgs(key);
                        AddIn.Call(form, "textBoxAttachPolicyLimit_KeyPress", box, args);
                        return args.Handled;
                    };
                    Action<string, string> leave = (text, expected) =>
                    {
                        box.Text = text;
                        AddIn.Call(form, "textBoxAttachPolicyLimit_Leave", box, EventArgs.Empty);
                        Assert.Equal(expected, box.Text);
                    };

                    // Apply starts out disabled and turns normal after the first accepted digit.
                    Assert.Equal((int)GeneralOptionForm.ButtonState.Disabled, apply.ImageIndex);
                    Assert.True(refused('a'));
                    Assert.False(refused('5'));
                    Assert.Equal((int)GeneralOptionForm.ButtonState.Normal, apply.ImageIndex);
                    // Once the text already has a decimal point, a second one is refused.
                    box.Text = "1.5";
                    Assert.True(refused('.'));
                    // 12.6 rounds to 13. A lone point and an eleven-digit value both revert to the
                    // stored 10.
                    leave("12.6", "13");
                    leave(".", "10");
                    leave("99999999999", "10");

                    // Text that is never confirmed with OK is not saved when the form is disposed,
                    // so the setting stays at 10.
                    AddIn.Get<TextBox>(form, "textBoxAttachPolicyLimit").Text = "20";
                }
                Assert.Equal(10, Settings.Default.AttachLimit);
            });
        }
    }
}
