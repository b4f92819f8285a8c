/*
 * An empty user control whose constructor only runs InitializeComponent to build its child
 * controls.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderDispQrCode : UserControl
    {
        public HeaderDispQrCode()
        {
            InitializeComponent();
        }
    }
}
