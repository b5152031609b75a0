/*
 * Shows an options dialog with two panels, an attach-policy panel and an about panel; the left tab
 * buttons call switchStatus to show one and hide the other. The constructor loads the stored
 * settings into the controls. Any edit calls EnableApplyButton, which arms the Apply button once.
 * Apply, and OK while armed, call ApplySetting, which writes the radio choices and limit back to
 * Properties.Settings and saves them. The update button checks for a new installer, downloads it
 * to the temp folder and launches it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace BrileTor
{
    /// <summary>
    /// General option window
    /// </summary>
    public partial class GeneralOptionForm : Form
    {
        /// <summary>
        /// switchStatus uses these colours to paint the selected and unselected tab buttons.
        /// </summary>
        private static Color SA_LEFT_PANEL_BACKGROUND = Color.FromArgb(0xEC, 0xEC, 0xEC);
        private static Color SA_PRIMARY = Color.FromArgb(0xFF, 0x5A, 0x48);
        private static Color SA_TEXT_DISABLED = Color.FromArgb(0x90, 0x90, 0x90);
        private static Color SA_TEXT_HOVER = Color.FromArgb(0x5A, 0x5A, 0x5A);

        /// <summary>
        /// When this window is open, current status is decided. 
        /// The value of status decides whether to show AttachPolicy panel or About panel.
        /// </summary>
        private Status _status;

        /// <summary>
        /// True while Apply is armed. EnableApplyButton checks it so the Apply handlers are added
        /// only once; adding them twice would run ApplySetting twice per click.
        /// </summary>
        private bool _appliable;
        /// <summary>
        /// AttachType as stored when the form opened. ApplySetting compares against it to decide
        /// whether to show the restart warning, and it is never updated after a later Apply.
        /// </summary>
        private readonly int _prevAttachType;

        public enum Status
        {
            AttachPolicy,
            About,
        }

        /// <summary>
        /// These values are used directly as ImageIndex. Their order (0, 1, 2) matches the three
        /// keys in imageListButtonGrey110, and the two-image lists use only Normal and Pressed.
        /// </summary>
        public enum ButtonState
        {
            Normal,
            Pressed,
            Disabled
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public GeneralOptionForm()
        {
            this.InitializeComponent();
            this.switchStatus(Status.AttachPolicy);

            this.textBoxAttachPolicyLimit.Text = Properties.Settings.Default.AttachLimit.ToString();
            // If the stored value matches no case, the radios keep whatever state
            // InitializeComponent gave them.
            switch ((AttachType) Properties.Settings.Default.AttachType)
            {
                case AttachType.AttachLimit:
                    this.radioButtonAttachPolicyLimit.Checked = true;
                    break;
                case AttachType.AttachAll:
                    this.radioButtonAttachPolicyAll.Checked = true;
                    break;
                case AttachType.AttachAsk:
                    this.radioButtonAttachPolicyAsk.Checked = true;
                    break;
            }

            switch ((AttachLanguage) Properties.Settings.Default.AttachLanguage)
            {
                case AttachLanguage.English:
                    this.radioButtonListLanguageEnglish.Checked = true;
                    break;
                case AttachLanguage.Korean:
                    this.radioButtonListLanguageKorean.Checked = true;
                    break;
                case AttachLanguage.Japanese:
                    this.radioButtonListLanguageJapanese.Checked = true;
                    break;
                default: break;
            }

            // switchStatus already ran at 609, before these handlers were attached, so the first
            // sync must be done by hand here. Keeping MouseOverBackColor equal to BackColor stops
            // hovering from recolouring a tab.
            this.buttonAttachPolicy.FlatAppearance.MouseOverBackColor = this.buttonAttachPolicy.BackColor;
            this.buttonAttachPolicy.BackColorChanged += (sender, e) =>
            {
                this.buttonAttachPolicy.FlatAppearance.MouseOverBackColor = this.buttonAttachPolicy.BackColor;
            };
            this.buttonAbout.FlatAppearance.MouseOverBackColor = this.buttonAbout.BackColor;
            this.buttonAbout.BackColorChanged += (sender, e) =>
            {
                this.buttonAbout.FlatAppearance.MouseOverBackColor = this.buttonAbout.BackColor;
            };

            // This must come after the radio setup above. Checking a radio there already armed
            // Apply, so the form would otherwise open with Apply enabled and nothing changed.
            this._appliable = false;
            this.buttonGeneralOptionApply.ImageIndex = (int) ButtonState.Disabled;
            this.buttonGeneralOptionApply.RemoveAllButtonEvents();
            this.labelAboutVersion.Text = string.Format("Version {0}", Constants.SA_ADDIN_VERSION.ToVersionString());

            this._prevAttachType = Properties.Settings.Default.AttachType;
        }

        private void GeneralOptionForm_Load(object sender, EventArgs e)
        {
        }

        #region Event Handler

        #region Attach Manager (panelAttachPolicy)

        /// <summary>
        /// Normalises the limit text to a whole number when focus leaves. Text that fails to parse,
        /// or that overflows UInt32 after rounding, reverts to the saved limit. Empty text is left
        /// as it is.
        /// </summary>
        private void textBoxAttachPolicyLimit_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.textBoxAttachPolicyLimit.Text))
                return;

            float number;
            if (!float.TryParse(this.textBoxAttachPolicyLimit.Text, NumberStyles.Float,
                    CultureInfo.InvariantCulture.NumberFormat, out number))
            {
                this.textBoxAttachPolicyLimit.Text = Properties.Settings.Default.AttachLimit.ToString();
                return;
            }

            try
            {
                // Math.Round rounds halves to even, so "2.5" becomes "2" and "3.5" becomes "4". A
                // negative value, for example "-3" pasted in, fails ToUInt32 and lands in the
                // catch.
                this.textBoxAttachPolicyLimit.Text = Convert.ToUInt32(Math.Round(number)).ToString();
            }
            catch(OverflowException)
            {
                this.textBoxAttachPolicyLimit.Text = Properties.Settings.Default.AttachLimit.ToString();
            }
        }

        /// <summary>
        /// Allows only digits, control keys such as Backspace, and at most one '.'. A rejected key
        /// does not arm Apply, but a pasted value is not filtered here.
        /// </summary>
        private void textBoxAttachPolicyLimit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar)
                && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }

            if (!e.Handled) this.EnableApplyButton();
        }

        private void buttonAttachPolicy_Click(object sender, EventArgs e)
        {
            this.switchStatus(Status.AttachPolicy);
        }

        #endregion

        #region About (panelAbout)

        private void buttonAbout_Click(object sender, EventArgs e)
        {
            this.switchStatus(Status.About);
        }

        private void buttonOfficialWeb_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.fileshare.example");
        }

        private void buttonContact_Click(object sender, EventArgs e)
        {
            // Builds the support link from the lowercased full UI culture name, while the FAQ link
            // further down uses only the two-letter language code.
            System.Diagnostics.Process.Start(
                $"https://support.fileshare.example/hc/{Thread.CurrentThread.CurrentUICulture.Name.ToLower()}/requests/new");
        }

        private void linkLabelTermsPolicy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.fileshare.example/web/page/terms");
        }

        #endregion

        private void radioButtonAttachPolicy_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableApplyButton();
        }

        private void radioButtonListLanguage_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableApplyButton();
        }

        /// <summary>
        /// Shared hover handler that swaps the button image. Index 1 is the pressed or over image
        /// in every image list wired to it.
        /// </summary>
        private void Button_MouseEnter(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button != null)
                button.ImageIndex = (int)ButtonState.Pressed;
        }

        private void Button_MouseEnterText(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button != null)
                button.ForeColor = SA_TEXT_HOVER;
        }

        private void Button_MouseLeaveText(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button != null)
                button.ForeColor = Color.Black;
        }

        private void Button_MouseLeave(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button != null)
                button.ImageIndex = (int)ButtonState.Normal;
        }

        private void buttonAppstore_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://itunes.apple.com/app/apple-store/id000000000?mt=8");
        }

        private void buttonGooglePlay_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://play.google.com/store/apps/details?id=com.example.android.fileshare");
        }

        private void buttonWindowsStore_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.fileshare.example/web/page/download");
        }

        private void buttonFAQ_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start($"https://www.fileshare.example/web/page/faq?lang={Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName}");
        }

        /// <summary>
        /// A null result from CheckUpdate ends the handler with no message. Otherwise one of two
        /// outcomes follows: a modal "update available" prompt or a "no update" dialog.
        /// </summary>
        private void buttonAboutUpdate_Click(object sender, EventArgs e)
        {
            var updater = Updater.CheckUpdate();
            if (updater == null) return;
            if (updater.UpdateAvailable)
            {
                var updateForm = new UpdateAvailableForm();
                var dialogResult = updateForm.ShowDialog();
                updateForm.Dispose();
                if (dialogResult == DialogResult.Yes)
                {
                    // The progress form is shown modelessly, so the options form stays open while
                    // the download runs.
                    var progressForm = new DownloadProgressForm();
                    progressForm.Show();

                    // The installer is written under the user's temp folder with a fixed name from
                    // Constants.
                    var installerPath = Path.Combine(Path.GetTempPath(), Constants.SA_INSTALLER_NAME);
                    using (var client = new WebClient())
                    {
                        client.DownloadFileAsync(new Uri(updater.Downlink), installerPath);
                        client.DownloadFileCompleted += (o, args) =>
                        {
                            progressForm.Close();
                            try
                            {
                                // Rethrowing the download error routes it through the same catch
                                // as a failure to launch the installer, so both are logged and
                                // shown in one message box.
                                if (args.Error != null) throw args.Error;
                                System.Diagnostics.Process.Start(installerPath);
                                // The options form closes only after the installer process has
                                // started.
                                this.Close();
                            }
                            catch (Exception ex)
                            {
                                SAUtils.DebugError(ex, false);
                                MessageBox.Show(
                                    $"{Properties.Resources.Ribbon_Options_Update_Open_File_Failed}\n{ex.Message}",
                                    Constants.SA_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        };
                        client.DownloadProgressChanged += (o, args) => progressForm.DownloadProgressChanged(o, args);
                    }
                }
            }
            else
            {
                var msgForm = new NoUpdateForm();
                msgForm.ShowDialog();
                msgForm.Dispose();
            }
        }

        /// <summary>
        /// ApplySetting runs first; the button is then disarmed and greyed, and _appliable is
        /// cleared so the next edit can arm it again.
        /// </summary>
        private void buttonGeneralOptionApply_Click(object sender, EventArgs e)
        {
            this.ApplySetting();
            this._appliable = false;
            this.buttonGeneralOptionApply.RemoveAllButtonEvents();
            this.buttonGeneralOptionApply.ImageIndex = (int) ButtonState.Disabled;
        }

        /// <summary>
        /// The designer sets DialogResult.OK, so the form closes after this returns. Settings are
        /// written only if something changed; Cancel closes without saving.
        /// </summary>
        private void buttonGeneralOptionOK_Click(object sender, EventArgs e)
        {
            if (this._appliable)
                this.ApplySetting();
        }

        #endregion

        #region Helper

        /// <summary>
        /// Returns early when already armed, so each handler is attached at most once per arming.
        /// </summary>
        private void EnableApplyButton()
        {
            if (this._appliable)
                return;

            this._appliable = true;
            this.buttonGeneralOptionApply.ImageIndex = (int) ButtonState.Normal;
            this.buttonGeneralOptionApply.MouseEnter += this.Button_MouseEnter;
            this.buttonGeneralOptionApply.MouseLeave += this.Button_MouseLeave;
            this.buttonGeneralOptionApply.Click += this.buttonGeneralOptionApply_Click;
        }

        /// <summary>
        /// Copies the radio choices and limit into Properties.Settings and calls Save once at the
        /// end. If no radio in a group is checked, the stored value for that group is left
        /// unchanged.
        /// </summary>
        private void ApplySetting()
        {
            #region Language Setting

            if (this.radioButtonListLanguageEnglish.Checked)
            {
                Properties.Settings.Default.AttachLanguage = (int)AttachLanguage.English;
            }
            else if (this.radioButtonListLanguageKorean.Checked)
            {
                Properties.Settings.Default.AttachLanguage = (int)AttachLanguage.Korean;
            }
            else if (this.radioButtonListLanguageJapanese.Checked)
            {
                Properties.Settings.Default.AttachLanguage = (int)AttachLanguage.Japanese;
            }

            #endregion

            #region Attach Policy Setting

            if (this.radioButtonAttachPolicyLimit.Checked)
            {
                Properties.Settings.Default.AttachType = (int) AttachType.AttachLimit;
                // Limit and All both call SetSALimitReg(0), while Ask deletes that registry value
                // instead.
                SAUtils.SetSALimitReg(0);
            }
            else if (this.radioButtonAttachPolicyAll.Checked)
            {
                Properties.Settings.Default.AttachType = (int) AttachType.AttachAll;
                SAUtils.SetSALimitReg(0);
            }
            else if (this.radioButtonAttachPolicyAsk.Checked)
            {
                Properties.Settings.Default.AttachType = (int) AttachType.AttachAsk;
                SAUtils.DeleteSALimitReg();
            }
            long attachLimit;
            // long.TryParse rejects a decimal point, so text such as "12.5" that has not yet been
            // normalised leaves the stored limit unchanged. Empty text does the same.
            if (long.TryParse(this.textBoxAttachPolicyLimit.Text, out attachLimit))
                Properties.Settings.Default.AttachLimit = attachLimit;

            // Warns about a restart when the policy moves into or out of Ask, measured against the
            // value at open. For example, if the form opened with Limit and Ask is applied twice,
            // both applies warn. Limit to All gives no warning.
            if ((this._prevAttachType != (int) AttachType.AttachAsk &&
                 Properties.Settings.Default.AttachType == (int)AttachType.AttachAsk)
                || (this._prevAttachType == (int) AttachType.AttachAsk &&
                    Properties.Settings.Default.AttachType != (int) AttachType.AttachAsk))
            {
                System.Windows.Forms.MessageBox.Show(
                    Properties.Resources.GeneralOptionForm_ApplySetting_Please_Restart_Msgbox,
                    Constants.SA_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            #endregion

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Records the current panel and shows and enables only that panel. The tab button colours
        /// are swapped, which also updates hover colours through the BackColorChanged handlers. A
        /// value outside the enum throws.
        /// </summary>
        private void switchStatus(Status status)
        {
            this._status = status;

            switch (status)
            {
                case Status.AttachPolicy:
                    this.panelAttach.Visible = true;
                    this.panelAttach.Enabled = true;
                    this.buttonAttachPolicy.BackColor = Color.White;
                    this.buttonAttachPolicy.ForeColor = SA_PRIMARY;
                    this.panelAbout.Visible = false;
                    this.panelAbout.Enabled = false;
                    this.buttonAbout.BackColor = SA_LEFT_PANEL_BACKGROUND;
                    this.buttonAbout.ForeColor = SA_TEXT_DISABLED;
                    break;
                case Status.About:
                    this.panelAttach.Visible = false;
                    this.panelAttach.Enabled = false;
                    this.buttonAttachPolicy.BackColor = SA_LEFT_PANEL_BACKGROUND;
                    this.buttonAttachPolicy.ForeColor = SA_TEXT_DISABLED;
                    this.panelAbout.Visible = true;
                    this.panelAbout.Enabled = true;
                    this.buttonAbout.BackColor = Color.White;
                    this.buttonAbout.ForeColor = SA_PRIMARY;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("status", status, null);
            }
        }

        #endregion
    }
}
