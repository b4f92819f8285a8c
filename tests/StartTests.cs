/*
 * Checks start-up: CheckLogin's answers for right and wrong passwords, and the settings the main
 * window loads into the CommonInfo singleton. It also compares the menu tree with mst_menu, tests
 * F12 focus handling, and checks that each displayed menu entry opens without an unexpected error.
 * The tests share the CallemexDb database, so the one that changes a setting puts it back before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CALLEMEX;
using Xunit;
using static Tests.DialogAnswerer;

namespace Tests
{
    /// <summary>
    /// CALLEMEX's start: sign-in, the main window's common settings and the menu tree.
    /// </summary>
    [Collection("CallemexDb")]
    public class StartTests
    {
        private readonly TestDb _db;
        public StartTests(CallemexDb fixture) { _db = fixture.Db; }

        /// <summary>
        /// Flattens the tree depth first, each node before its children, so entries at any depth
        /// are counted.
        /// </summary>
        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(AllNodes(n.Nodes)));

        [Fact]
        public void SignIn_MainWindowLoadsSettingsAndTheUsersMenu()
        {
            Assert.Null(FormLogin.CheckLogin("admin", "wrong"));
            DataRow user = FormLogin.CheckLogin("admin", "admin");
            Assert.Equal("管理者", user["usermei"]);
            CommonInfo.GetInstance().LoginUserDr = user;

            using (new DialogAnswerer())
            using (var main = new FormCallemexMain())
            {
                main.Show();
                CommonInfo c = CommonInfo.GetInstance();
                // These values are read from the restored database when the window is shown.
                Assert.Equal(4, c.KishuTsuki);
                Assert.Equal(10m, c.Shohizeiritsu);
                Assert.Equal(CommonInfo.EnumHasuShoriKb.Kirisute, c.ZaikoKingakuHasuShoriKb);
                Assert.Equal("管理者", Field<ToolStripStatusLabel>(main, "toolStripStatusLabelLoginUser").Text);

                TreeView tree = Field<TreeView>(Field<FormMainMenu>(main, "_menuDlg"), "treeViewMain");
                tree.ExpandAll();
                // Only entries with hyojikb 2 are compared. The tree must list exactly the group-1
                // rows whose haishifg is 0, sorted by code, and there are 107 of them.
                var kinoCds = AllNodes(tree.Nodes).Select(n => (DataRow)n.Tag).Where(r => (string)r["hyojikb"] == "2").Select(r => (string)r["kinocd"]).OrderBy(x => x);
                Assert.Equal(_db.Psql("select string_agg(kinocd, ',' order by kinocd) from mst_menu where kengengrp = '1' and hyojikb = '2' and haishifg = '0'"), string.Join(",", kinoCds));
                Assert.Equal(107, kinoCds.Count());
            }
        }

        [Fact]
        public void UnknownZaikoHasuShoriKb_StopsTheLoadWithItsMessage()
        {
            // Stores an undefined value in the stock rounding setting; LoadCommonInfo is then
            // called directly on a window that is never shown.
            _db.Psql("update mst_system set strparam1 = '9' where paramkb = 'zaikohasushorikb'");
            try
            {
                using (var main = new FormCallemexMain())
                {
                    var ex = Assert.Throws<NotImplementedException>(() => Call(main, "LoadCommonInfo"));
                    Assert.Equal("システムマスタの在庫金額端数区分の指定値が未定義です", ex.Message);
                }
            }
            finally
            {
                // Restores '1' even when the assertion fails, because later tests read the same
                // database.
                _db.Psql("update mst_system set strparam1 = '1' where paramkb = 'zaikohasushorikb'");
            }
        }
        [Fact]
        public void F12_FromAScreenPutsTheKeyboardInTheMenuTree()
        {
            CommonInfo.GetInstance().LoginUserDr = FormLogin.CheckLogin("admin", "admin");
            using (new DialogAnswerer())
            {
                var (main, screen) = OpenMenu<FormIkkatsuShori>("C000000002");
                using (main)
                {
                    // DoEvents lets the opened screen take focus before the first check, and the
                    // later call lets the focus change made by F12 take effect.
                    Application.DoEvents();
                    TreeView tree = Field<TreeView>(Field<FormMainMenu>(main, "_menuDlg"), "treeViewMain");
                    Assert.False(tree.Focused);
                    Call(main, "ProcessCmdKey", new Message(), Keys.F12);
                    Application.DoEvents();
                    Assert.True(tree.Focused);
                }
            }
        }

        [Fact]
        public void EveryMenuEntry_OpensItsScreenOrNamesItsUnfilledArea()
        {
            CommonInfo.GetInstance().LoginUserDr = FormLogin.CheckLogin("admin", "admin");
            using (var answers = new DialogAnswerer())
            using (var main = new FormCallemexMain())
            {
                main.Show();
                var menu = Field<FormMainMenu>(main, "_menuDlg");
                DataTable rows = DbAccess.GetInstance().ExecuteQuery("MenuMaster.GetMenu", new Dictionary<string, object> { { "kengengrp", "1" } });
                var failures = new List<string>();
                foreach (DataRow row in rows.Rows)
                {
                    // Every displayed entry is started in the same main window. A
                    // NotImplementedException mentioning 未実装 marks an unfilled area and is
                    // skipped; any other exception is recorded with its function code.
                    if ((string)row["hyojikb"] != "2") continue;
                    int before = answers.Messages.Count;
                    try { Call(menu, "StartKino", row); }
                    catch (NotImplementedException ex) when (ex.Message.Contains("未実装")) { continue; }
                    catch (Exception ex) { failures.Add(row["kinocd"] + " " + ex.Message); }
                    // Messages shown while starting this entry also count as failures unless they
                    // mention 未実装; before marks where this entry's messages begin.
                    failures.AddRange(answers.Messages.Skip(before).Where(m => !m.Contains("未実装")).Select(m => row["kinocd"] + " " + m));
                }
                // All failures are gathered first, so one run reports every failing entry at once.
                Assert.True(failures.Count == 0, string.Join("\n", failures));
            }
        }
    }
}
