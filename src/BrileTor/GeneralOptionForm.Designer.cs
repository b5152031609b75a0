namespace BrileTor
{
    partial class GeneralOptionForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralOptionForm));
            this.buttonGeneralOptionApply = new System.Windows.Forms.Button();
            this.imageListButtonGrey110 = new System.Windows.Forms.ImageList(this.components);
            this.panelOptionButtom = new System.Windows.Forms.Panel();
            this.buttonGeneralOptionOK = new System.Windows.Forms.Button();
            this.buttonGeneralOptionCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panelAttach = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonListLanguageEnglish = new System.Windows.Forms.RadioButton();
            this.radioButtonListLanguageJapanese = new System.Windows.Forms.RadioButton();
            this.radioButtonListLanguageKorean = new System.Windows.Forms.RadioButton();
            this.labelListLanguageTitle = new System.Windows.Forms.Label();
            this.labelAttachPolicyLimitMB = new System.Windows.Forms.Label();
            this.labelAttachPolicyTitle = new System.Windows.Forms.Label();
            this.textBoxAttachPolicyLimit = new System.Windows.Forms.TextBox();
            this.radioButtonAttachPolicyAsk = new System.Windows.Forms.RadioButton();
            this.radioButtonAttachPolicyAll = new System.Windows.Forms.RadioButton();
            this.radioButtonAttachPolicyLimit = new System.Windows.Forms.RadioButton();
            this.panelAbout = new System.Windows.Forms.Panel();
            this.line = new BrileTor.Line();
            this.buttonFAQ = new System.Windows.Forms.Button();
            this.imageListFAQ = new System.Windows.Forms.ImageList(this.components);
            this.linkLabelTermsPolicy = new System.Windows.Forms.LinkLabel();
            this.labelAboutVersion = new System.Windows.Forms.Label();
            this.buttonContact = new System.Windows.Forms.Button();
            this.imageListContact = new System.Windows.Forms.ImageList(this.components);
            this.labelAboutPlatforms = new System.Windows.Forms.Label();
            this.buttonOfficialWeb = new System.Windows.Forms.Button();
            this.imageListOfficialWeb = new System.Windows.Forms.ImageList(this.components);
            this.labelAboutTitle = new System.Windows.Forms.Label();
            this.buttonAboutUpdate = new System.Windows.Forms.Button();
            this.imageListUpdateButton = new System.Windows.Forms.ImageList(this.components);
            this.buttonAppstore = new System.Windows.Forms.Button();
            this.imageListAppStoreButton = new System.Windows.Forms.ImageList(this.components);
            this.buttonWindowsStore = new System.Windows.Forms.Button();
            this.imageListWindowsStoreButton = new System.Windows.Forms.ImageList(this.components);
            this.buttonGooglePlay = new System.Windows.Forms.Button();
            this.imageListGooglePlayButton = new System.Windows.Forms.ImageList(this.components);
            this.panelLeft = new System.Windows.Forms.Panel();
            this.tableLayoutTabButton = new System.Windows.Forms.TableLayoutPanel();
            this.buttonAttachPolicy = new System.Windows.Forms.Button();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.panelOptionButtom.SuspendLayout();
            this.panelAttach.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelAbout.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.tableLayoutTabButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonGeneralOptionApply
            // 
            resources.ApplyResources(this.buttonGeneralOptionApply, "buttonGeneralOptionApply");
            this.buttonGeneralOptionApply.BackColor = System.Drawing.Color.White;
            this.buttonGeneralOptionApply.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonGeneralOptionApply.FlatAppearance.BorderSize = 0;
            this.buttonGeneralOptionApply.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonGeneralOptionApply.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonGeneralOptionApply.ForeColor = System.Drawing.Color.White;
            this.buttonGeneralOptionApply.ImageList = this.imageListButtonGrey110;
            this.buttonGeneralOptionApply.Name = "buttonGeneralOptionApply";
            this.buttonGeneralOptionApply.UseVisualStyleBackColor = true;
            // 
            // imageListButtonGrey110
            // 
            this.imageListButtonGrey110.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtonGrey110.ImageStream")));
            this.imageListButtonGrey110.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtonGrey110.Images.SetKeyName(0, "bt_grey_normal_110.png");
            this.imageListButtonGrey110.Images.SetKeyName(1, "bt_grey_pressed_110.png");
            this.imageListButtonGrey110.Images.SetKeyName(2, "bt_disable_110.png");
            // 
            // panelOptionButtom
            // 
            resources.ApplyResources(this.panelOptionButtom, "panelOptionButtom");
            this.panelOptionButtom.Controls.Add(this.buttonGeneralOptionOK);
            this.panelOptionButtom.Controls.Add(this.buttonGeneralOptionCancel);
            this.panelOptionButtom.Controls.Add(this.label1);
            this.panelOptionButtom.Controls.Add(this.buttonGeneralOptionApply);
            this.panelOptionButtom.Name = "panelOptionButtom";
            // 
            // buttonGeneralOptionOK
            // 
            resources.ApplyResources(this.buttonGeneralOptionOK, "buttonGeneralOptionOK");
            this.buttonGeneralOptionOK.BackColor = System.Drawing.Color.White;
            this.buttonGeneralOptionOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonGeneralOptionOK.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonGeneralOptionOK.FlatAppearance.BorderSize = 0;
            this.buttonGeneralOptionOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonGeneralOptionOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonGeneralOptionOK.ForeColor = System.Drawing.Color.White;
            this.buttonGeneralOptionOK.ImageList = this.imageListButtonGrey110;
            this.buttonGeneralOptionOK.Name = "buttonGeneralOptionOK";
            this.buttonGeneralOptionOK.UseVisualStyleBackColor = true;
            this.buttonGeneralOptionOK.Click += new System.EventHandler(this.buttonGeneralOptionOK_Click);
            this.buttonGeneralOptionOK.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.buttonGeneralOptionOK.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // buttonGeneralOptionCancel
            // 
            resources.ApplyResources(this.buttonGeneralOptionCancel, "buttonGeneralOptionCancel");
            this.buttonGeneralOptionCancel.BackColor = System.Drawing.Color.White;
            this.buttonGeneralOptionCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonGeneralOptionCancel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonGeneralOptionCancel.FlatAppearance.BorderSize = 0;
            this.buttonGeneralOptionCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonGeneralOptionCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonGeneralOptionCancel.ForeColor = System.Drawing.Color.White;
            this.buttonGeneralOptionCancel.ImageList = this.imageListButtonGrey110;
            this.buttonGeneralOptionCancel.Name = "buttonGeneralOptionCancel";
            this.buttonGeneralOptionCancel.UseVisualStyleBackColor = true;
            this.buttonGeneralOptionCancel.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.buttonGeneralOptionCancel.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.label1.Name = "label1";
            // 
            // panelAttach
            // 
            resources.ApplyResources(this.panelAttach, "panelAttach");
            this.panelAttach.Controls.Add(this.tableLayoutPanel1);
            this.panelAttach.Controls.Add(this.labelListLanguageTitle);
            this.panelAttach.Controls.Add(this.labelAttachPolicyLimitMB);
            this.panelAttach.Controls.Add(this.labelAttachPolicyTitle);
            this.panelAttach.Controls.Add(this.textBoxAttachPolicyLimit);
            this.panelAttach.Controls.Add(this.radioButtonAttachPolicyAsk);
            this.panelAttach.Controls.Add(this.radioButtonAttachPolicyAll);
            this.panelAttach.Controls.Add(this.radioButtonAttachPolicyLimit);
            this.panelAttach.Name = "panelAttach";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.radioButtonListLanguageEnglish, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.radioButtonListLanguageJapanese, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.radioButtonListLanguageKorean, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // radioButtonListLanguageEnglish
            // 
            resources.ApplyResources(this.radioButtonListLanguageEnglish, "radioButtonListLanguageEnglish");
            this.radioButtonListLanguageEnglish.Name = "radioButtonListLanguageEnglish";
            this.radioButtonListLanguageEnglish.TabStop = true;
            this.radioButtonListLanguageEnglish.UseVisualStyleBackColor = true;
            this.radioButtonListLanguageEnglish.CheckedChanged += new System.EventHandler(this.radioButtonListLanguage_CheckedChanged);
            // 
            // radioButtonListLanguageJapanese
            // 
            resources.ApplyResources(this.radioButtonListLanguageJapanese, "radioButtonListLanguageJapanese");
            this.radioButtonListLanguageJapanese.Name = "radioButtonListLanguageJapanese";
            this.radioButtonListLanguageJapanese.TabStop = true;
            this.radioButtonListLanguageJapanese.UseVisualStyleBackColor = true;
            this.radioButtonListLanguageJapanese.CheckedChanged += new System.EventHandler(this.radioButtonListLanguage_CheckedChanged);
            // 
            // radioButtonListLanguageKorean
            // 
            resources.ApplyResources(this.radioButtonListLanguageKorean, "radioButtonListLanguageKorean");
            this.radioButtonListLanguageKorean.Name = "radioButtonListLanguageKorean";
            this.radioButtonListLanguageKorean.TabStop = true;
            this.radioButtonListLanguageKorean.UseVisualStyleBackColor = true;
            this.radioButtonListLanguageKorean.CheckedChanged += new System.EventHandler(this.radioButtonListLanguage_CheckedChanged);
            // 
            // labelListLanguageTitle
            // 
            resources.ApplyResources(this.labelListLanguageTitle, "labelListLanguageTitle");
            this.labelListLanguageTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelListLanguageTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.labelListLanguageTitle.Name = "labelListLanguageTitle";
            // 
            // labelAttachPolicyLimitMB
            // 
            resources.ApplyResources(this.labelAttachPolicyLimitMB, "labelAttachPolicyLimitMB");
            this.labelAttachPolicyLimitMB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelAttachPolicyLimitMB.ForeColor = System.Drawing.Color.Black;
            this.labelAttachPolicyLimitMB.Name = "labelAttachPolicyLimitMB";
            // 
            // labelAttachPolicyTitle
            // 
            resources.ApplyResources(this.labelAttachPolicyTitle, "labelAttachPolicyTitle");
            this.labelAttachPolicyTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelAttachPolicyTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.labelAttachPolicyTitle.Name = "labelAttachPolicyTitle";
            // 
            // textBoxAttachPolicyLimit
            // 
            resources.ApplyResources(this.textBoxAttachPolicyLimit, "textBoxAttachPolicyLimit");
            this.textBoxAttachPolicyLimit.BackColor = System.Drawing.Color.White;
            this.textBoxAttachPolicyLimit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.textBoxAttachPolicyLimit.Name = "textBoxAttachPolicyLimit";
            this.textBoxAttachPolicyLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAttachPolicyLimit_KeyPress);
            this.textBoxAttachPolicyLimit.Leave += new System.EventHandler(this.textBoxAttachPolicyLimit_Leave);
            this.textBoxAttachPolicyLimit.LostFocus += new System.EventHandler(this.textBoxAttachPolicyLimit_Leave);
            // 
            // radioButtonAttachPolicyAsk
            // 
            resources.ApplyResources(this.radioButtonAttachPolicyAsk, "radioButtonAttachPolicyAsk");
            this.radioButtonAttachPolicyAsk.Name = "radioButtonAttachPolicyAsk";
            this.radioButtonAttachPolicyAsk.TabStop = true;
            this.radioButtonAttachPolicyAsk.UseVisualStyleBackColor = true;
            this.radioButtonAttachPolicyAsk.CheckedChanged += new System.EventHandler(this.radioButtonAttachPolicy_CheckedChanged);
            // 
            // radioButtonAttachPolicyAll
            // 
            resources.ApplyResources(this.radioButtonAttachPolicyAll, "radioButtonAttachPolicyAll");
            this.radioButtonAttachPolicyAll.FlatAppearance.BorderSize = 0;
            this.radioButtonAttachPolicyAll.ForeColor = System.Drawing.Color.Black;
            this.radioButtonAttachPolicyAll.Name = "radioButtonAttachPolicyAll";
            this.radioButtonAttachPolicyAll.TabStop = true;
            this.radioButtonAttachPolicyAll.UseVisualStyleBackColor = true;
            this.radioButtonAttachPolicyAll.CheckedChanged += new System.EventHandler(this.radioButtonAttachPolicy_CheckedChanged);
            // 
            // radioButtonAttachPolicyLimit
            // 
            resources.ApplyResources(this.radioButtonAttachPolicyLimit, "radioButtonAttachPolicyLimit");
            this.radioButtonAttachPolicyLimit.ForeColor = System.Drawing.Color.Black;
            this.radioButtonAttachPolicyLimit.Name = "radioButtonAttachPolicyLimit";
            this.radioButtonAttachPolicyLimit.UseVisualStyleBackColor = true;
            this.radioButtonAttachPolicyLimit.CheckedChanged += new System.EventHandler(this.radioButtonAttachPolicy_CheckedChanged);
            // 
            // panelAbout
            // 
            resources.ApplyResources(this.panelAbout, "panelAbout");
            this.panelAbout.Controls.Add(this.line);
            this.panelAbout.Controls.Add(this.buttonFAQ);
            this.panelAbout.Controls.Add(this.linkLabelTermsPolicy);
            this.panelAbout.Controls.Add(this.labelAboutVersion);
            this.panelAbout.Controls.Add(this.buttonContact);
            this.panelAbout.Controls.Add(this.labelAboutPlatforms);
            this.panelAbout.Controls.Add(this.buttonOfficialWeb);
            this.panelAbout.Controls.Add(this.labelAboutTitle);
            this.panelAbout.Controls.Add(this.buttonAboutUpdate);
            this.panelAbout.Controls.Add(this.buttonAppstore);
            this.panelAbout.Controls.Add(this.buttonWindowsStore);
            this.panelAbout.Controls.Add(this.buttonGooglePlay);
            this.panelAbout.Name = "panelAbout";
            // 
            // line
            // 
            resources.ApplyResources(this.line, "line");
            this.line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.line.Name = "line";
            // 
            // buttonFAQ
            // 
            resources.ApplyResources(this.buttonFAQ, "buttonFAQ");
            this.buttonFAQ.FlatAppearance.BorderSize = 0;
            this.buttonFAQ.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonFAQ.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonFAQ.ImageList = this.imageListFAQ;
            this.buttonFAQ.Name = "buttonFAQ";
            this.buttonFAQ.UseVisualStyleBackColor = true;
            this.buttonFAQ.Click += new System.EventHandler(this.buttonFAQ_Click);
            this.buttonFAQ.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.buttonFAQ.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // imageListFAQ
            // 
            this.imageListFAQ.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFAQ.ImageStream")));
            this.imageListFAQ.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListFAQ.Images.SetKeyName(0, "icon_faq_normal.png");
            this.imageListFAQ.Images.SetKeyName(1, "icon_faq_over_pressed.png");
            // 
            // linkLabelTermsPolicy
            // 
            resources.ApplyResources(this.linkLabelTermsPolicy, "linkLabelTermsPolicy");
            this.linkLabelTermsPolicy.ActiveLinkColor = System.Drawing.Color.Black;
            this.linkLabelTermsPolicy.LinkColor = System.Drawing.Color.Black;
            this.linkLabelTermsPolicy.Name = "linkLabelTermsPolicy";
            this.linkLabelTermsPolicy.TabStop = true;
            this.linkLabelTermsPolicy.UseMnemonic = false;
            this.linkLabelTermsPolicy.VisitedLinkColor = System.Drawing.Color.Black;
            this.linkLabelTermsPolicy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTermsPolicy_LinkClicked);
            // 
            // labelAboutVersion
            // 
            resources.ApplyResources(this.labelAboutVersion, "labelAboutVersion");
            this.labelAboutVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelAboutVersion.Name = "labelAboutVersion";
            // 
            // buttonContact
            // 
            resources.ApplyResources(this.buttonContact, "buttonContact");
            this.buttonContact.FlatAppearance.BorderSize = 0;
            this.buttonContact.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonContact.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonContact.ImageList = this.imageListContact;
            this.buttonContact.Name = "buttonContact";
            this.buttonContact.UseVisualStyleBackColor = true;
            this.buttonContact.Click += new System.EventHandler(this.buttonContact_Click);
            this.buttonContact.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.buttonContact.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // imageListContact
            // 
            this.imageListContact.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListContact.ImageStream")));
            this.imageListContact.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListContact.Images.SetKeyName(0, "icon_contact_over_normal.png");
            this.imageListContact.Images.SetKeyName(1, "icon_contact_over_pressed.png");
            // 
            // labelAboutPlatforms
            // 
            resources.ApplyResources(this.labelAboutPlatforms, "labelAboutPlatforms");
            this.labelAboutPlatforms.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelAboutPlatforms.Name = "labelAboutPlatforms";
            // 
            // buttonOfficialWeb
            // 
            resources.ApplyResources(this.buttonOfficialWeb, "buttonOfficialWeb");
            this.buttonOfficialWeb.FlatAppearance.BorderSize = 0;
            this.buttonOfficialWeb.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonOfficialWeb.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonOfficialWeb.ImageList = this.imageListOfficialWeb;
            this.buttonOfficialWeb.Name = "buttonOfficialWeb";
            this.buttonOfficialWeb.UseVisualStyleBackColor = true;
            this.buttonOfficialWeb.Click += new System.EventHandler(this.buttonOfficialWeb_Click);
            this.buttonOfficialWeb.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.buttonOfficialWeb.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // imageListOfficialWeb
            // 
            this.imageListOfficialWeb.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListOfficialWeb.ImageStream")));
            this.imageListOfficialWeb.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListOfficialWeb.Images.SetKeyName(0, "icon_web_normal.png");
            this.imageListOfficialWeb.Images.SetKeyName(1, "icon_web_over_pressed.png");
            // 
            // labelAboutTitle
            // 
            resources.ApplyResources(this.labelAboutTitle, "labelAboutTitle");
            this.labelAboutTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelAboutTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.labelAboutTitle.Name = "labelAboutTitle";
            // 
            // buttonAboutUpdate
            // 
            resources.ApplyResources(this.buttonAboutUpdate, "buttonAboutUpdate");
            this.buttonAboutUpdate.BackColor = System.Drawing.Color.Transparent;
            this.buttonAboutUpdate.FlatAppearance.BorderSize = 0;
            this.buttonAboutUpdate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonAboutUpdate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonAboutUpdate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(114)))), ((int)(((byte)(114)))));
            this.buttonAboutUpdate.ImageList = this.imageListUpdateButton;
            this.buttonAboutUpdate.Name = "buttonAboutUpdate";
            this.buttonAboutUpdate.UseVisualStyleBackColor = false;
            this.buttonAboutUpdate.Click += new System.EventHandler(this.buttonAboutUpdate_Click);
            this.buttonAboutUpdate.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.buttonAboutUpdate.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // imageListUpdateButton
            // 
            this.imageListUpdateButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListUpdateButton.ImageStream")));
            this.imageListUpdateButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListUpdateButton.Images.SetKeyName(0, "bt_update_normal.png");
            this.imageListUpdateButton.Images.SetKeyName(1, "bt_update_pressed.png");
            // 
            // buttonAppstore
            // 
            resources.ApplyResources(this.buttonAppstore, "buttonAppstore");
            this.buttonAppstore.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonAppstore.FlatAppearance.BorderSize = 0;
            this.buttonAppstore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonAppstore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonAppstore.ImageList = this.imageListAppStoreButton;
            this.buttonAppstore.Name = "buttonAppstore";
            this.buttonAppstore.UseVisualStyleBackColor = true;
            this.buttonAppstore.Click += new System.EventHandler(this.buttonAppstore_Click);
            this.buttonAppstore.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.buttonAppstore.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // imageListAppStoreButton
            // 
            this.imageListAppStoreButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAppStoreButton.ImageStream")));
            this.imageListAppStoreButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListAppStoreButton.Images.SetKeyName(0, "icon_appstore.png");
            this.imageListAppStoreButton.Images.SetKeyName(1, "icon_appstore_over_pressed.png");
            // 
            // buttonWindowsStore
            // 
            resources.ApplyResources(this.buttonWindowsStore, "buttonWindowsStore");
            this.buttonWindowsStore.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonWindowsStore.FlatAppearance.BorderSize = 0;
            this.buttonWindowsStore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonWindowsStore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonWindowsStore.ImageList = this.imageListWindowsStoreButton;
            this.buttonWindowsStore.Name = "buttonWindowsStore";
            this.buttonWindowsStore.UseVisualStyleBackColor = true;
            this.buttonWindowsStore.Click += new System.EventHandler(this.buttonWindowsStore_Click);
            this.buttonWindowsStore.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.buttonWindowsStore.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // imageListWindowsStoreButton
            // 
            this.imageListWindowsStoreButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListWindowsStoreButton.ImageStream")));
            this.imageListWindowsStoreButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListWindowsStoreButton.Images.SetKeyName(0, "ic_sa_download.png");
            this.imageListWindowsStoreButton.Images.SetKeyName(1, "ic_sa_dwonload_over_pressed.png");
            // 
            // buttonGooglePlay
            // 
            resources.ApplyResources(this.buttonGooglePlay, "buttonGooglePlay");
            this.buttonGooglePlay.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonGooglePlay.FlatAppearance.BorderSize = 0;
            this.buttonGooglePlay.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonGooglePlay.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonGooglePlay.ImageList = this.imageListGooglePlayButton;
            this.buttonGooglePlay.Name = "buttonGooglePlay";
            this.buttonGooglePlay.UseVisualStyleBackColor = true;
            this.buttonGooglePlay.Click += new System.EventHandler(this.buttonGooglePlay_Click);
            this.buttonGooglePlay.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.buttonGooglePlay.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // imageListGooglePlayButton
            // 
            this.imageListGooglePlayButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGooglePlayButton.ImageStream")));
            this.imageListGooglePlayButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListGooglePlayButton.Images.SetKeyName(0, "icon_playstore.png");
            this.imageListGooglePlayButton.Images.SetKeyName(1, "icon_playstore_over_pressed.png");
            // 
            // panelLeft
            // 
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelLeft.Controls.Add(this.tableLayoutTabButton);
            this.panelLeft.Name = "panelLeft";
            // 
            // tableLayoutTabButton
            // 
            resources.ApplyResources(this.tableLayoutTabButton, "tableLayoutTabButton");
            this.tableLayoutTabButton.Controls.Add(this.buttonAttachPolicy, 0, 0);
            this.tableLayoutTabButton.Controls.Add(this.buttonAbout, 0, 1);
            this.tableLayoutTabButton.Name = "tableLayoutTabButton";
            // 
            // buttonAttachPolicy
            // 
            resources.ApplyResources(this.buttonAttachPolicy, "buttonAttachPolicy");
            this.buttonAttachPolicy.FlatAppearance.BorderSize = 0;
            this.buttonAttachPolicy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(90)))), ((int)(((byte)(72)))));
            this.buttonAttachPolicy.Name = "buttonAttachPolicy";
            this.buttonAttachPolicy.UseVisualStyleBackColor = true;
            this.buttonAttachPolicy.Click += new System.EventHandler(this.buttonAttachPolicy_Click);
            // 
            // buttonAbout
            // 
            resources.ApplyResources(this.buttonAbout, "buttonAbout");
            this.buttonAbout.FlatAppearance.BorderSize = 0;
            this.buttonAbout.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(144)))), ((int)(((byte)(144)))));
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.UseVisualStyleBackColor = true;
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            // 
            // GeneralOptionForm
            // 
            this.AcceptButton = this.buttonGeneralOptionOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonGeneralOptionCancel;
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelOptionButtom);
            this.Controls.Add(this.panelAttach);
            this.Controls.Add(this.panelAbout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GeneralOptionForm";
            this.Load += new System.EventHandler(this.GeneralOptionForm_Load);
            this.panelOptionButtom.ResumeLayout(false);
            this.panelAttach.ResumeLayout(false);
            this.panelAttach.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelAbout.ResumeLayout(false);
            this.panelAbout.PerformLayout();
            this.panelLeft.ResumeLayout(false);
            this.tableLayoutTabButton.ResumeLayout(false);
            this.tableLayoutTabButton.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonGeneralOptionApply;
        private System.Windows.Forms.Panel panelOptionButtom;
        private System.Windows.Forms.Panel panelAttach;
        private System.Windows.Forms.Label labelAttachPolicyLimitMB;
        private System.Windows.Forms.TextBox textBoxAttachPolicyLimit;
        private System.Windows.Forms.RadioButton radioButtonAttachPolicyAsk;
        private System.Windows.Forms.RadioButton radioButtonAttachPolicyAll;
        private System.Windows.Forms.RadioButton radioButtonAttachPolicyLimit;
        private System.Windows.Forms.Panel panelAbout;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.TableLayoutPanel tableLayoutTabButton;
        private System.Windows.Forms.Button buttonAttachPolicy;
        private System.Windows.Forms.Button buttonAbout;
        private System.Windows.Forms.Label labelAboutTitle;
        private System.Windows.Forms.Label labelAboutVersion;
        private System.Windows.Forms.Label labelAboutPlatforms;
        private System.Windows.Forms.Button buttonAppstore;
        private System.Windows.Forms.Button buttonGooglePlay;
        private System.Windows.Forms.Button buttonWindowsStore;
        private System.Windows.Forms.Button buttonOfficialWeb;
        private System.Windows.Forms.Button buttonFAQ;
        private System.Windows.Forms.Button buttonContact;
        private System.Windows.Forms.LinkLabel linkLabelTermsPolicy;
        private System.Windows.Forms.ImageList imageListAppStoreButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelAttachPolicyTitle;
        private System.Windows.Forms.Button buttonAboutUpdate;
        private System.Windows.Forms.ImageList imageListGooglePlayButton;
        private System.Windows.Forms.ImageList imageListWindowsStoreButton;
        private System.Windows.Forms.ImageList imageListOfficialWeb;
        private System.Windows.Forms.ImageList imageListContact;
        private System.Windows.Forms.ImageList imageListFAQ;
        private Line line;
        private System.Windows.Forms.Button buttonGeneralOptionCancel;
        private System.Windows.Forms.ImageList imageListButtonGrey110;
        private System.Windows.Forms.Button buttonGeneralOptionOK;
        private System.Windows.Forms.ImageList imageListUpdateButton;
        private System.Windows.Forms.Label labelListLanguageTitle;
        private System.Windows.Forms.RadioButton radioButtonListLanguageKorean;
        private System.Windows.Forms.RadioButton radioButtonListLanguageEnglish;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton radioButtonListLanguageJapanese;
    }
}
