/*
 * Constructor only runs InitializeComponent, so the control's whole setup comes from it.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderNyuryokuHatchu : UserControl
    {
        public HeaderNyuryokuHatchu()
        {
            InitializeComponent();
        }
    }
}
