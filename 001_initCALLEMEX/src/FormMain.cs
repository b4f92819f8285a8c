/*
 * Sets up and upgrades a PostgreSQL database for CALLEMEX from a WinForms window by running the
 * PostgreSQL command-line tools as child processes. On load it looks for the PostgreSQL install
 * folder and defaults the dump file and CALLEMEX folder to this tool's own folder. The form's text
 * boxes then hold the state that every handler reads. Initialisation restores a dump with
 * pg_restore and then rewrites the connection and backup settings in CALLEMEX.exe.config; the
 * server-connection button rewrites the same settings for a host the user types. The
 * definition-update button calls a fixed chain of UpdateV methods, each sending SQL or ddl scripts
 * through ExecPsql, which can take its connection arguments from setting.json instead of the form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;

using Microsoft.Extensions.Configuration;
using System.Configuration;

namespace initCALLEMEX
{
    public partial class FormMain : Form
    {
        #region コンストラクタ
        /// <summary>
        /// Builds the controls and wires the event handlers; the path boxes stay empty until the
        /// Load handler fills them.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Becomes true once setting.json has been read, so GetPsqlParam shows its notice only on
        /// the first psql run for this form, not on every probe and script that follows.
        /// </summary>
        bool _loadedSettingJson = false;

        #region ロードイベント
        /// <summary>
        /// Fills the three path boxes with defaults. The later handlers read these boxes as they
        /// stand, so pg_restore, psql and the config writer use these values unless the user edits
        /// them.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            try
            {

                // This runs first, so when it throws, the dump path and CALLEMEX folder below are left
                // unset and the user fills all three by hand.
                this.textBoxPgPath.Text = this.SearchPosgreDir();
                // Folder holding this executable; the null-or-empty check guards only the dump
                // path, which becomes init.backup next to the tool.
                string appDirPath = Path.GetDirectoryName(Application.ExecutablePath);
                if((appDirPath ?? "") != "")
                {
                    this.textBoxInitDmp.Text = Path.Combine(appDirPath, "init.backup");
                }
                // The CALLEMEX folder defaults to this tool's own folder. CALLEMEX.exe.config and the ddl
                // scripts are both resolved from it.
                this.textBoxCallemex.Text = Path.GetDirectoryName(Application.ExecutablePath);
            }
            catch (ApplicationException ex)
            {
                // SearchPosgreDir raises ApplicationException for the two cases it detects, no
                // subfolders and no numeric folder name, so these go to the log box as well as a
                // warning box.
                this.DispLog(ex.Message);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Other exceptions land here, for example when the PostgreSQL folder under Program
                // Files does not exist at all, because Directory.EnumerateDirectories then throws
                // before the count check runs.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region データベース初期化
        // データベースを初期化する。
        // 
        // 書式
        // pg_restore.exe  --host localhost --port 5432 --username "postgres" --clean --create --verbose --dbname "postgres" init.backup
        private void buttonDbInit_Click(object sender, EventArgs e)
        {
            // An empty password is allowed after confirmation; PGPASSWORD is then passed as an
            // empty string.
            if ((this.textBoxPassword.Text ?? "") == "")
            {
                if (MessageBox.Show("パスワードが未指定です。続行しますか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
            }
            // Second confirmation, because pg_restore below replaces the database from the dump.
            if (MessageBox.Show("データベースの内容が初期状態に戻ります。続行しますか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
            {
                return;
            }

            try
            {
                string pgDir = this.textBoxPgPath.Text;
                string dmpPath = this.textBoxInitDmp.Text;

                Process p = new Process();

                // pg_restore gets the password through the PGPASSWORD environment variable, which
                // libpq reads, so it does not prompt for one.
                p.StartInfo.EnvironmentVariables.Add("PGPASSWORD", this.textBoxPassword.Text);
                // StartInfo environment variables are applied only when UseShellExecute is false;
                // with true, Start throws instead of launching.
                p.StartInfo.UseShellExecute = false;

                p.StartInfo.FileName = Path.Combine(pgDir, "bin", "pg_restore.exe");
                // With --clean --create, pg_restore connects to the postgres database named by
                // --dbname, drops the database recorded in the dump and creates it again before
                // restoring into it. For example, port 5432 and D:\tool\init.backup give --port
                // 5432 and a quoted "D:\tool\init.backup" at the end. The user name is fixed to
                // postgres here, whatever the user id box holds.
                p.StartInfo.Arguments = string.Format("--host localhost --port {0} --username \"postgres\" --clean --create --verbose --dbname \"postgres\" \"{1}\"", this.numericUpDownPort.Value, dmpPath);

                p.Start();

                // Blocks the UI thread until pg_restore exits. Output is not redirected, so none
                // of pg_restore's messages reach the log box.
                p.WaitForExit();
                // Both branches report completion and rewrite the config for localhost. A nonzero
                // exit code only adds the code to the message, which then ends with 終了コード and, for
                // example, 1.
                if (p.ExitCode == 0)
                {
                    string msg = "データベース初期化が完了しました。";
                    this.DispLog(msg);
                    MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Runs only after the message box is closed. An exception here, such as a key
                    // missing from CALLEMEX.exe.config, lands in the catch below after the restore
                    // has already finished.
                    this.SetCallemexConfig("localhost");
                    msg = "SMTコンフィグファイルを更新しました。";
                    this.DispLog(msg);
                }
                else
                {
                    string msg = string.Format("データベース初期化が完了しました。終了コード {0}", p.ExitCode);
                    this.DispLog(msg);
                    MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.SetCallemexConfig("localhost");
                    msg = "SMTコンフィグファイルを更新しました。";
                    this.DispLog(msg);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region ログ表示
        /// <summary>
        /// Prepends the entry, so the newest line is at the top; the whole Text is rebuilt on each
        /// call.
        /// </summary>
        private void DispLog(string str)
        {
            this.textBoxLog.Text = str + "\r\n" + this.textBoxLog.Text;
        }
        #endregion

        #region PostgreSQLを検索
        /// <summary>
        /// Returns the PostgreSQL folder under Program Files joined with the highest numeric
        /// subfolder name. Example: subfolders 13, 16 and data parse to 13, 16 and 0, so maxVer is
        /// 16 and the result ends in PostgreSQL\16.
        /// </summary>
        private string SearchPosgreDir()
        {
            // SpecialFolder.ProgramFiles follows the bitness of the process, so a 32-bit process
            // on 64-bit Windows searches the x86 Program Files folder.
            string searchDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "PostgreSQL");

            IEnumerable<string> versionDirs = Directory.EnumerateDirectories(searchDir);

            if (versionDirs.Count() == 0)
            {
                throw new ApplicationException("PostgreSQLのフォルダが見つかりませんでした。手動で指定してください。");
            }

            // A folder name that Double.TryParse rejects counts as 0; parsing uses the current
            // culture.
            double maxVer = versionDirs.Max(x => { double retD; var xx = Double.TryParse(Path.GetFileName(x), out retD) ? retD : 0; return xx; });
            // Zero here means no subfolder name parsed to a number other than 0.
            if (maxVer == 0)
            {
                throw new ApplicationException("PostgreSQLの有効なバージョンのフォルダが見つかりませんでした。手動で指定してください。");
            }
            
            // Logged only on success; both failure cases reach the user through the catch blocks
            // in FormMain_Load.
            this.DispLog("PostgreSQLのフォルダ検索成功");
            return Path.Combine(searchDir, maxVer.ToString());;
            
        }
        #endregion

        #region フォルダの参照ボタン
        /// <summary>
        /// Only OK replaces the box; Cancel keeps the current text. The chosen folder must be the
        /// one holding bin, because pg_restore, pg_dump and psql are all resolved as bin under it.
        /// </summary>
        private void buttonPgPath_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.folderBrowserDialogPgDir.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                this.textBoxPgPath.Text = folderBrowserDialogPgDir.SelectedPath;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        #endregion

        #region 初期ファイルの参照ボタン
        /// <summary>
        /// The dialog starts with the file name init.backup. The chosen file is the dump handed to
        /// pg_restore by buttonDbInit_Click.
        /// </summary>
        private void buttonInitDmp_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.openFileDialogInitDmp.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                this.textBoxInitDmp.Text = this.openFileDialogInitDmp.FileName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        #endregion

        #region SMTフォルダの参照ボタン
        /// <summary>
        /// Uses the same folderBrowserDialogPgDir as the PostgreSQL button, so the dialog opens on
        /// whichever folder either button picked last. The chosen folder must hold
        /// CALLEMEX.exe.config and a ddl subfolder.
        /// </summary>
        private void buttonCallemexDir_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.folderBrowserDialogPgDir.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                this.textBoxCallemex.Text = this.folderBrowserDialogPgDir.SelectedPath;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        #endregion

        /// <summary>
        /// SMTのパラメーターファイルを更新する。
        /// </summary>
        /// <param name="serverIp"></param>
        private void SetCallemexConfig(string serverIp)
        {
            // serverIp becomes the host in every connection value below; buttonDbInit_Click passes
            // localhost, and buttonSeverConnect_Click passes what the user typed.
            string configPath = Path.Combine(this.textBoxCallemex.Text, "CALLEMEX.exe.config");

            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = configPath;
            // ConfigurationUserLevel.None opens only the mapped exe config, with no per-user
            // files, so Save writes back to that one file.
            System.Configuration.Configuration configuration = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);

            // Every key used below must already exist in CALLEMEX.exe.config. The Settings indexer
            // returns null for a missing key, so the assignment throws, and nothing is saved
            // because Save comes last.
            var remoteConnection = configuration.AppSettings.Settings["RemoteConnectionString"];
            // Example: Server=localhost;Port=5432;User
            // Id=postgres;Password=<entered>;Database=CALLEMEX.
            remoteConnection.Value = string.Format("Server={0};Port={1};User Id={2};Password={3};Database=CALLEMEX",
                    serverIp, this.numericUpDownPort.Value, this.textBoxUserId.Text, this.textBoxPassword.Text);
            // pg_dump.exe and pg_restore.exe are taken from bin under the PostgreSQL box, the same
            // layout buttonDbInit_Click uses.
            configuration.AppSettings.Settings["backupProgram"].Value = Path.Combine(this.textBoxPgPath.Text, "bin", "pg_dump.exe");
            // The doubled braces leave a literal {0} in the stored value, for the file path to be
            // filled in by a later string.Format. Example: --host localhost --port 5432 --username
            // "postgres" --no-password --format custom --blobs --verbose --file {0} "CALLEMEX".
            configuration.AppSettings.Settings["backupParam"].Value = string.Format("--host {0} --port {1} --username \"{2}\" --no-password --format custom --blobs --verbose --file {{0}} \"CALLEMEX\"",
                    serverIp, this.numericUpDownPort.Value, this.textBoxUserId.Text);
            // Stored as its own setting, separate from backupParam, whose --no-password keeps
            // pg_dump from prompting.
            configuration.AppSettings.Settings["backupPassword"].Value = this.textBoxPassword.Text;
            configuration.AppSettings.Settings["restoreProgram"].Value = Path.Combine(this.textBoxPgPath.Text, "bin", "pg_restore.exe");
            // This uses the same {0} placeholder scheme; -c makes pg_restore drop objects in CALLEMEX
            // before recreating them.
            configuration.AppSettings.Settings["restoreParam"].Value = string.Format("--host {0} --port {1} --username \"{2}\" -c --verbose --dbname \"CALLEMEX\" {{0}}",
                    serverIp, this.numericUpDownPort.Value, this.textBoxUserId.Text);

            // No value reaches the disk before this call, so all six settings are written
            // together.
            configuration.Save();
        }

        /// <summary>
        /// Returns PsqlParam from setting.json in the application base folder, or null when the
        /// file is absent. A file without that key also yields null, since the configuration
        /// indexer returns null for a missing key. The file is read again on every call.
        /// </summary>
        private string GetPsqlParam()
        {
            string jsonName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setting.json");
            if (File.Exists(jsonName) == false)
            {
                return null;
            }
            var builder = new Microsoft.Extensions.Configuration.ConfigurationBuilder().SetBasePath(AppDomain.CurrentDomain.BaseDirectory).AddJsonFile("setting.json");
            var cd = builder.Build();
            if(this._loadedSettingJson == false)
            {
                // Shown once per form instance, on the first psql run, so the user sees which
                // arguments replace the form's host, port and database.
                MessageBox.Show("setting.jsonを読込ました。接続先 " + cd["PsqlParam"]);
                this._loadedSettingJson = true;
            }

            return cd["PsqlParam"];
        }

        #region psqlを実行する
        /// <summary>
        /// psqlを実行する。エラー情報があればリターンコードとして返す
        /// </summary>
        /// <param name="command">実行するコマンド</param>
        /// <param name="retStr">標準出力</param>
        /// <param name="retErrStr">エラー情報</param>
        /// <returns></returns>
        private int ExecPsql(string command, out string retStr, out string retErrStr)
        {
            // psql.exe always comes from bin under the PostgreSQL box, even when setting.json
            // supplies the connection arguments.
            string pgDir = this.textBoxPgPath.Text;

            // The default connects to database CALLEMEX on localhost as postgres. The user id box is
            // not used here.
            string param = string.Format("--host localhost --port {0} --username \"postgres\" --dbname \"CALLEMEX\" {1}", this.numericUpDownPort.Value, command);
            string numS = this.GetPsqlParam();
            if(numS != null)
            {
                // Example: a PsqlParam of --host dbserver --port 5433 --username postgres --dbname
                // "CALLEMEX" with -c "select 1" gives that text followed by the command.
                param = string.Format("{0} {1}", numS, command);
            }


            Process p = new Process();

            // PGPASSWORD comes from the password box in both cases, so that box also serves the
            // setting.json connection.
            p.StartInfo.EnvironmentVariables.Add("PGPASSWORD", this.textBoxPassword.Text);
            p.StartInfo.UseShellExecute = false;

            p.StartInfo.FileName = Path.Combine(pgDir, "bin", "psql.exe");
            p.StartInfo.Arguments = param;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.Start();

            // Standard error is drained on a task while standard output is read here. Reading one
            // pipe to the end while the other fills its buffer could leave psql blocked and this
            // call waiting.
            var errTask = p.StandardError.ReadToEndAsync();

            retStr = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            // Result waits for the task, which finishes when psql closes its error stream, so the
            // whole text is returned; an empty string means psql wrote nothing to standard error.
            retErrStr = errTask.Result;
            // The exit code is only part of the result. Without ON_ERROR_STOP, psql reports a
            // failing statement in an -f script on standard error and can still exit 0, which is
            // why most callers also test retErrStr.
            return p.ExitCode;
        }
        #endregion

        /// <summary>
        /// バージョン2023.10.21の更新
        /// </summary>
        /// <exception cref="ApplicationException"></exception>
        private void UpdateV20231021()
        {
            string errstr;
            string retstr;
            // Probe: it selects the new column from dat_rd_juchu. Any standard-error text, whether
            // from a missing column or a failed connection, is read as not yet applied, and the
            // probe's exit code is ignored.
            this.ExecPsql("-c \"select denpyosakuseikb from dat_rd_juchu limit 1\"", out retstr, out errstr);
            if ((errstr ?? "") == "")
            {
                return; // 適用済み
            }
            string strDdlDir = Path.Combine(this.textBoxCallemex.Text, "ddl");
            // Order matters: the column is added, given a default and filled on every existing row
            // before SET NOT NULL, which would fail while any row still held null. The function
            // scripts run between the fill and the constraint.
            foreach (string comStr in new[] {
                    "-c \"alter table dat_d_juchu add if not exists denpyosakuseikb character varying(2);\"",
                    "-c \"alter table dat_d_juchu alter denpyosakuseikb set default '1';\"",
                    "-c \"update dat_d_juchu set denpyosakuseikb = '1';\"",
                    "-c \"alter table dat_rd_juchu add if not exists denpyosakuseikb character varying(2);\"",
                    "-c \"alter table dat_rd_juchu alter denpyosakuseikb set default '1';\"",
                    "-c \"update dat_rd_juchu set denpyosakuseikb = '1';\"",
                    string.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20231021_createfunction_insert_r_juchu.sql")),
                    string.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20231021_createfunction_delete_r_juchu.sql")),
                    "-c \"alter table dat_d_juchu alter denpyosakuseikb set not null;\"",
                    "-c \"alter table dat_rd_juchu alter denpyosakuseikb set not null;\"",
                    string.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20231021_updatetable.sql"))
            })
            {
                // Only the exit code is checked in this method. Text on standard error alone does
                // not raise here, unlike from UpdateV20240114 on.
                int retCd = this.ExecPsql(comStr, out retstr, out errstr);
                if (retCd != 0)
                {
                    // The message carries the update name, psql's error text and the failing
                    // argument string; buttonDbTeigiKoshin_Click shows it to the user.
                    throw new ApplicationException("Ver20231021\r\n" + errstr + "\r\n" + comStr);
                }
            }

        }

        /// <summary>
        /// バージョン2023.11.08の更新
        /// </summary>
        /// <exception cref="ApplicationException"></exception>
        private void UpdateV202311xx()
        {
            // すでに適用済みのバージョンをはじくことはできないので、全て適用
            // 割り当てし直しなので実行順序的に問題ない

            string strDdlDir = Path.Combine(this.textBoxCallemex.Text, "ddl");
            // No probe: both scripts run on every update, in list order.
            List<string> retList = new List<string>();
            retList.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20231108_getzaikomotocho.sql")));
            retList.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20231108_updatetable.sql")));

            foreach (string comStr in retList)
            {
                // Only the exit code is checked, as in UpdateV20231021.
                int retCd = this.ExecPsql(comStr, out string retstr, out string errstr);
                if (retCd != 0)
                {
                    throw new ApplicationException("Ver202311xx\r\n" + errstr + "\r\n" + comStr);
                }
            }
        }

        /// <summary>
        /// バージョン2023.11.29の更新
        /// </summary>
        /// <exception cref="ApplicationException"></exception>
        private void UpdateV20231129()
        {
            // すでに適用済みのバージョンをはじくことはできないので、全て適用
            // 割り当てし直しなので実行順序的に問題ない

            string strDdlDir = Path.Combine(this.textBoxCallemex.Text, "ddl");
            // Same pattern as UpdateV202311xx, with two other scripts that run every time.
            List<string> retList = new List<string>();
            retList.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20231129_createfunction_getzaikolocation.sql")));
            retList.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20231129_createfunction_insertshukka.sql")));

            foreach (string comStr in retList)
            {
                int retCd = this.ExecPsql(comStr, out string retstr, out string errstr);
                if (retCd != 0)
                {
                    throw new ApplicationException("Ver20231129\r\n" + errstr + "\r\n" + comStr);
                }
            }
        }

        private void UpdateV20240114()
        {
            // すでに適用済みのバージョンをはじくことはできないので、全て適用
            // 割り当てし直しなので実行順序的に問題ない

            string strDdlDir = Path.Combine(this.textBoxCallemex.Text, "ddl");
            List<string> retList = new List<string>();
            retList.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240114_tanaoroshihyo.sql")));

            foreach (string comStr in retList)
            {
                {
                    // From here on, any non-whitespace text on standard error also fails the step
                    // even when the exit code is 0, so in this method a notice counts as a failure
                    // too.
                    int retCd = this.ExecPsql(comStr, out string retstr, out string errstr);
                    if (retCd != 0 || !string.IsNullOrWhiteSpace(errstr))
                    {
                        throw new ApplicationException("Ver20240114\r\n" + errstr + "\r\n" + comStr);
                    }
                }
            }
        }

        private void UpdateV20240124()
        {
            // すでに適用済みのバージョンをはじくことはできないので、全て適用
            // 割り当てし直しなので実行順序的に問題ない

            string strDdlDir = Path.Combine(this.textBoxCallemex.Text, "ddl");
            List<string> retList = new List<string>();
            // One script, run on every update, with the same check as UpdateV20240114.
            retList.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240124_qrcodehyoji.sql")));

            foreach (string comStr in retList)
            {
                {
                    int retCd = this.ExecPsql(comStr, out string retstr, out string errstr);
                    if (retCd != 0 || !string.IsNullOrWhiteSpace(errstr))
                    {
                        throw new ApplicationException("Ver20240124\r\n" + errstr + "\r\n" + comStr);
                    }
                }

            }
        }

        private void UpdateV20240221()
        {
            string errstr;
            string retstr;
            // Probe: if dat_m_kessan can be read without error text, the update counts as applied;
            // otherwise the table script runs first, then the function script.
            this.ExecPsql("-c \"select * from dat_m_kessan limit 1\"", out retstr, out errstr);
            if((errstr ?? "") == "")
            {
                return; // 適用済み
            }

            string strDdlDir = Path.Combine(this.textBoxCallemex.Text, "ddl");
            List<string> retList = new List<string>();
            retList.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240221_createftable_kessan.sql")));
            retList.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240221_createfunction_insertshiharai.sql")));

            foreach (string comStr in retList)
            {
                // retstr and errstr from the probe are reused and overwritten by each call.
                int retCd = this.ExecPsql(comStr, out retstr, out errstr);
                if (retCd != 0 || !string.IsNullOrWhiteSpace(errstr))
                {
                    throw new ApplicationException("Ver20240221\r\n" + errstr + "\r\n" + comStr);
                }
            }
        }

        /// <summary>
        /// バージョン2024.03.13の更新
        /// </summary>
        /// <exception cref="ApplicationException"></exception>
        private void UpdateV20240313()
        {
            // Probe on column irainincd of mst_koza; any error text means the script still has to
            // run.
            this.ExecPsql("-c \"select irainincd from mst_koza limit 1\"", out string retstr,out string errstr);
            if ((errstr ?? "") == "")
            {
                return; // 適用済み
            }

            string strDdlDir = Path.Combine(this.textBoxCallemex.Text, "ddl");
            List<string> retList = new List<string>();
            retList.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240313_updatetable.sql")));

            foreach (string comStr in retList)
            {
                int retCd = this.ExecPsql(comStr, out retstr, out errstr);
                if (retCd != 0 || !string.IsNullOrWhiteSpace(errstr))
                {
                    throw new ApplicationException("Ver20240313\r\n" + errstr + "\r\n" + comStr);
                }
            }
        }

        /// <summary>
        /// バージョン2024.03.27の更新
        /// </summary>
        /// <exception cref="ApplicationException"></exception>
        private void UpdateV20240327()
        {
            // Probe on column nyushukkinkb of mst_denpyoshiwake. When it fails, the table script
            // runs before the four function scripts.
            this.ExecPsql("-c \"select nyushukkinkb from mst_denpyoshiwake limit 1\"", out string retstr, out string errstr);
            if ((errstr ?? "") == "")
            {
                return; // 適用済み
            }

            string strDdlDir = Path.Combine(this.textBoxCallemex.Text, "ddl");
            List<string> retList = new List<string>();
            retList.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240327_updatetable.sql")));
            retList.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240327_createfunction_insert_r_nyukin.sql")));
            retList.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240327_createfunction_delete_r_nyukin.sql")));
            retList.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240327_createfunction_insert_r_shukkin.sql")));
            retList.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240327_createfunction_delete_r_shukkin.sql")));

            foreach (string comStr in retList)
            {
                int retCd = this.ExecPsql(comStr, out retstr, out errstr);
                if (retCd != 0 || !string.IsNullOrWhiteSpace(errstr))
                {
                    throw new ApplicationException("Ver20240327\r\n" + errstr + "\r\n" + comStr);
                }
            }
        }

        /// <summary>
        /// バージョン2024.05.15の更新
        /// </summary>
        /// <exception cref="ApplicationException"></exception>
        private void UpdateV20240515()
        {
            // すでに適用済みのバージョンをはじくことはできないので、全て適用
            // 割り当てし直しなので実行順序的に問題ない

            string strDdlDir = Path.Combine(this.textBoxCallemex.Text, "ddl");
            // No probe: the script runs on every update.
            List<string> retList = new List<string>();
            retList.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240515_updatetable.sql")));

            foreach (string comStr in retList)
            {
                int retCd = this.ExecPsql(comStr, out string retstr, out string errstr);
                if (retCd != 0 || !string.IsNullOrWhiteSpace(errstr))
                {
                    throw new ApplicationException("Ver20240515\r\n" + errstr + "\r\n" + comStr);
                }
            }
        }

        /// <summary>
        /// バージョン2024.06.05の更新
        /// </summary>
        /// <exception cref="ApplicationException"></exception>
        private void UpdateV20240605()
        {
            // This probe checks data, not schema: the scripts run only when psql's footer reports
            // zero rows for menu 1059. A failed probe prints no footer, so the method then returns
            // without applying anything.
            this.ExecPsql("-c \"select menucd from mst_menu where menucd = '1059'\"", out string retstr, out string errstr);
            // The test matches the row-count footer in the Japanese text that psql prints, so it
            // depends on psql producing that exact footer.
            if (retstr.Contains("(0 行)") == false)
            {
                return; // 適用済み
            }

            string strDdlDir = Path.Combine(this.textBoxCallemex.Text, "ddl");
            List<string> strDdlFiles = new List<string>();
            strDdlFiles.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240605_createfunction_insert_r_shiire.sql")));
            strDdlFiles.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240605_createfunction_delete_r_shiire.sql")));
            strDdlFiles.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240605_createfunction_insert_r_ukeharai.sql")));
            strDdlFiles.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240605_createfunction_delete_r_ukeharai.sql")));
            strDdlFiles.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240605_createfunction_insertukeharai.sql")));
            strDdlFiles.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240605_createftable_mst_sethin.sql")));
            strDdlFiles.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240605_updatetable.sql")));
            strDdlFiles.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240605_createview_view_lot.sql")));

            foreach (string comStr in strDdlFiles)
            {
                // The eight scripts run in list order, and each runs in its own psql process.
                int retCd = this.ExecPsql(comStr, out retstr, out errstr);
                if (retCd != 0 || !string.IsNullOrWhiteSpace(errstr))
                {
                    // エラー出力にnoticeが含まれていたら無視
                    foreach (string line in errstr.Split('\n'))
                    {
                        // Each line of standard error is checked. Blank lines and lines containing
                        // notice:, in any letter case, are skipped, and the first other line
                        // throws with the whole error text. Example: a NOTICE line ending in
                        // skipping passes, and an ERROR line throws. If every line is a notice,
                        // the step passes even when retCd is nonzero.
                        if (string.IsNullOrWhiteSpace(line)) continue;
                        if (line.ToLower().Contains("notice:")) continue;
                        throw new ApplicationException("Ver20240605\r\n" + errstr + "\r\n" + comStr);
                    }
                }
            }
        }

        /// <summary>
        /// バージョン2024.07.24のDB定義更新。
        /// </summary>
        /// <exception cref="ApplicationException"></exception>
        private void UpdateV20240724()
        {
            // No probe: all seven scripts run on every update. Each -f argument is built inside
            // the loop rather than stored in the list.
            var strDdlDir = Path.Combine(this.textBoxCallemex.Text, "ddl");
            var strDdlFiles = new List<string>();
            strDdlFiles.Add(Path.Combine(strDdlDir, "Ver20240724_createfunction_insert_r_mitsumori.sql"));
            strDdlFiles.Add(Path.Combine(strDdlDir, "Ver20240724_createfunction_delete_r_mitsumori.sql"));
            strDdlFiles.Add(Path.Combine(strDdlDir, "Ver20240724_createfunction_insert_r_juchu.sql"));
            strDdlFiles.Add(Path.Combine(strDdlDir, "Ver20240724_createfunction_delete_r_juchu.sql"));
            strDdlFiles.Add(Path.Combine(strDdlDir, "Ver20240724_createfunction_insert_r_uriage.sql"));
            strDdlFiles.Add(Path.Combine(strDdlDir, "Ver20240724_createfunction_delete_r_uriage.sql"));
            strDdlFiles.Add(Path.Combine(strDdlDir, "Ver20240724_updatetable.sql"));

            foreach (string strDdlFile in strDdlFiles)
            {
                var comStr = String.Format("-f \"{0}\"", strDdlFile);
                int retCd = this.ExecPsql(comStr, out string retstr, out string errstr);
                if (retCd != 0 || !string.IsNullOrWhiteSpace(errstr))
                {
                    // エラー出力にnoticeが含まれていたら無視
                    foreach (string line in errstr.Split('\n'))
                    {
                        if (string.IsNullOrWhiteSpace(line)) continue;
                        if (line.ToLower().Contains("notice:")) continue;
                        throw new ApplicationException("Ver20240724\r\n" + errstr + "\r\n" + comStr);
                    }
                }
            }
        }

        /// <summary>
        /// バージョン2024.09.11の更新
        /// </summary>
        /// <exception cref="ApplicationException"></exception>
        private void UpdateV20240911()
        {
            // Returns when no mst_system row has paramkb saibankb. The script runs when at least
            // one such row exists, or when the probe prints no footer.
            this.ExecPsql("-c \"select * from mst_system where paramkb='saibankb'\"", out string retstr, out string errstr);
            if (retstr.Contains("(0 行)") == true)
            {
                return; // 適用済み
            }

            string strDdlDir = Path.Combine(this.textBoxCallemex.Text, "ddl");
            List<string> strDdlFiles = new List<string>();
            strDdlFiles.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20240911_updatetable.sql")));

            foreach (string comStr in strDdlFiles)
            {
                // New names are needed because retstr and errstr are already declared in this
                // scope by the probe's inline out variables.
                int retCd = this.ExecPsql(comStr, out string retstr2, out string errstr2);
                if (retCd != 0 || !string.IsNullOrWhiteSpace(errstr2))
                {
                    // エラー出力にnoticeが含まれていたら無視
                    foreach (string line in errstr2.Split('\n'))
                    {
                        if (string.IsNullOrWhiteSpace(line)) continue;
                        if (line.ToLower().Contains("notice:")) continue;
                        throw new ApplicationException("Ver20240911\r\n" + errstr2 + "\r\n" + comStr);
                    }
                }
            }
        }

        /// <summary>
        /// バージョン2025.04.05 の更新
        /// </summary>
        /// <exception cref="ApplicationException"></exception>
        private void UpdateV20250405()
        {
            // Returns only when the footer reports exactly one row for menu 1153. Zero rows,
            // several rows or a failed probe all lead to running the script.
            this.ExecPsql("-c \"select * from mst_menu where menucd='1153'\"", out string retstr, out string errstr);
            if (retstr.Contains("(1 行)") == true)
            {
                return; // 適用済み
            }

            string strDdlDir = Path.Combine(this.textBoxCallemex.Text, "ddl");
            List<string> strDdlFiles = new List<string>();
            strDdlFiles.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20250405_updatetable.sql")));

            foreach (string comStr in strDdlFiles)
            {
                int retCd = this.ExecPsql(comStr, out string retstr2, out string errstr2);
                if (retCd != 0 || !string.IsNullOrWhiteSpace(errstr2))
                {
                    // エラー出力にnoticeが含まれていたら無視
                    foreach (string line in errstr2.Split('\n'))
                    {
                        if (string.IsNullOrWhiteSpace(line)) continue;
                        if (line.ToLower().Contains("notice:")) continue;
                        throw new ApplicationException("UpdateV20250405\r\n" + errstr2 + "\r\n" + comStr);
                    }
                }
            }
        }

        /// <summary>
        /// バージョン2025.07.02の更新
        /// </summary>
        /// <exception cref="ApplicationException"></exception>
        private void UpdateV20250702()
        {
            string retstr;
            // Probe on the mst_shokichi table; if it reads without error text, the table script is
            // skipped.
            this.ExecPsql("-c \"select * from mst_shokichi limit 1\"", out retstr, out string errstr);
            if ((errstr ?? "") == "")
            {
                return; // 適用済み
            }
            string strDdlDir = Path.Combine(this.textBoxCallemex.Text, "ddl");
            List<string> strDdlFiles = new List<string>();
            strDdlFiles.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20250702_createtable.sql")));

            foreach (string comStr in strDdlFiles)
            {
                int retCd = this.ExecPsql(comStr, out retstr, out errstr);
                if (retCd != 0 || !string.IsNullOrWhiteSpace(errstr))
                {
                    // エラー出力にnoticeが含まれていたら無視
                    foreach (string line in errstr.Split('\n'))
                    {
                        if (string.IsNullOrWhiteSpace(line)) continue;
                        if (line.ToLower().Contains("notice:")) continue;
                        throw new ApplicationException("UpdateV20250702\r\n" + errstr + "\r\n" + comStr);
                    }
                }
            }
        }

        /// <summary>
        /// バージョン2026.05.17の更新
        /// </summary>
        /// <exception cref="ApplicationException"></exception>
        private void UpdateV20260519()
        {
            string retstr;
            // Probe on column mailaddress of mst_user. When it fails, the three function scripts
            // run before the table script.
            this.ExecPsql("-c \"select mailaddress from mst_user limit 1\"", out retstr, out string errstr);
            if ((errstr ?? "") == "")
            {
                return; // 適用済み
            }
            string strDdlDir = Path.Combine(this.textBoxCallemex.Text, "ddl");
            List<string> strDdlFiles = new List<string>();
            strDdlFiles.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20260519_createfunction_delete_r_seikyu.sql")));
            strDdlFiles.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20260519_createfunction_insert_r_seikyu.sql")));
            strDdlFiles.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20260519_createfunction_insertseikyu.sql")));
            strDdlFiles.Add(String.Format("-f \"{0}\"", Path.Combine(strDdlDir, "Ver20260519_updatetable.sql")));

            foreach (string comStr in strDdlFiles)
            {
                int retCd = this.ExecPsql(comStr, out retstr, out errstr);
                if (retCd != 0 || !string.IsNullOrWhiteSpace(errstr))
                {
                    // エラー出力にnoticeが含まれていたら無視
                    foreach (string line in errstr.Split('\n'))
                    {
                        if (string.IsNullOrWhiteSpace(line)) continue;
                        if (line.ToLower().Contains("notice:")) continue;
                        throw new ApplicationException("UpdateV20260519\r\n" + errstr + "\r\n" + comStr);
                    }
                }
            }
        }

        #region 既存データベース定義更新
        private void buttonDbTeigiKoshin_Click(object sender, EventArgs e)
        {
            // Same password confirmation as in buttonDbInit_Click; an empty password is passed on
            // as an empty PGPASSWORD.
            if ((this.textBoxPassword.Text ?? "") == "")
            {
                if (MessageBox.Show("パスワードが未指定です。続行しますか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
            }

            // Asks the user to take a backup first, because the scripts change the existing
            // database in place.
            if (MessageBox.Show("更新前にデータベースのバックアップをしてください。\r\n" +
                "既存データベースの定義を更新します。続行しますか？"
                , this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
            {
                return;
            }
            try
            {
                // これまでのDDLを全て適用する必要がある。DDLが増えても適用可否は自分で判定する

                this.UpdateV20231021();

                // Each update runs in its own psql processes, so when one throws, the chain stops
                // there and the updates before it stay applied. Running again skips the probed
                // updates already done and reruns the unprobed ones in full.
                this.UpdateV202311xx();

                this.UpdateV20231129();

                this.UpdateV20240114();

                this.UpdateV20240124();

                this.UpdateV20240221();

                this.UpdateV20240313();

                this.UpdateV20240327();

                this.UpdateV20240515();

                this.UpdateV20240605();

                this.UpdateV20240724();

                this.UpdateV20240911();

                this.UpdateV20250405();

                this.UpdateV20250702();

                this.UpdateV20260519();

                // Reached only if every update in the chain returned without throwing.
                string msg = "データベース定義の更新が完了しました。";
                this.DispLog(msg);
                MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Any exception, including an update's ApplicationException with psql's error text
                // and argument, is shown here with its stack trace; nothing is written to the log
                // box.
                MessageBox.Show("データベース定義の更新に失敗しました。\r\n" + ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion

        #region サーバへの接続先設定ボタン
        private void buttonSeverConnect_Click(object sender, EventArgs e)
        {
            // SetCallemexConfig writes to CALLEMEX.exe.config in the CALLEMEX folder on the machine running this
            // tool, so it only reaches a client when run there.
            if (MessageBox.Show("サーバへの接続先設定はクライアント端末で実行してください。続行しますか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            try
            {
                // IpAddress is read only after OK and becomes the host in every value
                // SetCallemexConfig writes.
                FormInputIp fip = new FormInputIp();
                if(fip.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Port, user id, password and the two folder paths come from this form's boxes, so
                // they have to be set before the button is pressed.
                this.SetCallemexConfig(fip.IpAddress);
                string msg = "SMTコンフィグファイルを更新しました。";
                MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DispLog(msg);

            }
            catch (Exception ex)
            {
                MessageBox.Show("SMTコンフィグファイル更新に失敗しました。\r\n" + ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
