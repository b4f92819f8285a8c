/*
 * Header panel with public backup program and parameter text boxes and a save dialog.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderDbBackup : UserControl
    {
        public HeaderDbBackup()
        {
            InitializeComponent();
        }
    }
}
