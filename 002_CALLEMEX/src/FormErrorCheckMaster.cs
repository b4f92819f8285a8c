/*
 * Reuses the document error-check dialog for master data by wrapping an IErrorCheckMaster in a
 * private adapter that implements IErrorCheck. The adapter forwards each member to the master
 * model, maps UpdateDenpyo to UpdateMaster and makes CodeComplete do nothing. The constructor
 * hides the code-completion menu item and retitles the dialog.
 */
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// マスタエラーチェック画面（チェック・登録）
    /// 伝票エラーチェック画面にマスタのチェックモデルを渡し、コード補完は出さない
    /// </summary>
    public class FormErrorCheckMaster : FormErrorCheck
    {
        public FormErrorCheckMaster(IErrorCheckMaster model)
            : base(new MasterCheck(model))
        {
            // This runs after the base constructor, so it overrides the name and title set by
            // InitializeComponent.
            this.ToolStripMenuItemCodeHokan.Visible = false;
            this.Name = "FormErrorCheckMaster";
            this.Text = "マスタエラーチェック";
        }

        /// <summary>
        /// IErrorCheckMaster を IErrorCheck として見せる
        /// </summary>
        private class MasterCheck : IErrorCheck
        {
            private readonly IErrorCheckMaster _master;

            public MasterCheck(IErrorCheckMaster master) { _master = master; }

            public string Text => _master.Text;

            public FormErrorCheck ErrorCheckDlg
            {
                get { return _master.ErrorCheckDlg; }
                // The cast holds because the base constructor assigns this FormErrorCheckMaster
                // instance; assigning any other FormErrorCheck would throw InvalidCastException.
                set { _master.ErrorCheckDlg = (FormErrorCheckMaster)value; }
            }

            public UserControl GetDenpyoHeaderLayout() => _master.GetDenpyoHeaderLayout();

            public void InitHeader() => _master.InitHeader();

            public void InitMeisai(DataGridView dv) => _master.InitMeisai(dv);

            public DataSet GetSelectedItem(DataGridView dv) => _master.GetSelectedItem(dv);

            public void CheckError(DataGridView dv) => _master.CheckError(dv);

            /// <summary>
            /// Masters have no code completion, so the call leaves the grid unchanged.
            /// </summary>
            public void CodeComplete(DataGridView dv) { }

            public bool EnableToroku => _master.EnableToroku;

            public void UpdateDenpyo() => _master.UpdateMaster();
        }
    }
}
