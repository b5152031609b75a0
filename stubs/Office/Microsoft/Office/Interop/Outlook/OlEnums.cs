// Stand-in for the Outlook interop enumerations the add-in uses.
namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Specifies the type of an attachment.
    /// </summary>
    public enum OlAttachmentType
    {
        olByValue = 1,
        olByReference = 4,
        olEmbeddeditem = 5,
        olOLE = 6,
    }

    /// <summary>
    /// Specifies how an inspector closes.
    /// </summary>
    public enum OlInspectorClose
    {
        olSave = 0,
        olDiscard = 1,
        olPromptForSave = 2,
    }
}
