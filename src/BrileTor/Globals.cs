namespace BrileTor
{
    /// <summary>
    /// The add-in and the runtime's factory, set when the runtime constructs and initializes ThisAddIn.
    /// </summary>
    internal sealed partial class Globals
    {
        private Globals()
        {
        }

        internal static ThisAddIn ThisAddIn { get; set; }

        internal static global::Microsoft.Office.Tools.Outlook.Factory Factory { get; set; }
    }
}
