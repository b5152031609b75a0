using System;
using System.Windows.Forms;

namespace BrileTor
{
    public partial class NoUpdateForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoUpdateForm));
            this.labelNoUpdateFormMessage = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.imageListButtonRed100 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // labelNoUpdateFormMessage
            // 
            resources.ApplyResources(this.labelNoUpdateFormMessage, "labelNoUpdateFormMessage");
            this.labelNoUpdateFormMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelNoUpdateFormMessage.Name = "labelNoUpdateFormMessage";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackColor = System.Drawing.Color.White;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonOK.FlatAppearance.BorderSize = 0;
            this.buttonOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonOK.ForeColor = System.Drawing.Color.White;
            this.buttonOK.ImageList = this.imageListButtonRed100;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.buttonOK.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // imageListButtonRed100
            // 
            this.imageListButtonRed100.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtonRed100.ImageStream")));
            this.imageListButtonRed100.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtonRed100.Images.SetKeyName(0, "bt_red_normal_100.png");
            this.imageListButtonRed100.Images.SetKeyName(1, "bt_red_pressed_100.png");
            this.imageListButtonRed100.Images.SetKeyName(2, "bt_disable_100.png");
            // 
            // NoUpdateForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonOK;
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelNoUpdateFormMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoUpdateForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelNoUpdateFormMessage;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ImageList imageListButtonRed100;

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
