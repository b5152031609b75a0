/*
 * Checks Ribbon's XML and text callbacks without Outlook. GetCustomUI returns markup for the
 * compose and explorer ribbon ids and an empty string for appointments. The label, screentip and
 * supertip getters pick a resource by the end of the control id.
 */
using BrileTor.Properties;
using Microsoft.Office.Core;
using Xunit;

namespace BrileTor.Tests
{
    public class RibbonTests
    {
        /// <summary>
        /// A minimal IRibbonControl with no context, which is enough for the id-based lookups.
        /// </summary>
        private class Control : IRibbonControl
        {
            public string Id { get; set; }
            public object Context => null;
        }

        [Fact]
        public void GetCustomUIGivesTheComposeAndExplorerRibbonsAndNothingElse()
        {
            var ribbon = new Ribbon();
            Assert.Contains("onAction=\"AttachFileBuiltIn_Click\"", ribbon.GetCustomUI("Microsoft.Outlook.Mail.Compose"));
            Assert.Contains("id=\"buttonExplorerOption\"", ribbon.GetCustomUI("Microsoft.Outlook.Explorer"));
            Assert.Equal("", ribbon.GetCustomUI("Microsoft.Outlook.Appointment"));
        }

        [Fact]
        public void LabelsAndTipsAreMatchedByIdSuffix()
        {
            var ribbon = new Ribbon();
            Assert.Equal(Resources.Ribbon_AttachFile_Title, ribbon.GetLabelFromRes(new Control { Id = "buttonInlineAttachFile" }));
            Assert.Equal(Resources.Ribbon_AttachFolder_Screentip, ribbon.GetScreentipFromRes(new Control { Id = "buttonAttachFolder" }));
            Assert.Equal(Resources.Ribbon_Options_Supertip, ribbon.GetSupertipFromRes(new Control { Id = "buttonExplorerOption" }));
            // An id that contains AttachFile but ends differently gets no label.
            Assert.Null(ribbon.GetLabelFromRes(new Control { Id = "buttonAttachFileNow" }));
        }
    }
}
