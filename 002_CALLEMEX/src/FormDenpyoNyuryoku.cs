/*
 * Hosts a dockable slip-entry screen whose header panel, title and detail grid all come from the
 * injected IDenpyoNyuryoku. On load it logs a start operation, docks the header control into the
 * upper split panel and initializes the header, then the grid. On close it logs an end operation.
 * Text typed into grid cells is converted to the column's value type when an edit ends.
 */
using System;
using System.Windows.Forms;
namespace CALLEMEX
{
    public partial class FormDenpyoNyuryoku : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Set once in the constructor and used by every handler below, so the form does nothing
        /// useful without it.
        /// </summary>
        private IDenpyoNyuryoku _denpyoNyuryoku;
        public FormCallemexMain CallemexMainDlg { get; set; }
        public FormDenpyoNyuryoku(IDenpyoNyuryoku denpyoNyuryoku)
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            InitializeComponent();
            _denpyoNyuryoku = denpyoNyuryoku;
            this.dataGridViewMain.CellEndEdit += DataGridViewMain_CellEndEdit;
        }
        /// <summary>
        /// Mono's DataGridView keeps typed text as a string whatever the column's ValueType; the value is
        /// converted to that type on commit, as the .NET grid does, so the models can cast it.
        /// </summary>
        private void DataGridViewMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = this.dataGridViewMain[e.ColumnIndex, e.RowIndex];
            Type valueType = this.dataGridViewMain.Columns[e.ColumnIndex].ValueType;
            string text = cell.Value as string;
            // Only a string value in a typed column needs work; non-string values, and string or
            // object columns, are left as they are.
            if (text == null || valueType == null || valueType == typeof(string) || valueType == typeof(object))
            {
                return;
            }
            try
            {
                // Commas are stripped first, so "1,234" in an int column becomes 1234. Blank text
                // becomes null, and text that throws a format error stays as the typed string.
                cell.Value = string.IsNullOrWhiteSpace(text) ? null : Convert.ChangeType(text.Replace(",", string.Empty), valueType);
            }
            catch (FormatException)
            {
            }
        }
        private void FormDenpyoNyuryoku_Load(object sender, EventArgs e)
        {
            try
            {
                CommonDbFunc.InsertSosaLog(_denpyoNyuryoku.GetKinoCd(), CommonDbFunc.EnumSosaKb.KinoKaishi, string.Empty, 0);
                UserControl control = _denpyoNyuryoku.GetDenpyoHeaderLayout();
                // Assigning the parent puts the header in the upper split pane, where Fill then
                // stretches it to the pane's size.
                control.Parent = this.splitContainerMain.Panel1;
                control.Dock = DockStyle.Fill;
                this.Text = _denpyoNyuryoku.Title;
                this.TabText = _denpyoNyuryoku.Title;
                //フォーム初期化処理
                _denpyoNyuryoku.InitHeader();
                _denpyoNyuryoku.InitMeisai(this.dataGridViewMain);

            }
            catch (Exception ex)
            {
                // An exception in any step skips the remaining steps, so the form can stay open
                // only partly set up.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void FormDenpyoNyuryoku_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                CommonDbFunc.InsertSosaLog(_denpyoNyuryoku.GetKinoCd(), CommonDbFunc.EnumSosaKb.KinoShuryo, string.Empty, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void FormDenpyoNyuryoku_FormClosing(object sender, FormClosingEventArgs e)
        {
            //dataGridViewMainのValidationイベントを発生させないようにする
            this.dataGridViewMain.CausesValidation = false;
        }
    }
}
