// Stand-in for the Outlook interop types of the application: _Application, its events and Application.
namespace Microsoft.Office.Interop.Outlook
{
    using System.Runtime.InteropServices;
    using Microsoft.Office.Core;

    /// <summary>
    /// The Outlook application.
    /// </summary>
    [ComImport]
    [Guid("00063001-0000-0000-C000-000000000046")]
    public interface _Application
    {
        /// <summary>
        /// Gets the open inspectors.
        /// </summary>
        Inspectors Inspectors { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Gets the language settings of Office.
        /// </summary>
        LanguageSettings LanguageSettings { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Gets the version number, such as "16.0.0.0".
        /// </summary>
        string Version { [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Gets the topmost explorer.
        /// </summary>
        Explorer ActiveExplorer();

        /// <summary>
        /// Gets the topmost inspector, or null.
        /// </summary>
        Inspector ActiveInspector();
    }

    /// <summary>
    /// Events of the application.
    /// </summary>
    [ComImport]
    [Guid("0006304E-0000-0000-C000-000000000046")]
    public interface ApplicationEvents_11_Event
    {
        event ApplicationEvents_11_ItemSendEventHandler ItemSend;

        event ApplicationEvents_11_QuitEventHandler Quit;
    }

    /// <summary>
    /// The application: its members and its events.
    /// </summary>
    [ComImport]
    [Guid("0006F03A-0000-0000-C000-000000000046")]
    public interface Application : _Application, ApplicationEvents_11_Event
    {
    }
}
