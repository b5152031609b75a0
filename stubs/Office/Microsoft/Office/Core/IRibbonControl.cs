// Stand-in for the Office interop type of this name (moved from the add-in, [TypeIdentifier] dropped).
namespace Microsoft.Office.Core
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface implemented by ribbon controls.
    /// </summary>
    [ComImport]
    [Guid("000C0395-0000-0000-C000-000000000046")]
    public interface IRibbonControl
    {
        /// <summary>
        /// Gets the control identifier.
        /// </summary>
        /// <returns>
        /// Control identifier.
        /// </returns>
        [DispId(1)]
        string Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Gets the context object that the control is a part of.
        /// </summary>
        /// <returns>
        /// Context object.
        /// </returns>
        [DispId(2)]
        object Context { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
}
