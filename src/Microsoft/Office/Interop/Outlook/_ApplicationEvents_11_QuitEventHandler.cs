namespace Microsoft.Office.Interop.Outlook
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// You can add an event handler procedure for the Microsoft Office Outlook Quit event.  This event occurs when the Outlook item is quit.
    /// </summary>
    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.ApplicationEvents_11_QuitEventHandler")]
    public delegate void ApplicationEvents_11_QuitEventHandler();
}
