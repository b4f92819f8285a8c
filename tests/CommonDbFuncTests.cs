/*
 * Builds one database for all tests in the "CallemexDb" collection and checks two shared database
 * helpers against it. xUnit creates CallemexDb once for the collection, before any of its tests,
 * and disposes it, along with its database, after the last one. Its constructor points DbAccess
 * and CommonInfo at that database and sets the login id. The tests then check that an
 * operation-log call writes one row. They also check that a lock row is refused a second time
 * while it is held, and is freed by delete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CALLEMEX;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One database restored from init.backup, shared by the tests that run CALLEMEX's own code against it.
    /// </summary>
    public sealed class CallemexDb : IDisposable
    {
        public TestDb Db { get; } = new TestDb(true);

        public CallemexDb()
        {
            DbAccess.GetInstance().ConnectionStr = Db.ConnectionString;
            CommonInfo.GetInstance().RemoteDbConnectionStr = Db.ConnectionString;
            // This id becomes the riyosha value that the log and lock assertions below expect.
            CommonInfo.GetInstance().LoginUserId = "admin";
            // the column-width file ships beside CALLEMEX.exe; under the test runner the "exe" is the runner
            string retsuhaba = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Retsuhaba.xml");
            // The file is copied only when it is missing, so later runs reuse it.
            if (!File.Exists(retsuhaba)) File.Copy(Path.Combine(TestDb.Root, "002_CALLEMEX", "Retsuhaba.xml"), retsuhaba);
        }

        public void Dispose() => Db.Dispose();
    }

    [CollectionDefinition("CallemexDb")]
    public class CallemexDbCollection : ICollectionFixture<CallemexDb> { }

    [Collection("CallemexDb")]
    public class CommonDbFuncTests
    {
        private readonly TestDb _db;
        public CommonDbFuncTests(CallemexDb fixture) { _db = fixture.Db; }

        [Fact]
        public void InsertSosaLog_WritesOneRowInItsOwnTransaction()
        {
            CommonDbFunc.InsertSosaLog("X000000007", CommonDbFunc.EnumSosaKb.Print, "テスト", 3);
            // The row carries the given kino code and count, the fixture's login id and this
            // machine's name.
            Assert.Equal($"6|X000000007|3|admin|{Environment.MachineName}",
                _db.Psql("select sosakb || '|' || kinocd || '|' || kensu || '|' || riyosha || '|' || tanmatsumei from dat_sosalog where parameter = 'テスト'"));
        }

        [Fact]
        public void Haita_SecondLockOnTheSameKeyFailsUntilDeleted()
        {
            var haita = new CommonDbFunc.HaitaInfo
            {
                HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku,
                DenpyoShuruiCd = "01",
                DenpyoNo = new decimal[] { 12, 13 },
                KinoCd = "B000000001",
            };
            DbAccess dba = DbAccess.GetInstance();
            // TransactionExecute returns the callback's count: 1 when the lock row is written.
            Assert.Equal(1, dba.TransactionExecute((q, n) => CommonDbFunc.InsertHaita(q, n, haita)));
            Assert.Equal("1|12_:13| |admin", _db.Psql("select haitakb || '|' || srclist || '|' || mastercd || '|' || riyosha from dat_haita where denpyoshuruicd = '01'"));
            // The same key is still held, so a second insert writes nothing and returns 0.
            Assert.Equal(0, dba.TransactionExecute((q, n) => CommonDbFunc.InsertHaita(q, n, haita)));

            Assert.Equal(1, dba.TransactionExecute((q, n) => CommonDbFunc.DeleteHaita(q, n, haita)));
            Assert.Equal("0", _db.Psql("select count(*) from dat_haita where denpyoshuruicd = '01'"));

            // a lock without a slip kind is stored under a space and released by the same key
            var master = new CommonDbFunc.HaitaInfo { HaitaKb = CommonDbFunc.EnumHaitaKb.Master, DenpyoNo = new decimal[0], MasterCd = "X000000002" };
            // The empty slip-number array and the missing slip kind still allow one insert and one
            // delete under the same key.
            Assert.Equal(1, dba.TransactionExecute((q, n) => CommonDbFunc.InsertHaita(q, n, master)));
            Assert.Equal(1, dba.TransactionExecute((q, n) => CommonDbFunc.DeleteHaita(q, n, master)));
        }
    }
}
