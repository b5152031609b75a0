namespace BrileTor {
    partial class ReUploadForm {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReUploadForm));
            this.panelOptionButtom = new System.Windows.Forms.Panel();
            this.buttonUpload = new System.Windows.Forms.Button();
            this.imageListButtonRed100 = new System.Windows.Forms.ImageList(this.components);
            this.buttonCancel = new System.Windows.Forms.Button();
            this.imageListButtonGrey100 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelReUploadTitle = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableView = new XPTable.Models.Table();
            this.panelOptionButtom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableView)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOptionButtom
            // 
            resources.ApplyResources(this.panelOptionButtom, "panelOptionButtom");
            this.panelOptionButtom.BackColor = System.Drawing.SystemColors.Control;
            this.panelOptionButtom.Controls.Add(this.buttonUpload);
            this.panelOptionButtom.Controls.Add(this.buttonCancel);
            this.panelOptionButtom.Name = "panelOptionButtom";
            // 
            // buttonUpload
            // 
            resources.ApplyResources(this.buttonUpload, "buttonUpload");
            this.buttonUpload.BackColor = System.Drawing.SystemColors.Control;
            this.buttonUpload.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonUpload.FlatAppearance.BorderSize = 0;
            this.buttonUpload.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonUpload.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonUpload.ForeColor = System.Drawing.Color.White;
            this.buttonUpload.ImageList = this.imageListButtonRed100;
            this.buttonUpload.Name = "buttonUpload";
            this.buttonUpload.UseVisualStyleBackColor = false;
            // 
            // imageListButtonRed100
            // 
            this.imageListButtonRed100.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtonRed100.ImageStream")));
            this.imageListButtonRed100.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtonRed100.Images.SetKeyName(0, "bt_red_normal_100.png");
            this.imageListButtonRed100.Images.SetKeyName(1, "bt_red_pressed_100.png");
            this.imageListButtonRed100.Images.SetKeyName(2, "bt_disable_100.png");
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.ImageList = this.imageListButtonGrey100;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // imageListButtonGrey100
            // 
            this.imageListButtonGrey100.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtonGrey100.ImageStream")));
            this.imageListButtonGrey100.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtonGrey100.Images.SetKeyName(0, "bt_grey_normal_100.png");
            this.imageListButtonGrey100.Images.SetKeyName(1, "bt_grey_pressed_100.png");
            this.imageListButtonGrey100.Images.SetKeyName(2, "bt_disable_100.png");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.labelReUploadTitle);
            this.panel1.Name = "panel1";
            // 
            // labelReUploadTitle
            // 
            resources.ApplyResources(this.labelReUploadTitle, "labelReUploadTitle");
            this.labelReUploadTitle.Name = "labelReUploadTitle";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.tableView);
            this.panel2.Name = "panel2";
            // 
            // tableView
            // 
            resources.ApplyResources(this.tableView, "tableView");
            this.tableView.FullRowSelect = true;
            this.tableView.HeaderFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tableView.Name = "tableView";
            this.tableView.NoItemsText = "No items to show";
            // 
            // ReUploadForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelOptionButtom);
            this.Name = "ReUploadForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ReUploadForm_Load);
            this.panelOptionButtom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelOptionButtom;
        private System.Windows.Forms.Button buttonUpload;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ImageList imageListButtonGrey100;
        private System.Windows.Forms.ImageList imageListButtonRed100;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelReUploadTitle;
        private System.Windows.Forms.Panel panel2;
        private XPTable.Models.Table tableView;
    }
}
