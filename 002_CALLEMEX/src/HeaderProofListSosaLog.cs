/*
 * Filter panel of a date-time range and two text fields, built only by InitializeComponent.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderProofListSosaLog : UserControl
    {
        public HeaderProofListSosaLog()
        {
            InitializeComponent();
        }
    }
}
