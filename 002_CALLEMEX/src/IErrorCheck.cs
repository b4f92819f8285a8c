/*
 * Declares a check screen tied to a FormErrorCheck dialog through a settable property; its grid
 * operations take the DataGridView to act on, and EnableToroku is read-only.
 */
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public interface IErrorCheck
    {
        string Text { get; }

        FormErrorCheck ErrorCheckDlg { get; set; }

        UserControl GetDenpyoHeaderLayout();

        void InitHeader();

        void InitMeisai(DataGridView dv);

        DataSet GetSelectedItem(DataGridView dv);

        void CheckError(DataGridView dv);

        void CodeComplete(DataGridView dv);

        bool EnableToroku { get; }

        void UpdateDenpyo();
    }
}
