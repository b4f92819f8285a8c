/*
 * Modal dialog that asks for a server address. The OK handler closes it with OK only once the
 * trimmed text is non-empty, and the caller then reads IpAddress.
 */
using System;
using System.Windows.Forms;

namespace initCALLEMEX
{
    /// <summary>
    /// サーバの接続先(IPアドレス)入力ダイアログ
    /// </summary>
    public partial class FormInputIp : Form
    {
        #region コンストラクタ
        public FormInputIp()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// 入力された接続先
        /// </summary>
        public string IpAddress
        {
            // The text is trimmed here, so input of only spaces counts as empty and surrounding
            // blanks never reach the caller.
            get { return this.textBoxIpAddress.Text.Trim(); }
        }

        #region OKボタン
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (this.IpAddress == "")
            {
                MessageBox.Show("接続先を入力してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Setting DialogResult closes the modal dialog; on the empty path it stays unset, so
            // the dialog remains open after the warning.
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
