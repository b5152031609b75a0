namespace BrileTor.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BrileTor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon application {
            get {
                object obj = ResourceManager.GetObject("application", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bt_disable_100 {
            get {
                object obj = ResourceManager.GetObject("bt_disable_100", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bt_disable_110 {
            get {
                object obj = ResourceManager.GetObject("bt_disable_110", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bt_grey_normal_100 {
            get {
                object obj = ResourceManager.GetObject("bt_grey_normal_100", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bt_grey_normal_110 {
            get {
                object obj = ResourceManager.GetObject("bt_grey_normal_110", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bt_grey_pressed_100 {
            get {
                object obj = ResourceManager.GetObject("bt_grey_pressed_100", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bt_grey_pressed_110 {
            get {
                object obj = ResourceManager.GetObject("bt_grey_pressed_110", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bt_light_grey_normal_110 {
            get {
                object obj = ResourceManager.GetObject("bt_light_grey_normal_110", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bt_light_grey_pressed_110 {
            get {
                object obj = ResourceManager.GetObject("bt_light_grey_pressed_110", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bt_red_normal_100 {
            get {
                object obj = ResourceManager.GetObject("bt_red_normal_100", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bt_red_pressed_100 {
            get {
                object obj = ResourceManager.GetObject("bt_red_pressed_100", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bt_update_normal {
            get {
                object obj = ResourceManager.GetObject("bt_update_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bt_update_pressed {
            get {
                object obj = ResourceManager.GetObject("bt_update_pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string DefaultFont {
            get {
                return ResourceManager.GetString("DefaultFont", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GeneralOptionForm_ApplySetting_Please_Restart_Msgbox {
            get {
                return ResourceManager.GetString("GeneralOptionForm_ApplySetting_Please_Restart_Msgbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GeneralOptionForm_Version {
            get {
                return ResourceManager.GetString("GeneralOptionForm_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ic_delete_forever_black_48 {
            get {
                object obj = ResourceManager.GetObject("ic_delete_forever_black_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ic_delete_forever_grey_48 {
            get {
                object obj = ResourceManager.GetObject("ic_delete_forever_grey_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ic_menu_files {
            get {
                object obj = ResourceManager.GetObject("ic_menu_files", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ic_menu_files_32 {
            get {
                object obj = ResourceManager.GetObject("ic_menu_files_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ic_menu_folders {
            get {
                object obj = ResourceManager.GetObject("ic_menu_folders", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ic_menu_folders_32 {
            get {
                object obj = ResourceManager.GetObject("ic_menu_folders_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ic_menu_settings {
            get {
                object obj = ResourceManager.GetObject("ic_menu_settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ic_menu_settings_32 {
            get {
                object obj = ResourceManager.GetObject("ic_menu_settings_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ic_sa_download {
            get {
                object obj = ResourceManager.GetObject("ic_sa_download", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ic_sa_dwonload_over_pressed {
            get {
                object obj = ResourceManager.GetObject("ic_sa_dwonload_over_pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ic_sa_list {
            get {
                object obj = ResourceManager.GetObject("ic_sa_list", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_appstore {
            get {
                object obj = ResourceManager.GetObject("icon_appstore", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_appstore_over_pressed {
            get {
                object obj = ResourceManager.GetObject("icon_appstore_over_pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_contact_over_normal {
            get {
                object obj = ResourceManager.GetObject("icon_contact_over_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_contact_over_pressed {
            get {
                object obj = ResourceManager.GetObject("icon_contact_over_pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_faq_normal {
            get {
                object obj = ResourceManager.GetObject("icon_faq_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_faq_over_pressed {
            get {
                object obj = ResourceManager.GetObject("icon_faq_over_pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_playstore {
            get {
                object obj = ResourceManager.GetObject("icon_playstore", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_playstore_over_pressed {
            get {
                object obj = ResourceManager.GetObject("icon_playstore_over_pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_web_normal {
            get {
                object obj = ResourceManager.GetObject("icon_web_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_web_over_pressed {
            get {
                object obj = ResourceManager.GetObject("icon_web_over_pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ItemSend_Append_Filelist_Failed_Msgbox {
            get {
                return ResourceManager.GetString("ItemSend_Append_Filelist_Failed_Msgbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ItemSend_Attaching_File_Msgbox {
            get {
                return ResourceManager.GetString("ItemSend_Attaching_File_Msgbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ItemSend_Fetching_Key_Msgbox {
            get {
                return ResourceManager.GetString("ItemSend_Fetching_Key_Msgbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap loading {
            get {
                object obj = ResourceManager.GetObject("loading", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Mail_FileList_DateTime_FormatString {
            get {
                return ResourceManager.GetString("Mail_FileList_DateTime_FormatString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Mail_FileList_Download_Link_Title {
            get {
                return ResourceManager.GetString("Mail_FileList_Download_Link_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Mail_FileList_Expiration_String {
            get {
                return ResourceManager.GetString("Mail_FileList_Expiration_String", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Mail_FileList_More_String {
            get {
                return ResourceManager.GetString("Mail_FileList_More_String", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Mail_FileList_Title {
            get {
                return ResourceManager.GetString("Mail_FileList_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Mail_FileList_Total_Info {
            get {
                return ResourceManager.GetString("Mail_FileList_Total_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Mail_FileList_Total_Title {
            get {
                return ResourceManager.GetString("Mail_FileList_Total_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Mail_FileList_Try_It_Now {
            get {
                return ResourceManager.GetString("Mail_FileList_Try_It_Now", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string MailItem_AttachmentAdd_Maximum_Attachment_Size_Exceed {
            get {
                return ResourceManager.GetString("MailItem_AttachmentAdd_Maximum_Attachment_Size_Exceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReUploadForm_Column_Header_Files {
            get {
                return ResourceManager.GetString("ReUploadForm_Column_Header_Files", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReUploadForm_Column_Header_Size {
            get {
                return ResourceManager.GetString("ReUploadForm_Column_Header_Size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReUploadForm_Column_Header_Time {
            get {
                return ResourceManager.GetString("ReUploadForm_Column_Header_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReUploadForm_Files_More {
            get {
                return ResourceManager.GetString("ReUploadForm_Files_More", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReUploadForm_FilesAreDeletedOrChanged {
            get {
                return ResourceManager.GetString("ReUploadForm_FilesAreDeletedOrChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReUploadForm_NoItemsToShow {
            get {
                return ResourceManager.GetString("ReUploadForm_NoItemsToShow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReUploadForm_Title {
            get {
                return ResourceManager.GetString("ReUploadForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Ribbon_AttachFile_Dialog_FileFilter {
            get {
                return ResourceManager.GetString("Ribbon_AttachFile_Dialog_FileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Ribbon_AttachFile_Dialog_Title {
            get {
                return ResourceManager.GetString("Ribbon_AttachFile_Dialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Ribbon_AttachFile_FilesizeExceedServerLimit {
            get {
                return ResourceManager.GetString("Ribbon_AttachFile_FilesizeExceedServerLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Ribbon_AttachFile_Screentip {
            get {
                return ResourceManager.GetString("Ribbon_AttachFile_Screentip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Ribbon_AttachFile_Supertip {
            get {
                return ResourceManager.GetString("Ribbon_AttachFile_Supertip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Ribbon_AttachFile_Title {
            get {
                return ResourceManager.GetString("Ribbon_AttachFile_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Ribbon_AttachFolder_Dialog_Title {
            get {
                return ResourceManager.GetString("Ribbon_AttachFolder_Dialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Ribbon_AttachFolder_No_File_Selected {
            get {
                return ResourceManager.GetString("Ribbon_AttachFolder_No_File_Selected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Ribbon_AttachFolder_Screentip {
            get {
                return ResourceManager.GetString("Ribbon_AttachFolder_Screentip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Ribbon_AttachFolder_Supertip {
            get {
                return ResourceManager.GetString("Ribbon_AttachFolder_Supertip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Ribbon_AttachFolder_Title {
            get {
                return ResourceManager.GetString("Ribbon_AttachFolder_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Ribbon_Options_Screentip {
            get {
                return ResourceManager.GetString("Ribbon_Options_Screentip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Ribbon_Options_Supertip {
            get {
                return ResourceManager.GetString("Ribbon_Options_Supertip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Ribbon_Options_Title {
            get {
                return ResourceManager.GetString("Ribbon_Options_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Ribbon_Options_Update_Open_File_Failed {
            get {
                return ResourceManager.GetString("Ribbon_Options_Update_Open_File_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap sa_favicon_16 {
            get {
                object obj = ResourceManager.GetObject("sa_favicon_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon sa_favicon_161 {
            get {
                object obj = ResourceManager.GetObject("sa_favicon_161", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap sa_favicon_32 {
            get {
                object obj = ResourceManager.GetObject("sa_favicon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon sa_favicon_321 {
            get {
                object obj = ResourceManager.GetObject("sa_favicon_321", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TalsaNia_ServiceName {
            get {
                return ResourceManager.GetString("TalsaNia_ServiceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ThisAddIn_Application_Quit_Uploading_Files_Msgbox {
            get {
                return ResourceManager.GetString("ThisAddIn_Application_Quit_Uploading_Files_Msgbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ThisAddIn_Startup_Loading_TalsaNia_Module_Failed {
            get {
                return ResourceManager.GetString("ThisAddIn_Startup_Loading_TalsaNia_Module_Failed", resourceCulture);
            }
        }
    }
}
