/*
 * A plain black control, 200 by 2 pixels by default, drawn as a rule.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor
{
    class Line : Control
    {
        protected override Size DefaultSize => new Size(200, 2);

        public Line()
        {
            BackColor = Color.Black;
        }
    }
}
