/*
 * A label that keeps its size at the measured width and height of its text, dropping the padding
 * that TextRenderer adds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor
{
    public class NoPaddingLabel : Label
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // AutoSize is turned off so the base label does not resize over the size set here.
            this.AutoSize = false;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.Size = GetTextSize();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Any resize is overridden, so the label's size always follows its text.
            this.Size = GetTextSize();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Size = GetTextSize();
        }

        private Size GetTextSize()
        {
            var dotSize = TextRenderer.MeasureText(".", this.Font);
            // The text is measured with a trailing "." and the width of "." alone is subtracted.
            // This cancels the padding and keeps trailing spaces in the width.
            var textSize = TextRenderer.MeasureText(this.Text + ".", this.Font);

            return new Size(textSize.Width - dotSize.Width, textSize.Height);
        }
    }
}
