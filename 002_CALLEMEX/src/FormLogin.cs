/*
 * Shows a login dialog that checks a user ID and password against a user row read from the
 * database and, on success, exposes that row through LoginUserDr and closes with DialogResult OK.
 * CheckLogin is static and looks the user up by ID only, then accepts the row only if its stored
 * password equals the SHA-256 of the typed one and haishifg is "0".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// ログイン画面
    /// </summary>
    public partial class FormLogin : Form
    {
        /// <summary> 認証されたユーザー情報 </summary>
        public DataRow LoginUserDr { get; private set; }

        public FormLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ユーザーIDとパスワードの照合（ユーザーマスタ、廃止ユーザーは不可）
        /// </summary>
        /// <param name="userId">ユーザーID</param>
        /// <param name="password">パスワード（平文）</param>
        /// <returns>一致したユーザーの行、一致しなければnull</returns>
        public static DataRow CheckLogin(string userId, string password)
        {
            var param = new Dictionary<string, object>() { { "userid", userId } };
            DataTable dt = DbAccess.GetInstance().ExecuteQuery("Common.GetLoginUser", param);
            // With no row for the ID the result is null; when several rows come back only the
            // first is checked.
            if (dt.Rows.Count <= 0) return null;

            DataRow dr = dt.Rows[0];
            // A null password is hashed as an empty string, and a DBNull stored password becomes
            // an empty string before the comparison.
            if (dr["password"].ToString() != CommonFuncs.EncSHA256(password ?? string.Empty)) return null;
            // Any haishifg other than the text "0", DBNull included, rejects the login.
            if (dr["haishifg"].ToString() != "0") return null;
            return dr;
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The ID is trimmed but the password is passed exactly as typed, so surrounding
                // spaces count toward its hash.
                DataRow dr = CheckLogin(this.textBoxUserId.Text.Trim(), this.textBoxPassword.Text);
                if (dr == null)
                {
                    MessageBox.Show("ユーザーIDまたはパスワードが正しくありません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Only the password is cleared on failure, so the user can retry without
                    // retyping the ID.
                    this.textBoxPassword.Clear();
                    this.textBoxPassword.Focus();
                    return;
                }
                // The row is stored before DialogResult is set, so a caller reading LoginUserDr
                // after ShowDialog returns OK sees it.
                this.LoginUserDr = dr;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // A failing query is only reported; the dialog stays open for another try.
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
