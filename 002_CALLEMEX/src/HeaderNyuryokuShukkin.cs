/*
 * User control whose constructor does nothing but call InitializeComponent.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderNyuryokuShukkin : UserControl
    {
        public HeaderNyuryokuShukkin()
        {
            InitializeComponent();
        }
    }
}
