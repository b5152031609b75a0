// Stand-in for the Office interop type of this name (moved from the add-in, [TypeIdentifier] dropped).
namespace Microsoft.Office.Core
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provides access to declarative customizations for the Ribbon.
    /// </summary>
    [ComImport]
    [Guid("000C0396-0000-0000-C000-000000000046")]
    public interface IRibbonExtensibility
    {
        /// <summary>
        /// Gets a raw XML string that represents a set of Ribbon customizations.
        /// </summary>
        /// <returns>
        /// Ribbon customization.
        /// </returns>
        /// <param name="RibbonID">
        /// Identifier for the Ribbon.
        /// </param>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCustomUI([In, MarshalAs(UnmanagedType.BStr)] string RibbonID);
    }
}
