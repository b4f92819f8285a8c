/*
 * Declares a list screen contract whose GetData returns one DataTable, alongside header and grid
 * setup.
 */
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public interface IProofList
    {
        string GetKinoCd();

        string Title { get; }

        UserControl GetHeaderLayout();

        void InitHeader();

        void InitMeisai(DataGridView dv);

        DataTable GetData();
    }
}
