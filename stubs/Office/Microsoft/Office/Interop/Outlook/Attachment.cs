// Stand-in for the Office interop type of this name (moved from the add-in, [TypeIdentifier] dropped).
namespace Microsoft.Office.Interop.Outlook
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// You can access an Attachment in Outlook through the Attachments collection.
    /// </summary>
    [ComImport]
    [Guid("00063007-0000-0000-C000-000000000046")]
    public interface Attachment
    {
        /// <summary>
        /// Gets the parent object of the specified object.
        /// </summary>
        /// <returns>
        /// Returns an Object representing the parent object of the specified object.
        /// </returns>
        [DispId(113)]
        object Parent { [DispId(113), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Gets or sets the display name of the specified object.
        /// </summary>
        /// <returns>
        /// Returns a String representing the display name of the specified object.
        /// </returns>
        [DispId(0x3001)]
        string DisplayName { [DispId(0x3001), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x3001), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Gets the base name of the specified operating system file.
        /// </summary>
        /// <returns>
        /// The base name of the specified operating system file.
        /// </returns>
        [DispId(0x3704)]
        string FileName { [DispId(0x3704), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Gets the type of the attachment.
        /// </summary>
        /// <returns>
        /// Type of attachment.
        /// </returns>
        [DispId(0x3705)]
        OlAttachmentType Type { [DispId(0x3705), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Deletes an attachment from the Attachments collection.
        /// </summary>
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();

        /// <summary>
        /// Saves an attachment to a file.
        /// </summary>
        /// <param name="Path">
        /// Path and filename of the file to which to save the attachment.
        /// </param>
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveAsFile([In, MarshalAs(UnmanagedType.BStr)] string Path);

        /// <summary>
        /// Gets the PropertyAccessor object for the attachment.
        /// Read-only.
        /// </summary>
        [DispId(0xfafd)]
        PropertyAccessor PropertyAccessor { [DispId(0xfafd), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Gets the size, in bytes, of the specified object.
        /// </summary>
        [DispId(0xfbe9)]
        int Size { [DispId(0xfbe9), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
