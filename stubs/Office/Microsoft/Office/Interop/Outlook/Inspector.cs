// Stand-in for the Outlook interop types of a compose window: Inspector, Inspectors and their events.
namespace Microsoft.Office.Interop.Outlook
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The window in which an item is displayed.
    /// </summary>
    [ComImport]
    [Guid("00063005-0000-0000-C000-000000000046")]
    public interface _Inspector
    {
        /// <summary>
        /// Gets the item shown in the inspector.
        /// </summary>
        object CurrentItem { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Closes the inspector, saving the item as SaveMode says.
        /// </summary>
        void Close([In] OlInspectorClose SaveMode);
    }

    /// <summary>
    /// Occurs when the inspector closes.
    /// </summary>
    public delegate void InspectorEvents_10_CloseEventHandler();

    /// <summary>
    /// Events of an inspector.
    /// </summary>
    [ComImport]
    [Guid("0006302A-0000-0000-C000-000000000046")]
    public interface InspectorEvents_10_Event
    {
        event InspectorEvents_10_CloseEventHandler Close;
    }

    /// <summary>
    /// An inspector: its members and its events.
    /// </summary>
    [ComImport]
    [Guid("00063058-0000-0000-C000-000000000046")]
    public interface Inspector : _Inspector, InspectorEvents_10_Event
    {
    }

    /// <summary>
    /// Occurs when a new inspector opens.
    /// </summary>
    public delegate void InspectorsEvents_NewInspectorEventHandler([In, MarshalAs(UnmanagedType.Interface)] Inspector Inspector);

    /// <summary>
    /// The open inspectors.
    /// </summary>
    [ComImport]
    [Guid("00063008-0000-0000-C000-000000000046")]
    public interface Inspectors
    {
        event InspectorsEvents_NewInspectorEventHandler NewInspector;
    }
}
