/*
 * Adds a database backup function to the batch-processing dialog through IIkkatsuShori. InitHeader
 * fills the header's program and parameter boxes from app settings, hides the parent dialog's
 * unrelated menus and hooks the process menu to the click handler. That handler asks for
 * confirmation and an output file, then runs the configured program with PGPASSWORD set from app
 * settings and waits for it to finish. It then logs and reports the result according to the exit
 * code. InitHeader must run only after the header is placed inside the parent dialog, because it
 * walks up the Parent chain.
 */
using ClosedXML.Excel;
using Npgsql;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class IkkatsuShoriDbBackup : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public const string DenpyoShuruiCd = "SYSTEM";

        /// <summary>
        /// Header control owned by this instance; the click handler reads the program path,
        /// parameter template and save dialog from it.
        /// </summary>
        HeaderDbBackup _header = new HeaderDbBackup();

        //------------------------------
        // 機能コード
        //------------------------------
        public string GetKinoCd()
        {
            // The click handler passes this function code with each operation log entry it writes.
            return "Z000000004";
        }

        //------------------------------
        // 画面名
        //------------------------------
        public string Title
        {
            get
            {
                return "DBバックアップ";
            }
        }

        //------------------------------
        // ヘッダレイアウト
        //------------------------------
        public System.Windows.Forms.UserControl GetHeaderLayout()
        {
            return _header;
        }

        /// <summary>
        /// 親ダイアログを取得
        /// </summary>
        /// <returns></returns>
        private FormIkkatsuShori GetParentDlg()
        {
            // Assumes the header sits exactly three container levels below a FormIkkatsuShori;
            // otherwise this throws a null reference or invalid cast.
            return (FormIkkatsuShori)_header.Parent.Parent.Parent;
        }

        /// <summary>
        /// ヘッダ情報の初期化
        /// </summary>
        public void InitHeader()
        {
            // バックアップ用プログラム
            string strBackupPg = ConfigurationManager.AppSettings["backupProgram"];
            // When the setting is missing, the prompt message itself becomes the text box value,
            // so the user sees what to configure.
            if (string.IsNullOrWhiteSpace(strBackupPg))
            {
                strBackupPg = "データベースをバックアップするためのpg_dump.exeを指定してください。";

                MessageBox.Show(strBackupPg,
                                            Title,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
            }

            _header.textBoxBackupPg.Text = strBackupPg;

            // バックアップ用パラメータ
            string strBackupParam = ConfigurationManager.AppSettings["backupParam"];
            // Same fallback as the program path: the prompt message is shown and then placed in
            // the box.
            if (string.IsNullOrWhiteSpace(strBackupParam))
            {
                strBackupParam = "データベースをバックアップするためのパラメータを指定してください。";

                MessageBox.Show(strBackupParam,
                                            Title,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
            }

            _header.textBoxParam.Text = strBackupParam;

            // ===========================================================
            // 表示切替、画面名などの共通処理は親ダイアログで実施
            // ===========================================================
            FormIkkatsuShori parent = GetParentDlg();

            // 表示メニュー非表示
            parent.ToolStripMenuItemHyoji.Visible = false;

            // 処理メニュー
            parent.ToolStripMenuItemShori.Text = "DBバックアップ";
            // This click is the only route into the backup; the handler is added here and not
            // removed anywhere in this class.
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
        /// <param name="dv"></param>
        public void InitMeisai(System.Windows.Forms.DataGridView dv)
        {
        }

        /// <summary>
        /// 処理起動時にはバックアップ実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ToolStripMenuItemShori_Click(object sender, EventArgs e)
        {
            // The parent form's title is the caption for the confirmation and result messages.
            var form = GetParentDlg();


            // Cancel leaves without opening the file dialog or starting anything.
            if (MessageBox.Show("データベースのバックアップを開始します。よろしいですか？",
                                                            form.Text,
                                                            MessageBoxButtons.OKCancel,
                                                            MessageBoxIcon.Question)
                != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // ファイル出力場所を指定
            _header.saveFileDialogBackup.FileName = string.Format("CALLEMEX_{0:yyyyMMdd_HHmmss}.backup", DateTime.Now);
            // The default name stamps the local time to the second, so backups taken in different
            // seconds get distinct names.
            if (_header.saveFileDialogBackup.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            try
            {
                // パスワード
                string password = ConfigurationManager.AppSettings["backupPassword"];

                var process = new Process();
                // PostgreSQL client tools such as pg_dump read PGPASSWORD, so the password is not
                // placed on the command line.
                process.StartInfo.EnvironmentVariables.Add("PGPASSWORD", password);
                // Environment variables set in StartInfo only apply when the shell is not used to
                // launch the process.
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.FileName = _header.textBoxBackupPg.Text;
                // The parameter text is a composite format string in which {0} becomes the chosen
                // path, so any other literal braces must be doubled or a FormatException lands in
                // the catch below.
                process.StartInfo.Arguments = string.Format(_header.textBoxParam.Text, _header.saveFileDialogBackup.FileName);

                process.Start();
                // Blocks the UI thread until the backup program exits.
                process.WaitForExit();

                // Exit code 0 counts as success and logs the file name; any other code is logged
                // as a failure with its value.
                if (process.ExitCode == 0)
                {
                    // 操作ログを登録
                    CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Etsuran, string.Format("DBバックアップ {0}", Path.GetFileName(_header.saveFileDialogBackup.FileName)), 1);

                    MessageBox.Show("バックアップが完了しました。",
                                                                form.Text,
                                                                MessageBoxButtons.OK,
                                                                MessageBoxIcon.Information);
                }
                else
                {
                    // 操作ログを登録
                    CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Etsuran, string.Format("DBバックアップ失敗 リターンコード:{0}", process.ExitCode), 1);

                    MessageBox.Show("バックアップが失敗しました。",
                                                                form.Text,
                                                                MessageBoxButtons.OK,
                                                                MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Start errors such as a bad program path land here; the message and stack trace
                // are shown, and no operation log entry is written.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace,
                                            Title,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
            }
        }
    }
}
