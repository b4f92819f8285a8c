/*
 * User control whose only setup is the InitializeComponent call.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderNyuryokuMitsumorisho : UserControl
    {
        public HeaderNyuryokuMitsumorisho()
        {
            // Child controls stay null until this call runs.
            InitializeComponent();
        }
    }
}
