/*
 * Builds a header control holding search filters on the left and read-only details of the chosen
 * payment on the right.
 */
using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderShukkinKeshikomi : UserControl
    {
        public HeaderShukkinKeshikomi()
        {
            // Must run first: the public control fields stay null until this call creates them.
            InitializeComponent();
        }

        private void dateTimePickerMaukeNyukinYoteibiFr_ValueChanged(object sender, EventArgs e)
        {

        }

        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void dateTimePickerMaukeNyukinYoteibiTo_ValueChanged(object sender, EventArgs e)
        {

        }
    }
}
