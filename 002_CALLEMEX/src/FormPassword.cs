/*
 * A modal dialog built entirely in code that asks for a new password twice. When both entries
 * match and are not empty it stores CommonFuncs.EncSHA256 of the text in Password and closes with
 * OK. Cancel or Esc closes with Cancel and leaves Password null.
 */
using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// パスワード入力ダイアログ(ユーザーマスタ)
    /// </summary>
    public class FormPassword : Form
    {
        /// <summary>
        /// Both boxes mask input, and buttonOk_Click compares their texts exactly.
        /// </summary>
        private readonly TextBox textBoxPassword = new TextBox { UseSystemPasswordChar = true, Left = 130, Top = 15, Width = 180 };
        private readonly TextBox textBoxKakunin = new TextBox { UseSystemPasswordChar = true, Left = 130, Top = 45, Width = 180 };

        /// <summary>
        /// 入力されたパスワード(CommonFuncs.EncSHA256 の値)
        /// </summary>
        public string Password { get; private set; }

        public FormPassword()
        {
            Button buttonOk = new Button { Text = "OK", Left = 130, Top = 80, Width = 85 };
            // The Cancel button closes the modal dialog through its DialogResult alone, without a
            // Click handler.
            Button buttonCancel = new Button { Text = "キャンセル", Left = 225, Top = 80, Width = 85, DialogResult = DialogResult.Cancel };
            buttonOk.Click += this.buttonOk_Click;
            this.Controls.AddRange(new Control[] {
                new Label { Text = "パスワード", Left = 15, Top = 18, AutoSize = true }, this.textBoxPassword,
                new Label { Text = "パスワード(確認)", Left = 15, Top = 48, AutoSize = true }, this.textBoxKakunin,
                buttonOk, buttonCancel });
            this.Text = "パスワード";
            this.ClientSize = new System.Drawing.Size(330, 120);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // Enter in either box runs buttonOk_Click through AcceptButton.
            this.AcceptButton = buttonOk;
            this.CancelButton = buttonCancel;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // An empty first box or any difference between the boxes leaves DialogResult unset, so
            // the dialog stays open.
            if (this.textBoxPassword.Text == "" || this.textBoxPassword.Text != this.textBoxKakunin.Text)
            {
                MessageBox.Show("パスワードが未入力か、確認と一致しません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only the hash is kept, never the plain text.
            this.Password = CommonFuncs.EncSHA256(this.textBoxPassword.Text);
            // Setting DialogResult on a modal form closes it, and Password is already set for the
            // caller.
            this.DialogResult = DialogResult.OK;
        }
    }
}
