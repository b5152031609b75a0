// Stand-in for the Office interop type of this name (moved from the add-in, [TypeIdentifier] dropped).
namespace Microsoft.Office.Core
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Object returned by CreateRibbonUI method.
    /// </summary>
    [ComImport]
    [Guid("000C03A7-0000-0000-C000-000000000046")]
    public interface IRibbonUI
    {
        /// <summary>
        /// Invalidates the specified control and invokes the appropriate callback procedure.
        /// </summary>
        /// <param name="ControlID">
        /// Control identifier.
        /// </param>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void InvalidateControl([In, MarshalAs(UnmanagedType.BStr)] string ControlID);
    }
}
