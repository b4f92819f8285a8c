/*
 * Declares a user control whose designer half lays out from/to inputs for numbers, dates and
 * amounts, code text boxes, and an output-unit choice between two radio buttons.
 */
using System;
using System.Windows.Forms;
using Npgsql;

namespace CALLEMEX
{
    public partial class HeaderProofListUkeharai : UserControl
    {
        public HeaderProofListUkeharai()
        {
            // Creates and places every public input control; those fields stay null until this
            // call returns.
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
