// Stand-in for the Outlook interop types of a mail item: _MailItem, its events and MailItem.
namespace Microsoft.Office.Interop.Outlook
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Properties and methods of a mail message.
    /// </summary>
    [ComImport]
    [Guid("00063034-0000-0000-C000-000000000046")]
    public interface _MailItem
    {
        /// <summary>
        /// Gets the attachments of the mail.
        /// </summary>
        Attachments Attachments { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Gets or sets the HTML body of the mail.
        /// </summary>
        string HTMLBody { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Sends the mail.
        /// </summary>
        void Send();
    }

    /// <summary>
    /// Occurs when the item is sent; setting Cancel stops the send.
    /// </summary>
    public delegate void ItemEvents_10_SendEventHandler([In, Out] ref bool Cancel);

    /// <summary>
    /// Occurs before an attachment is added to the item; setting Cancel stops the add.
    /// </summary>
    public delegate void ItemEvents_10_BeforeAttachmentAddEventHandler([In, MarshalAs(UnmanagedType.Interface)] Attachment Attachment, [In, Out] ref bool Cancel);

    /// <summary>
    /// Events of an item.
    /// </summary>
    [ComImport]
    [Guid("0006302B-0000-0000-C000-000000000046")]
    public interface ItemEvents_10_Event
    {
        event ItemEvents_10_SendEventHandler Send;

        event ItemEvents_10_BeforeAttachmentAddEventHandler BeforeAttachmentAdd;
    }

    /// <summary>
    /// A mail message: its members and its events.
    /// </summary>
    [ComImport]
    [Guid("00061033-0000-0000-C000-000000000046")]
    public interface MailItem : _MailItem, ItemEvents_10_Event
    {
    }
}
