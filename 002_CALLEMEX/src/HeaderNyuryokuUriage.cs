/*
 * User control whose constructor only builds the layout from its designer file.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderNyuryokuUriage : UserControl
    {
        public HeaderNyuryokuUriage()
        {
            InitializeComponent();
        }
    }
}
