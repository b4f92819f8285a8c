/*
 * Declares a screen contract limited to a function code, title, header control and grid setup.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public interface IIkkatsuShori
    {
        string GetKinoCd();

        string Title { get; }

        UserControl GetHeaderLayout();

        void InitHeader();

        void InitMeisai(DataGridView dv);
    }
}
