// Stand-in for the Office interop type of this name (moved from the add-in, [TypeIdentifier] dropped).
namespace Microsoft.Office.Interop.Outlook
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// You can access attachments for a given Item or Document Template through the Attachments collection.
    /// </summary>
    [ComImport, DefaultMember("Item")]
    [Guid("0006303C-0000-0000-C000-000000000046")]
    public interface Attachments : IEnumerable
    {
        /// <summary>
        /// Creates a new Attachment object and appends the attachment to the Attachments collection.  This method supports parameterized properties.
        /// </summary>
        /// <param name="Source">
        /// A string that represents the full file system path to the file or document that should be added as an attachment; or the binary content that comprises the attachment.  If this property represents binary content, then it must be in array format.  For an e-mail message, a path on either the server or the client side can be used.  (See the Type property.)
        /// </param>
        /// <param name="Type">
        /// Optional.  A constant that represents the type of attachment.  Default is olByValue.
        /// </param>
        /// <param name="Position">
        /// Optional.  A variant that specifies where in the main message body the attachment should appear.  Can be an integer that specifies the character position of the end of message text, or a string that specifies a bookmark indentifying the insertion point.  (Bookmarks are not supported for Outlook rich text e-mail messages.)  If no position is specified and the type of added attachment is olByValue, the attachment os added (to the end of the collection).  This parameter is ignored if the type of added attachment is olEmbeddeditem.
        /// </param>
        /// <param name="DisplayName">
        /// Optional.  A string that represents how the attachment should appear in the e-mail message.  If DisplayName is omitted and the attachment is a file, the file name is used.
        /// </param>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        Attachment Add([In, MarshalAs(UnmanagedType.Struct)] object Source, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Type, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Position, [In, Optional, MarshalAs(UnmanagedType.Struct)] object DisplayName);
    }
}
