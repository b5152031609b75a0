// Stand-in for the Office interop type of this name (moved from the add-in, [TypeIdentifier] dropped).
namespace Microsoft.Office.Interop.Outlook
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// You can add an event handler procedure for the Office Outlook ItemSend event.  This event occurs when an item is about to be sent.
    /// </summary>
    /// <param name="Item">
    /// An object reference to the item ( such as a calendar, contact, distribution list, journal, mail, note, post, or task ) to be sent.
    /// </param>
    /// <param name="Cancel">
    /// True if the event is to be canceled; otherwise, False.
    /// </param>
    public delegate void ApplicationEvents_11_ItemSendEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Item, [In, Out] ref bool Cancel);
}
