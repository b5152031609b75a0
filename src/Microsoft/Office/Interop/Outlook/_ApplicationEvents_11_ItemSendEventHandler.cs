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
    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.ApplicationEvents_11_ItemSendEventHandler")]
    public delegate void ApplicationEvents_11_ItemSendEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Item, [In, Out] ref bool Cancel);
}
