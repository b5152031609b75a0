// Stand-in for the Outlook interop type of this name.
namespace Microsoft.Office.Interop.Outlook
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Reads MAPI properties of an item by schema name.
    /// </summary>
    [ComImport]
    [Guid("0006302D-0000-0000-C000-000000000046")]
    public interface PropertyAccessor
    {
        /// <summary>
        /// Gets the value of the property named by SchemaName; a variant, so it comes back as dynamic
        /// (PR_ATTACH_DATA_BIN gives the attachment's bytes).
        /// </summary>
        dynamic GetProperty([In, MarshalAs(UnmanagedType.BStr)] string SchemaName);
    }
}
