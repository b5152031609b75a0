using System.Windows.Forms;

namespace BrileTor
{
    public partial class NoUpdateForm : Form
    {
        /// <summary>
        /// Says the add-in is up to date; OK closes the dialog.
        /// </summary>
        public NoUpdateForm()
        {
            InitializeComponent();
        }
    }
}
