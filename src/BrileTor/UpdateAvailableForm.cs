/*
 * Dialog whose layout, buttons and hover images are all built by InitializeComponent.
 */
using System.Windows.Forms;

namespace BrileTor
{
    public partial class UpdateAvailableForm : Form
    {
        public UpdateAvailableForm()
        {
            InitializeComponent();
        }
    }
}
