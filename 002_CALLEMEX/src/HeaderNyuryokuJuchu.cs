/*
 * Header input control; the constructor runs InitializeComponent, which creates, positions and
 * adds its labels and fields.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderNyuryokuJuchu : UserControl
    {
        public HeaderNyuryokuJuchu()
        {
            InitializeComponent();
        }
    }
}
