// Stand-in for the Office interop type of this name (moved from the add-in, [TypeIdentifier] dropped).
namespace Microsoft.Office.Interop.Outlook
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// You can add an event handler procedure for the Microsoft Office Outlook Quit event.  This event occurs when the Outlook item is quit.
    /// </summary>
    public delegate void ApplicationEvents_11_QuitEventHandler();
}
