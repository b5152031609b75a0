namespace Microsoft.Office.Interop.Outlook
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Handler for the event raised when an inline response opens in the reading pane.
    /// </summary>
    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.ExplorerEvents_10_InlineResponseEventHandler")]
    public delegate void ExplorerEvents_10_InlineResponseEventHandler([MarshalAs(UnmanagedType.IDispatch)] object Item);
}
