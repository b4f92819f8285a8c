/*
 * Declares the same members as IProofList but as a separate type, so implementing one does not
 * implement the other.
 */
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public interface IReport
    {
        string GetKinoCd();

        string Title { get; }

        UserControl GetHeaderLayout();

        void InitHeader();

        void InitMeisai(DataGridView dv);

        DataTable GetData();
    }
}
