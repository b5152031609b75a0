using System;
using System.Windows.Forms;

namespace BrileTor
{
    public partial class UpdateAvailableForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        public enum ButtonState
        {
            Normal = 0,
            Pressed = 1,
            Disabled = 2
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateAvailableForm));
            this.labelUpdateAvailableFormMessage = new System.Windows.Forms.Label();
            this.buttonYes = new System.Windows.Forms.Button();
            this.imageListButtonGrey100 = new System.Windows.Forms.ImageList(this.components);
            this.imageListButtonRed100 = new System.Windows.Forms.ImageList(this.components);
            this.buttonNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelUpdateAvailableFormMessage
            // 
            resources.ApplyResources(this.labelUpdateAvailableFormMessage, "labelUpdateAvailableFormMessage");
            this.labelUpdateAvailableFormMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelUpdateAvailableFormMessage.Name = "labelUpdateAvailableFormMessage";
            // 
            // buttonYes
            // 
            resources.ApplyResources(this.buttonYes, "buttonYes");
            this.buttonYes.BackColor = System.Drawing.Color.White;
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonYes.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonYes.FlatAppearance.BorderSize = 0;
            this.buttonYes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonYes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonYes.ForeColor = System.Drawing.Color.White;
            this.buttonYes.ImageList = this.imageListButtonGrey100;
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.UseVisualStyleBackColor = true;
            this.buttonYes.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.buttonYes.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // imageListButtonGrey100
            // 
            this.imageListButtonGrey100.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtonGrey100.ImageStream")));
            this.imageListButtonGrey100.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtonGrey100.Images.SetKeyName(0, "bt_grey_normal_100.png");
            this.imageListButtonGrey100.Images.SetKeyName(1, "bt_grey_pressed_100.png");
            this.imageListButtonGrey100.Images.SetKeyName(2, "bt_disable_100.png");
            // 
            // imageListButtonRed100
            // 
            this.imageListButtonRed100.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtonRed100.ImageStream")));
            this.imageListButtonRed100.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtonRed100.Images.SetKeyName(0, "bt_red_normal_100.png");
            this.imageListButtonRed100.Images.SetKeyName(1, "bt_red_pressed_100.png");
            this.imageListButtonRed100.Images.SetKeyName(2, "bt_disable_100.png");
            // 
            // buttonNo
            // 
            resources.ApplyResources(this.buttonNo, "buttonNo");
            this.buttonNo.BackColor = System.Drawing.Color.White;
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonNo.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonNo.FlatAppearance.BorderSize = 0;
            this.buttonNo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonNo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonNo.ForeColor = System.Drawing.Color.White;
            this.buttonNo.ImageList = this.imageListButtonRed100;
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.UseVisualStyleBackColor = true;
            this.buttonNo.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.buttonNo.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // UpdateAvailableForm
            // 
            this.AcceptButton = this.buttonYes;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonNo;
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.labelUpdateAvailableFormMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateAvailableForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelUpdateAvailableFormMessage;
        private System.Windows.Forms.Button buttonYes;
        private System.Windows.Forms.ImageList imageListButtonGrey100;
        private System.Windows.Forms.ImageList imageListButtonRed100;
        private System.Windows.Forms.Button buttonNo;

        private void Button_MouseEnter(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button != null)
                button.ImageIndex = (int)ButtonState.Pressed;
        }

        private void Button_MouseLeave(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button != null)
                button.ImageIndex = (int)ButtonState.Normal;
        }
    }
}
