// Stand-in for the Office interop type of this name: the base of Office's automation objects.
namespace Microsoft.Office.Core
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Base interface of Office automation objects.
    /// </summary>
    [ComImport]
    [Guid("000C0300-0000-0000-C000-000000000046")]
    public interface _IMsoDispObj
    {
    }
}
