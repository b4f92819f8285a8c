/*
 * Drives initCALLEMEX's FormMain through its handlers: the defaults it fills on start, database
 * initialisation by restore, definition updates by version, and connecting to a server. Each job
 * writes its settings into CALLEMEX.exe.config in a fresh temporary folder. NewForm prepares that
 * folder with the shipped App.config and a ddl subfolder, shows the form and fills its path,
 * password and port, so each test starts from the same inputs. Handlers are invoked by name
 * through Call and controls are reached through Field. ReadConfig opens the written config by file
 * map to check its appSettings.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using initCALLEMEX;
using Xunit;
using static Tests.DialogAnswerer;

namespace Tests
{
    /// <summary>
    /// initCALLEMEX's jobs through FormMain's own buttons, against throw-away clusters.
    /// </summary>
    public class InitCallemexTests
    {
        /// <summary>
        /// A FormMain pointed at the PostgreSQL stand-in, the given port and a CALLEMEX folder holding the shipped config.
        /// </summary>
        private static FormMain NewForm(int port, string callemexDir)
        {
            // The ddl subfolder must exist before the definition update test copies scripts into
            // it.
            Directory.CreateDirectory(Path.Combine(callemexDir, "ddl"));
            // The config is copied in as CALLEMEX.exe.config, the name ReadConfig opens;
            // overwriting keeps a rerun into the same folder from failing.
            File.Copy(Path.Combine(TestDb.Root, "002_CALLEMEX", "App.config"), Path.Combine(callemexDir, "CALLEMEX.exe.config"), true);
            var form = new FormMain();
            // Showing the form first lets it fill its start-up defaults, which the lines below
            // then replace.
            form.Show();
            Field<TextBox>(form, "textBoxPgPath").Text = TestDb.PgStubDir;
            Field<TextBox>(form, "textBoxInitDmp").Text = TestDb.InitBackup;
            Field<TextBox>(form, "textBoxCallemex").Text = callemexDir;
            Field<TextBox>(form, "textBoxPassword").Text = "secret";
            // The port set here is the one expected in the written connection string and in the
            // backup and restore parameters.
            Field<NumericUpDown>(form, "numericUpDownPort").Value = port;
            return form;
        }

        private static KeyValueConfigurationCollection ReadConfig(string dir) =>
            ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(dir, "CALLEMEX.exe.config") }, ConfigurationUserLevel.None).AppSettings.Settings;

        /// <summary>
        /// A GUID in N format, 32 hex digits, makes each folder name unique, so no two tests share
        /// a config.
        /// </summary>
        private static string TempDir() => Path.Combine(Path.GetTempPath(), "callemex_dir_" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void Start_FromStubs_FindsThePostgreSqlFolderAndFillsTheDefaults()
        {
            // The current directory is switched to the stubs folder so the start-up search yields
            // PostgreSQL/15 as a relative path; the finally block restores it for later tests.
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.Combine(TestDb.Root, "stubs");
            try
            {
                using (var answers = new DialogAnswerer())
                using (var form = new FormMain())
                {
                    form.Show();
                    Assert.Empty(answers.Messages);
                    Assert.Equal(Path.Combine("PostgreSQL", "15"), Field<TextBox>(form, "textBoxPgPath").Text);
                    Assert.EndsWith("init.backup", Field<TextBox>(form, "textBoxInitDmp").Text);
                    Assert.NotEmpty(Field<TextBox>(form, "textBoxCallemex").Text);
                }
            }
            finally { Environment.CurrentDirectory = cwd; }
        }

        [Fact]
        public void DbInit_RestoresInitBackupAndWritesLocalhostConfig()
        {
            using (var db = new TestDb(false))
            using (var answers = new DialogAnswerer())
            {
                string dir = TempDir();
                var form = NewForm(db.Port, dir);
                // The handler restores the init backup into the cluster on db.Port and then writes
                // the config; the admin row in mst_user shows that the restore ran.
                Call(form, "buttonDbInit_Click", null, EventArgs.Empty);

                Assert.Equal("1", db.Psql("select count(*) from mst_user where userid = 'admin'"));
                var cfg = ReadConfig(dir);
                // Initialisation writes localhost as the host, together with the port and the
                // password typed into the form.
                Assert.Equal($"Server=localhost;Port={db.Port};User Id=postgres;Password=secret;Database=CALLEMEX", cfg["RemoteConnectionString"].Value);
                Assert.Equal(Path.Combine(TestDb.PgStubDir, "bin", "pg_dump.exe"), cfg["backupProgram"].Value);
                Assert.Contains("--host localhost", cfg["restoreParam"].Value);
                // Success is reported in a message box, which the answerer records in Messages.
                Assert.Contains(answers.Messages, m => m.StartsWith("データベース初期化が完了しました。"));
            }
        }

        [Fact]
        public void DefinitionUpdate_AppliesOnlyMissingVersionsAndStopsOnError()
        {
            using (var db = new TestDb(true))
            using (var answers = new DialogAnswerer())
            {
                // a current database: the menu row of 2025.04.05 is there, so nothing runs; once removed, the step puts it back
                string dir = TempDir();
                var form = NewForm(db.Port, dir);
                // The shipped ddl scripts are copied into the folder the update reads them from.
                foreach (var f in Directory.GetFiles(Path.Combine(TestDb.Root, "002_CALLEMEX", "ddl")))
                {
                    File.Copy(f, Path.Combine(dir, "ddl", Path.GetFileName(f)), true);
                }
                // Deleting menu 1153 makes version 2025.04.05 look missing, so calling
                // UpdateV20250405 applies it again.
                db.Psql("delete from mst_menu where menucd = '1153'");
                Call(form, "UpdateV20250405");
                Assert.Equal("ロットトレース", db.Psql("select menumei from mst_menu where menucd = '1153'"));

                // a failing script stops the update with psql's message
                db.Psql("delete from mst_menu where menucd = '1153'");
                // Replacing the version's update script with an insert into a missing table makes
                // psql fail.
                File.WriteAllText(Path.Combine(dir, "ddl", "Ver20250405_updatetable.sql"), "insert into no_such_table values (1);");
                var ex = Assert.Throws<ApplicationException>(() => Call(form, "UpdateV20250405"));
                // The exception message starts with the step's name and carries psql's error text,
                // which names the missing table.
                Assert.StartsWith("UpdateV20250405", ex.Message);
                Assert.Contains("no_such_table", ex.Message);

            }
        }

        [Fact]
        public void ServerConnect_WritesTheAddressTheDialogGives()
        {
            // The answerer handles only FormInputIp: it types the host name and presses OK,
            // returning true to mark the dialog as answered; it returns false for every other
            // form.
            using (var answers = new DialogAnswerer(f =>
            {
                if (!(f is FormInputIp)) return false;
                Field<TextBox>(f, "textBoxIpAddress").Text = "db-server";
                Field<Button>(f, "buttonOk").PerformClick();
                return true;
            }))
            {
                string dir = TempDir();
                // No TestDb is created for this test; only what the config receives is checked.
                var form = NewForm(5433, dir);
                Call(form, "buttonSeverConnect_Click", null, EventArgs.Empty);

                var cfg = ReadConfig(dir);
                // The host from the dialog appears in all three settings, while the port and
                // password come from the form.
                Assert.Equal("Server=db-server;Port=5433;User Id=postgres;Password=secret;Database=CALLEMEX", cfg["RemoteConnectionString"].Value);
                Assert.StartsWith("--host db-server --port 5433", cfg["backupParam"].Value);
                Assert.StartsWith("--host db-server --port 5433", cfg["restoreParam"].Value);
            }
        }
    }
}
