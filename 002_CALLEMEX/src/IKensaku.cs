/*
 * Declares a search screen contract whose grid operations each take the target DataGridView, with
 * GetSelectedItem returning a DataSet.
 */
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public interface IKensaku
    {
        string Text { get; }

        UserControl GetDenpyoHeaderLayout();

        void InitHeader();

        void InitMeisai(DataGridView dv);

        void SearchDisplay(DataGridView dv);

        DataSet GetSelectedItem(DataGridView dv);
    }
}
