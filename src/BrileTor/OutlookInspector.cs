/*
 * Wraps one Outlook inspector window and the item it shows. The window's Close is always forwarded
 * to whatever WrapperClose delegate is set at that moment, and only mail items get attachment-add
 * and send events routed to the add-in's handlers.
 */
using Microsoft.Office.Interop.Outlook;

namespace BrileTor
{
    public class OutlookInspector
    {
        public MailItem Mail { get; private set; }
        public Inspector Window { get; private set; }

        public Tracker.InspectorWrapperClose WrapperClose { get; set; }

        public OutlookInspector(Inspector inspector)
        {
            Window = inspector;
            Mail = inspector.CurrentItem as MailItem;
            ((InspectorEvents_10_Event)Window).Close += () => WrapperClose?.Invoke(this);
            // Inspectors that show a non-mail item still report Close through the lambda above,
            // but get no mail event handlers.
            if (Mail == null)
                return;
            Mail.BeforeAttachmentAdd += Globals.ThisAddIn.MailItem_BeforeAttachmentAdd;
            ((ItemEvents_10_Event)Mail).Send += (ref bool cancel) => Globals.ThisAddIn.MailItem_Send(Mail, Window, ref cancel);
        }
    }
}
