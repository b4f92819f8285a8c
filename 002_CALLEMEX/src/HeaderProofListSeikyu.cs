/*
 * Search panel whose public input fields are laid out by InitializeComponent; the designer wires
 * the empty handlers below to two date pickers, a label click and Load.
 */
using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderProofListSeikyu : UserControl
    {
        public HeaderProofListSeikyu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to the creation-date start picker's ValueChanged, despite its name.
        /// </summary>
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
