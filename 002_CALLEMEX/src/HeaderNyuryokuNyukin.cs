/*
 * User control whose constructor only builds the header's labels, text boxes and date picker.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderNyuryokuNyukin : UserControl
    {
        public HeaderNyuryokuNyukin()
        {
            // Assigns the public control fields, which stay null until this runs.
            InitializeComponent();
        }
    }
}
