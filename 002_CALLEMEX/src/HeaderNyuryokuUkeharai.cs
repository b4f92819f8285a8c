/*
 * Constructor only runs InitializeComponent, which builds the labeled header fields and exposes
 * them as public controls.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderNyuryokuUkeharai : UserControl
    {
        public HeaderNyuryokuUkeharai()
        {
            InitializeComponent();
        }
    }
}
