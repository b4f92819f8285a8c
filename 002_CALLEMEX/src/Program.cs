/*
 * Starts the application: it sets up visual styles and a handler that shows uncaught UI-thread
 * exceptions as a message and lets the application continue. It then passes the connection string
 * from the config to both DbAccess and CommonInfo, stores the logged-in user after the login
 * dialog, records the login in the operation log and runs the main form.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace CALLEMEX
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // 画面の処理で捕まえられなかった例外はメッセージを表示して続行する
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message, "CALLEMEX", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // 接続先（CALLEMEX.exe.config）
            string conStr = ConfigurationManager.AppSettings["RemoteConnectionString"];
            DbAccess.GetInstance().ConnectionStr = conStr;
            CommonInfo c = CommonInfo.GetInstance();
            c.RemoteDbConnectionStr = conStr;

            // ログイン
            using (var dlg = new FormLogin())
            {
                // Cancelling the login ends the program before any log entry or main form.
                if (dlg.ShowDialog() != DialogResult.OK) return;
                c.LoginUserDr = dlg.LoginUserDr;
                c.LoginUserId = dlg.LoginUserDr["userid"].ToString();
            }

            // 操作ログ　ログイン
            CommonDbFunc.InsertSosaLog("0000000001", CommonDbFunc.EnumSosaKb.Login, string.Empty, 0);

            Application.Run(new FormCallemexMain());
        }
    }
}
