/*
 * Builds the header's controls, declared in HeaderNyuryokuFurikae.Designer.cs.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderNyuryokuFurikae : UserControl
    {
        public HeaderNyuryokuFurikae()
        {
            InitializeComponent();
        }
    }
}
