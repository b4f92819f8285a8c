/*
 * User control whose constructor only runs the designer-generated setup.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderNyuryokuGenka : UserControl
    {
        public HeaderNyuryokuGenka()
        {
            // Must run first so that designer-built child controls exist afterwards.
            InitializeComponent();
        }
    }
}
