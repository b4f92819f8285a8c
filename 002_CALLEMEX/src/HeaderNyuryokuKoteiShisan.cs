/*
 * A user control with no logic of its own here; construction only runs InitializeComponent.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderNyuryokuKoteiShisan : UserControl
    {
        public HeaderNyuryokuKoteiShisan()
        {
            InitializeComponent();
        }
    }
}
