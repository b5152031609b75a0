/*
 * Holds the add-in's shared constants: size limits, token and file names, the native SDK key,
 * product identity, the working folder, web addresses, and the add-in version, which is read from
 * the running add-in's assembly when the type is first used.
 */
namespace BrileTor
{
    using System;
    using System.IO;

    public static class Constants
    {
        /// <summary>
        /// These are binary units: 1048576 = 1024 × 1024 and 1073741824 = 1024³, so SA_ATTACH_LIMIT
        /// works out to 10737418240 bytes.
        /// </summary>
        public const long MEGA_BYTE = 1048576L;
        public const long GIGA_BYTE = 1073741824L;
        /// <summary>
        /// 10 GiB.
        /// </summary>
        public const long SA_ATTACH_LIMIT = 10 * GIGA_BYTE;

        public const string SA_TOKEN_NAME = ".talsania-token";

        public const string SA_DUMMY_EXTENSION = ".talsania";

        public const string SA_SDK_KEY = "YOUR_SDK_API_KEY";
        public const string PR_ATTACH_DATA_BIN = "http://schemas.microsoft.com/mapi/proptag/0x37010102";

        /// <summary>
        /// TalsaNia.Init uses this value twice: as the profile-name option and as the app name
        /// handed to paprika_local_set_appinfo.
        /// </summary>
        public const string SA_PRODUCT_NAME = "TalsaNia for Outlook";
        public const string SA_INSTALLER_NAME = "TalsaNiaOutlookSetup.exe";
        public const string SA_DB_FILENAME = "talsania.db";
        /// <summary>
        /// Roaming application data folder with the TalsaNia\Outlook subfolder.
        /// </summary>
        public static readonly string SA_WORKING_DIR =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "TalsaNia", "Outlook");

        /// <summary>
        /// Evaluated once, during static initialization of Constants, so Globals.ThisAddIn must
        /// already be set when Constants is first touched. TalsaNia.Init converts the value with
        /// ToVersionCode before passing it to the native library.
        /// </summary>
        public static readonly Version SA_ADDIN_VERSION = Globals.ThisAddIn.GetType().Assembly.GetName().Version;

        public const string SA_APP_STORE_URL = "https://itunes.apple.com/app/apple-store/id596642855?mt=8";
        public const string SA_DOWNLOAD_PAGE_URL = "https://filedrop.example/web/page/download";
        public const string SA_UPDATE_URL = "http://update.filedrop.example/outlook/version.php";
        public const string SA_PLAY_STORE_URL = "https://play.google.com/store/apps/details?id=com.obrerio.android.talsania";
        public const string SA_OFFICIAL_WEB_URL = "https://filedrop.example";
        public const string SA_CONTACT_URL = "";
        public const string SA_FAQ_URL = "https://filedrop.example/web/page/faq";
        public const string SA_TERMS_URL = "https://filedrop.example/web/page/terms";
    }
}
