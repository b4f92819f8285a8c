/*
 * Restores the database by running an external restore program set in configuration, as one of the
 * bulk-processing screens. InitHeader fills the header's program and parameter boxes from app
 * settings, then hides the parent dialog's menus except the processing item, which it wires to the
 * restore handler. The handler asks for a backup file and a confirmation, runs the program with
 * the password in its environment, waits for it to end, and logs the outcome by exit code. The
 * header must already sit inside the parent dialog when InitHeader runs, because the parent is
 * found through the control tree.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class IkkatsuShoriDbRestore : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public const string DenpyoShuruiCd = "SYSTEM";

        HeaderDbRestore _header = new HeaderDbRestore();

        //------------------------------
        // 機能コード
        //------------------------------
        public string GetKinoCd()
        {
            return "Z000000005";
        }

        //------------------------------
        // 画面名
        //------------------------------
        public string Title
        {
            get
            {
                return "DBリストア";
            }
        }

        //------------------------------
        // ヘッダレイアウト
        //------------------------------
        public UserControl GetHeaderLayout()
        {
            return _header;
        }

        /// <summary>
        /// 親ダイアログを取得
        /// </summary>
        private FormIkkatsuShori GetParentDlg()
        {
            // The header has to be nested exactly three levels below the dialog; any other
            // placement makes this cast or a Parent access throw.
            return (FormIkkatsuShori)_header.Parent.Parent.Parent;
        }

        /// <summary>
        /// ヘッダ情報の初期化
        /// </summary>
        public void InitHeader()
        {
            // リストア用プログラム
            string strRestorePg = ConfigurationManager.AppSettings["restoreProgram"];
            // On a missing or blank setting the error text itself becomes the value shown in the
            // box, so the user sees what has to be set.
            if (string.IsNullOrWhiteSpace(strRestorePg))
            {
                strRestorePg = "データベースをリストアするためのpg_restore.exeを指定してください。";

                MessageBox.Show(strRestorePg, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            _header.textBoxRestorePg.Text = strRestorePg;

            // リストア用パラメータ
            string strRestoreParam = ConfigurationManager.AppSettings["restoreParam"];
            if (string.IsNullOrWhiteSpace(strRestoreParam))
            {
                strRestoreParam = "データベースをリストアするためのパラメータを指定してください。";

                MessageBox.Show(strRestoreParam, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            _header.textBoxParam.Text = strRestoreParam;

            // ===========================================================
            // 表示切替、画面名などの共通処理は親ダイアログで実施
            // ===========================================================
            FormIkkatsuShori parent = GetParentDlg();

            // 表示メニュー非表示
            parent.ToolStripMenuItemHyoji.Visible = false;

            // 処理メニュー
            parent.ToolStripMenuItemShori.Text = "DBリストア";
            // This item is the only processing entry left active; clicking it starts the restore.
            parent.ToolStripMenuItemShori.Click += ToolStripMenuItemShori_Click;

            // 取消メニュー非表示
            parent.ToolStripMenuItemTorikeshiHyoji.Visible = false;
            parent.ToolStripMenuItemTorikeshi.Visible = false;
            parent.ToolStripMenuItemAllSelect.Visible = false;
            parent.ToolStripMenuItemClearSelected.Visible = false;

            // 承認メニュー非表示
            parent.ToolStripMenuItemShoninHyoji.Visible = false;
            parent.ToolStripMenuItemShonin.Visible = false;
            parent.ToolStripMenuItemShoninTorikeshiHyoji.Visible = false;
            parent.ToolStripMenuItemShoninTorikeshi.Visible = false;
        }

        /// <summary>
        /// 明細エリアの初期化
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
        }

        /// <summary>
        /// 処理起動時にはリストア実行
        /// </summary>
        void ToolStripMenuItemShori_Click(object sender, EventArgs e)
        {
            var form = GetParentDlg();

            // リストアするファイルを指定
            if (_header.openFileDialogRestore.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (MessageBox.Show(string.Format("現在のデータベースを {0} の内容で置き換えます。よろしいですか？", Path.GetFileName(_header.openFileDialogRestore.FileName)),
                                form.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                != DialogResult.OK)
            {
                return;
            }

            try
            {
                // パスワード
                string password = ConfigurationManager.AppSettings["backupPassword"];

                var process = new Process();
                // PostgreSQL client tools read PGPASSWORD, so the password stays out of the
                // arguments; StartInfo environment changes take effect only with UseShellExecute
                // false.
                process.StartInfo.EnvironmentVariables.Add("PGPASSWORD", password);
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.FileName = _header.textBoxRestorePg.Text;
                // {0} はリストアするファイルのパスに置き換わる
                process.StartInfo.Arguments = string.Format(_header.textBoxParam.Text, _header.openFileDialogRestore.FileName);

                // The path goes into {0} as is, so any quoting must be in the setting. For
                // example, -d db "{0}" with C:\bk\a.dump gives -d db "C:\bk\a.dump". Other braces
                // in the setting raise a FormatException, caught below. WaitForExit keeps the
                // handler here until the program ends, so ExitCode is valid afterwards.
                process.Start();
                process.WaitForExit();

                // Exit code 0 counts as success. Both outcomes are logged, and the failure entry
                // holds the code instead of the file name.
                if (process.ExitCode == 0)
                {
                    // 操作ログを登録
                    CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("DBリストア {0}", Path.GetFileName(_header.openFileDialogRestore.FileName)), 1);

                    MessageBox.Show("リストアが完了しました。", form.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // 操作ログを登録
                    CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("DBリストア失敗 リターンコード:{0}", process.ExitCode), 1);

                    MessageBox.Show("リストアが失敗しました。", form.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Catches start failures such as a missing program file, format errors in the
                // parameter text, and errors from the log insert. If the log insert fails after a
                // successful run, the completion message is not shown.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
