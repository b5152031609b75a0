// Stand-in for the Outlook interop types of the main window: _Explorer, its events and Explorer.
namespace Microsoft.Office.Interop.Outlook
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The main window that shows a folder.
    /// </summary>
    [ComImport]
    [Guid("00063003-0000-0000-C000-000000000046")]
    public interface _Explorer
    {
        /// <summary>
        /// Gets the inline reply open in the reading pane, or null.
        /// </summary>
        object ActiveInlineResponse { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }

    /// <summary>
    /// Events of the explorer.
    /// </summary>
    [ComImport]
    [Guid("0006300F-0000-0000-C000-000000000046")]
    public interface ExplorerEvents_10_Event
    {
        event ExplorerEvents_10_InlineResponseEventHandler InlineResponse;
    }

    /// <summary>
    /// An explorer: its members and its events.
    /// </summary>
    [ComImport]
    [Guid("00063050-0000-0000-C000-000000000046")]
    public interface Explorer : _Explorer, ExplorerEvents_10_Event
    {
    }
}
