/*
 * Hosts a fixed grid of from–to range inputs, text filters and an output-unit radio choice, all
 * exposed as public fields for other code to read.
 */
using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderProofListNyukin : UserControl
    {
        public HeaderProofListNyukin()
        {
            // Creates every child control and wires its events; until this runs, the public
            // control fields are null.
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
