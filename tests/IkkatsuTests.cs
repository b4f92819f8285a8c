/*
 * Checks two system batch features against the built program: that the start script rewrites the
 * backup and restore settings in CALLEMEX.exe.config, and that the QR code display screen renders
 * an image. The first test puts the shipped App.config back over the built config. It then runs
 * only start.sh's matching sed line through bash from the repository root and reads the result
 * with ConfigurationManager. The second test logs in as admin and opens FormIkkatsuShori with an
 * IkkatsuShoriDispQrCode model inside a shown main window. It then clicks the display item and
 * checks the header's controls and the pixels drawn on screen.
 */
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CALLEMEX;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The system batch screens: the backup/restore settings the start writes, and the QR code display (Z000000007).
    /// </summary>
    [Collection("CallemexDb")]
    public class IkkatsuTests
    {
        /// <summary>
        /// The fixture parameter ties the class to the CallemexDb collection; the constructor keeps
        /// nothing from it.
        /// </summary>
        public IkkatsuTests(CallemexDb fixture) { }

        [Fact]
        public void Start_WritesTheBackupRestoreSettingsForThisMachine()
        {
            // the built config as the build leaves it, then the start's line that edits it
            string config = Path.Combine(TestDb.Root, "002_CALLEMEX", "bin", "Debug", "net48", "CALLEMEX.exe.config");
            // Copying App.config over the built config first means the sed line always edits the
            // same starting text, whatever an earlier run left there.
            File.Copy(Path.Combine(TestDb.Root, "002_CALLEMEX", "App.config"), config, true);
            // Single throws if start.sh holds no sed line for this config or holds more than one,
            // so the test fails instead of running the wrong edit.
            string line = File.ReadAllLines(Path.Combine(TestDb.Root, "tools", "start.sh")).Single(l => l.StartsWith("sed -i") && l.Contains("CALLEMEX.exe.config"));
            // The generated script changes into the repository root before the copied line, so
            // relative paths in that line resolve from the root.
            File.WriteAllText(Path.Combine(Path.GetTempPath(), "callemex_config.sh"), "cd \"" + TestDb.Root + "\"\n" + line + "\n");
            TestDb.Run("bash", "\"" + Path.Combine(Path.GetTempPath(), "callemex_config.sh") + "\"");

            // Opening the file through a file map reads the edited config rather than the test
            // runner's own configuration.
            var s = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = config }, ConfigurationUserLevel.None).AppSettings.Settings;
            Assert.Equal(Path.Combine(TestDb.PgStubDir, "bin", "pg_dump.exe"), s["backupProgram"].Value);
            Assert.Equal(Path.Combine(TestDb.PgStubDir, "bin", "pg_restore.exe"), s["restoreProgram"].Value);
            // Both paths must also exist on disk, so a setting that only looks right as text still
            // fails here.
            Assert.True(File.Exists(s["backupProgram"].Value) && File.Exists(s["restoreProgram"].Value));
            Assert.Equal("Server=127.0.0.1;Port=5432;User Id=postgres;Password=;Database=CALLEMEX", s["RemoteConnectionString"].Value);
            Assert.Equal("--host 127.0.0.1 --port 5432 --username \"postgres\" --no-password --format custom --blobs --verbose --file {0} \"CALLEMEX\"", s["backupParam"].Value);
            Assert.Equal("", s["backupPassword"].Value);
            Assert.Equal("--host 127.0.0.1 --port 5432 --username \"postgres\" -c --verbose --dbname \"CALLEMEX\" {0}", s["restoreParam"].Value);
        }

        [Fact]
        public void QrCode_ShowsTheWrittenImageInThePictureBox()
        {
            // The screens need a logged-in user; CheckLogin's result is stored on the shared
            // CommonInfo instance.
            CommonInfo.GetInstance().LoginUserDr = FormLogin.CheckLogin("admin", "admin");
            using (var answers = new DialogAnswerer())
            using (var main = new FormCallemexMain())
            {
                main.Show();
                var model = new IkkatsuShoriDispQrCode() { CallemexMainDlg = main };
                var frm = new FormIkkatsuShori(model);
                main.AddDocument(frm);
                // Clicking the display item fills the header that the model built; the test then
                // takes that header back from the model.
                frm.ToolStripMenuItemHyoji.PerformClick();
                var header = (HeaderDispQrCode)model.GetHeaderLayout();
                PictureBox pb = header.pictureBoxQrCode;
                Assert.Empty(answers.Messages);
                Assert.EndsWith(":65432/", header.textBoxQRCode.Text);
                Assert.Equal(new Size(130, 130), pb.Image.Size);

                // what the screen shows there: the QR code's dark modules, not only the box's background
                pb.BackColor = Color.Red;
                // Activating the window and refreshing the box bring it to the front and repaint
                // it before the screen is copied; otherwise another window or a stale paint could
                // be captured.
                main.Activate();
                pb.Refresh();
                using (var shot = new Bitmap(130, 130))
                {
                    using (var g = Graphics.FromImage(shot)) g.CopyFromScreen(pb.PointToScreen(Point.Empty), Point.Empty, shot.Size);
                    // Pixels are read row by row: index i maps to x = i % 130 and y = i / 130, so
                    // i = 131 reads (1, 1).
                    var pixels = Enumerable.Range(0, 130 * 130).Select(i => shot.GetPixel(i % 130, i / 130)).ToList();
                    // A pixel counts as dark when all three channels are under 64; at least one
                    // such pixel shows that modules were drawn.
                    Assert.Contains(pixels, p => p.R < 64 && p.G < 64 && p.B < 64);
                    Assert.DoesNotContain(pixels, p => p.R > 200 && p.G < 64);
                }
            }
        }
    }
}
