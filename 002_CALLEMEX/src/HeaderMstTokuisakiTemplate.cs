/*
 * User control whose labels and public text boxes are all created and laid out by
 * InitializeComponent.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderMstTokuisakiTemplate : UserControl
    {
        public HeaderMstTokuisakiTemplate()
        {
            // Runs first, so the public text box fields are non-null before any caller reads or
            // fills them.
            InitializeComponent();
        }
    }
}
