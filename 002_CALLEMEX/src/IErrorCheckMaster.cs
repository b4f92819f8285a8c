/*
 * Mirrors the check contract for master data, paired with FormErrorCheckMaster, with UpdateMaster
 * returning nothing and, unlike IErrorCheck, no CodeComplete member.
 */
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public interface IErrorCheckMaster
    {
        string Text { get; }

        FormErrorCheckMaster ErrorCheckDlg { get; set; }

        UserControl GetDenpyoHeaderLayout();

        void InitHeader();

        void InitMeisai(DataGridView dv);

        DataSet GetSelectedItem(DataGridView dv);

        void CheckError(DataGridView dv);

        bool EnableToroku { get; }

        void UpdateMaster();
    }
}
