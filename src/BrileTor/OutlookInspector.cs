using Microsoft.Office.Interop.Outlook;

namespace BrileTor
{
    public class OutlookInspector
    {
        public MailItem Mail { get; private set; }
        public Inspector Window { get; private set; }

        public Tracker.InspectorWrapperClose WrapperClose { get; set; }
    }
}
