/*
 * Declares a master input contract whose Validate returns separate error and alert tables through
 * out parameters, and whose UpdateMaster returns a DataSet.
 */
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public interface IMasterNyuryoku
    {
        string GetKinoCd();

        string Title { get; }

        UserControl GetMasterHeaderLayout();

        void InitHeader();

        void InitMeisai(DataGridView dv);

        void Validate(out DataTable errDt, out DataTable altDt);

        DataSet UpdateMaster();
    }
}
