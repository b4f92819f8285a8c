/*
 * Header panel with public restore program and parameter text boxes and an open dialog.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderDbRestore : UserControl
    {
        public HeaderDbRestore()
        {
            InitializeComponent();
        }
    }
}
