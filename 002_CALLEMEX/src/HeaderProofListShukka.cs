/*
 * UserControl whose designer-built layout holds From/To range inputs and a per-slip or per-line
 * output choice.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderProofListShukka : UserControl
    {
        public HeaderProofListShukka()
        {
            // Creates and positions all child controls; public fields are null before this call.
            InitializeComponent();
        }
    }
}
