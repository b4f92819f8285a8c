/*
 * Provides a user control of filter inputs (from/to ranges, code boxes and an output-unit radio
 * group), exposed as public fields for other code to read.
 */
using System;
using System.Windows.Forms;


namespace CALLEMEX
{
    public partial class HeaderProofListMitsumori : UserControl
    {

        public HeaderProofListMitsumori()
        {
            // Must run before any control field is touched, since it creates every control and
            // wires the handlers below.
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

        private void HeaderProofListJuchu_Load(object sender, EventArgs e)
        {

        }
    }
}
