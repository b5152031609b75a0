// Stand-in for the Word interop types the add-in's colour helpers use: Font, Border and WdColor.
namespace Microsoft.Office.Interop.Word
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// A Word colour as a BGR integer.
    /// </summary>
    public enum WdColor
    {
        wdColorAutomatic = -16777216,
        wdColorBlack = 0,
    }

    /// <summary>
    /// Character formatting.
    /// </summary>
    [ComImport]
    [Guid("000209F5-0000-0000-C000-000000000046")]
    public interface Font
    {
        WdColor Color { get; set; }
    }

    /// <summary>
    /// A border of an object.
    /// </summary>
    [ComImport]
    [Guid("000209D0-0000-0000-C000-000000000046")]
    public interface Border
    {
        WdColor Color { get; set; }
    }
}
