/*
 * Sales list header control; the constructor only builds the designer layout, whose controls are
 * public fields.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public partial class HeaderNyuryokuUriageIchiran : UserControl
    {
        public HeaderNyuryokuUriageIchiran()
        {
            InitializeComponent();
        }
    }
}
