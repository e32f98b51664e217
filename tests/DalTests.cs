/*
 * Integration tests that run the data-access classes for users, table columns, ledgers, blocking
 * sessions and the shared conversion and numbering helpers against a live database. Each test
 * seeds its own rows with raw SQL through DbHelperSQL, calls the DAL, checks the outcome with
 * direct queries, and then deletes what it added so later tests start from a known state. Several
 * expectations depend on a SYSADMIN user already existing and on some tables such as ledger and
 * exrate otherwise being empty, so setup and cleanup order inside each test matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using DAL;
using DBUtility;
using Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Exercises sys_userDAL end to end; each test uses its own uid prefix (UA, UL, UN, UC, UP) so
    /// rows from different tests cannot collide.
    /// </summary>
    public class SysUserDalTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test method, so every test gets a fresh DAL
        /// object.
        /// </summary>
        private readonly sys_userDAL dal = new sys_userDAL();

        private static sys_userModel User(string uid)
        {
            return new sys_userModel
            {
                uid = uid, emp_no = "E" + uid, name = "用户" + uid, passwd = "pw", dept = "D1", team = "T1", accp = 2,
                def_dir = "/docs", bup_dir = "/bak", email = uid + "@example.com", sign_image = new byte[] { 1, 2, 3 }
            };
        }

        [Fact]
        public void AddReadUpdateAndDeleteAUser()
        {
            // Add must succeed before any read; the following asserts check that text, integer and
            // binary columns come back unchanged.
            Assert.True(dal.Add(User("UA1")));
            Assert.True(dal.Exists("UA1"));
            sys_userModel m = dal.GetModel("UA1");
            Assert.Equal("用户UA1", m.name);
            Assert.Equal(2, m.accp);
            Assert.Equal(new byte[] { 1, 2, 3 }, m.sign_image);

            m.name = "改名";
            m.accp = 5;
            // Update writes the changed model back by uid; GetCounts for the same uid must then
            // report exactly one row, so the update did not add a second one.
            Assert.True(dal.Update(m));
            Assert.Equal("改名", dal.GetModel("UA1").name);
            Assert.Equal(1, dal.GetCounts("UA1"));

            // Child rows are inserted directly so the test can show that Delete removes a user's
            // role and product-line rows along with the user.
            DbHelperSQL.ExecuteSql("insert into sys_user_role(user_id, role_code) values ('UA1', 'ADMIN')");
            DbHelperSQL.ExecuteSql("insert into sys_user_pline(user_id, ledger, pdt_line) values ('UA1', 'L1', 'P1')");
            Assert.True(dal.Delete("UA1"));
            Assert.False(dal.Exists("UA1"));
            // GetModel gives null, not an empty model, once the uid is gone.
            Assert.Null(dal.GetModel("UA1"));
            Assert.False(DbHelperSQL.Exists("select count(*) from sys_user_role where user_id='UA1'"));
            Assert.False(DbHelperSQL.Exists("select count(*) from sys_user_pline where user_id='UA1'"));
        }

        [Fact]
        public void AddWithoutASignatureIsRefusedAsTheServerDoes()
        {
            sys_userModel m = User("UA9");
            m.sign_image = null;
            // A null signature must make the insert fail in the database, and the SqlException is
            // expected to reach the caller from Add.
            Assert.Throws<SqlException>(() => dal.Add(m));
        }

        [Fact]
        public void ListsCountsPagesAndFinds()
        {
            // Add results are ignored here; the list assertions below would catch a failed insert.
            foreach (string uid in new[] { "UL1", "UL2", "UL3" }) dal.Add(User(uid));
            // GetList takes a raw SQL filter; values are trimmed so padded character columns
            // compare equal.
            DataSet all = dal.GetList("uid like 'UL%'");
            Assert.Equal(new[] { "UL1", "UL2", "UL3" }, all.Tables[0].AsEnumerable().Select(r => r["uid"].ToString().Trim()));
            // This overload takes row count, filter and order text: 2 rows ordered by 'uid desc'
            // over UL1..UL3 gives UL3 then UL2.
            DataSet top = dal.GetList(2, "uid like 'UL%'", "uid desc");
            Assert.Equal(new[] { "UL3", "UL2" }, top.Tables[0].AsEnumerable().Select(r => r["uid"].ToString().Trim()));
            // GetRecordCount is given a quoted uid and must count just that user; an empty
            // argument counts every user, at least the three UL rows plus SYSADMIN.
            Assert.Equal(1, dal.GetRecordCount("'UL2'"));
            Assert.True(dal.GetRecordCount("") >= 4);

            // Arguments are filter, order column, then first and last row numbers inclusive: rows
            // 2 to 3 of UL1, UL2, UL3 ordered by uid are UL2 and UL3.
            DataSet page = dal.GetListByPage("uid like 'UL%'", "uid", 2, 3);
            Assert.Equal(new[] { "UL2", "UL3" }, page.Tables[0].AsEnumerable().Select(r => r["uid"].ToString().Trim()));

            // GetFind returns a table whose first row for "UL" is UL1, and null rather than an
            // empty table when nothing matches.
            Assert.Equal("UL1", dal.GetFind("UL").Rows[0]["uid"].ToString().Trim());
            Assert.Null(dal.GetFind("ZZ"));
            // GetMain steps through users in uid order from the given uid: NEXT from UL2 gives UL3
            // and PREV gives UL1.
            Assert.Equal("UL3", dal.GetMain("NEXT", "UL2").Tables[0].Rows[0]["uid"].ToString().Trim());
            Assert.Equal("UL1", dal.GetMain("PREV", "UL2").Tables[0].Rows[0]["uid"].ToString().Trim());
            // The browse table is expected to hold more than the model's own row: at least the
            // three UL users and SYSADMIN.
            Assert.True(dal.GetBrowseTable(new sys_userModel { uid = "UL1" }).Rows.Count >= 4);

            // DeleteList takes an already quoted, comma-separated uid list and returns false when
            // nothing was deleted, as the repeat call shows.
            Assert.True(dal.DeleteList("'UL1','UL2','UL3'"));
            Assert.False(dal.Exists("UL1"));
            Assert.False(dal.DeleteList("'UL1'"));
        }

        [Fact]
        public void NavigatesFirstPreviousNextAndLast()
        {
            // The uids sort around SYSADMIN as SYSADMIN < UN1 < ZZN1, so from UN1 both TOP and
            // PREV land on SYSADMIN and both NEXT and BOTTOM land on ZZN1, provided no other users
            // exist.
            dal.Add(User("UN1"));
            dal.Add(User("ZZN1"));
            var cur = new sys_userModel { uid = "UN1" };
            Assert.Equal("SYSADMIN", dal.GetNavigatorKeyValue(NavigatorButtonEnum.TOP, cur).uid);
            Assert.Equal("SYSADMIN", dal.GetNavigatorKeyValue(NavigatorButtonEnum.PREV, cur).uid);
            Assert.Equal("ZZN1", dal.GetNavigatorKeyValue(NavigatorButtonEnum.NEXT, cur).uid);
            Assert.Equal("ZZN1", dal.GetNavigatorKeyValue(NavigatorButtonEnum.BOTTOM, cur).uid);
            // Stepping past the last user yields a null model, whereas BROWSE yields a model whose
            // uid is null.
            Assert.Null(dal.GetNavigatorKeyValue(NavigatorButtonEnum.NEXT, new sys_userModel { uid = "ZZN1" }));
            Assert.Null(dal.GetNavigatorKeyValue(NavigatorButtonEnum.BROWSE, cur).uid);
            dal.Delete("UN1");
            dal.Delete("ZZN1");
        }

        [Fact]
        public void DepartmentsAndCopyingAUser()
        {
            // desc_c is stored with surrounding spaces; GetDepartment must expose it trimmed under
            // the column name desc_e.
            DbHelperSQL.ExecuteSql("insert into department(code, desc_c) values ('DP1', ' 生产部 ')");
            Assert.Equal("生产部", dal.GetDepartment("DP1").Rows[0]["desc_e"]);
            // A null code lists all departments, while an unknown code gives null rather than an
            // empty table.
            Assert.True(dal.GetDepartment(null).Rows.Count >= 1);
            Assert.Null(dal.GetDepartment("none"));
            DbHelperSQL.ExecuteSql("delete from department where code='DP1'");

            dal.Add(User("UC1"));
            // The copy keeps the source's name but takes the new uid and password; copying from a
            // uid that does not exist returns false.
            Assert.True(dal.CopyUser("UC1", "UC2", "newpw"));
            sys_userModel copy = dal.GetModel("UC2");
            Assert.Equal("用户UC1", copy.name);
            Assert.Equal("newpw", copy.passwd);
            Assert.False(dal.CopyUser("none", "UC3", "x"));
            dal.Delete("UC1");
            dal.Delete("UC2");
        }

        [Fact]
        public void ProductLinesOfAUserAreChosenAndSaved()
        {
            // One ledger with two product lines gives Connation a known set to list for a user
            // with no saved choices.
            DbHelperSQL.ExecuteSql("insert into ledger(code, co_c) values ('LP', '测试公司')");
            DbHelperSQL.ExecuteSql("insert into pdt_line(ledger, pdt_line, desc_c) values ('LP', 'A', '甲'), ('LP', 'B', '乙')");
            // Connation lists every product line with a choose flag, all "0" while UP1 has nothing
            // saved.
            DataTable lines = dal.Connation("UP1");
            Assert.Equal(2, lines.Rows.Count);
            Assert.All(lines.AsEnumerable(), r => Assert.Equal("0", r["choose"].ToString()));

            // Setting choose on line B and passing the table to save_pdt_line must report 1, one
            // line stored for the one chosen row.
            lines.Select("pdt_line='B'")[0]["choose"] = 1;
            Assert.Equal(1, dal.save_pdt_line(lines, "UP1"));
            DataTable saved = dal.Connation("UP1");
            Assert.Equal(2, saved.Rows.Count);
            // After saving, chosen lines come first, so B is row 0 with choose "1" and A follows
            // with "0"; each row also carries the ledger's co_c name.
            Assert.Equal("B", saved.Rows[0]["pdt_line"].ToString().Trim());
            Assert.Equal("1", saved.Rows[0]["choose"].ToString());
            Assert.Equal("测试公司", saved.Rows[0]["co_c"].ToString().Trim());
            Assert.Equal("0", saved.Rows[1]["choose"].ToString());
            // Cleanup runs from the user's lines to the product lines to the ledger itself.
            DbHelperSQL.ExecuteSql("delete from sys_user_pline where user_id='UP1'");
            DbHelperSQL.ExecuteSql("delete from pdt_line where ledger='LP'");
            DbHelperSQL.ExecuteSql("delete from ledger where code='LP'");
        }
    }

    /// <summary>
    /// Covers the table-column lookup, the ledger and product-line save, and the blocking-session
    /// monitor.
    /// </summary>
    public class SystemDalTests
    {
        [Fact]
        public void TableColumnsByName()
        {
            // GetList takes a table name and lists its columns in order: for ledger the first is
            // code and the last is local_cur.
            var dal = new A1005DAL();
            DataSet ds = dal.GetList("ledger");
            Assert.Equal("code", ds.Tables[0].Rows[0]["column_name"]);
            Assert.Equal("local_cur", ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["column_name"]);
            // A blank name gives null; Connation on sys_role returns a set whose "tableName" table
            // has one row per column, three here.
            Assert.Null(dal.GetList(" "));
            Assert.Equal(3, dal.Connation("sys_role").Tables["tableName"].Rows.Count);
        }

        /// <summary>
        /// Builds the DataSet shape A1006DAL.Save reads: xy_r1 holds ledgers and xy_r2 product
        /// lines, each with a del flag. A four-item array is a ledger; a longer one starts with a
        /// tag that is dropped, so { "r2", "S1", "X", "线X", "0" } adds line X for ledger S1.
        /// </summary>
        private static DataSet Ledgers(params object[][] lines)
        {
            var ds = new DataSet();
            DataTable r1 = ds.Tables.Add("xy_r1");
            r1.Columns.Add("code"); r1.Columns.Add("co_c"); r1.Columns.Add("add_c1"); r1.Columns.Add("del");
            DataTable r2 = ds.Tables.Add("xy_r2");
            r2.Columns.Add("ledger"); r2.Columns.Add("pdt_line"); r2.Columns.Add("desc_c"); r2.Columns.Add("del");
            foreach (object[] line in lines)
            {
                if (line.Length == 4) r1.Rows.Add(line);
                else r2.Rows.Add(line[1], line[2], line[3], line[4]);
            }
            return ds;
        }

        [Fact]
        public void LedgersAndLinesAreReplacedInOneTransaction()
        {
            var dal = new A1006DAL();
            string msg;
            // Save replaces the ledger and product-line data with the set's rows, leaving out rows
            // flagged del "1": only S1 and its line X remain, not S2 or Y.
            dal.Save(Ledgers(
                new object[] { "S1", "公司一", "地址", "0" },
                new object[] { "S2", "公司二", "", "1" },
                new object[] { "r2", "S1", "X", "线X", "0" },
                new object[] { "r2", "S1", "Y", "线Y", "1" }), out msg);
            // An empty out message means the save succeeded.
            Assert.Equal("", msg);
            Assert.Equal(1, DbHelperSQL.Query("select * from ledger where code like 'S%'").Tables[0].Rows.Count);
            Assert.Equal("X", DbHelperSQL.GetSingle("select pdt_line from pdt_line where ledger='S1'").ToString().Trim());

            // A duplicate line fails the whole save and the old data stays.
            dal.Save(Ledgers(
                new object[] { "S3", "公司三", "", "0" },
                new object[] { "r2", "S3", "Z", "线Z", "0" },
                new object[] { "r2", "S3", "Z", "线Z", "0" }), out msg);
            // The duplicate line Z fails the save with the failure prefix in msg; S1 still exists,
            // so the removal of old rows was undone with the failed inserts.
            Assert.StartsWith("保存失敗！", msg);
            Assert.True(DbHelperSQL.Exists("select count(*) from ledger where code='S1'"));
            Assert.False(DbHelperSQL.Exists("select count(*) from ledger where code='S3'"));
            // An empty set is a valid save and clears every ledger.
            dal.Save(Ledgers(), out msg);
            Assert.False(DbHelperSQL.Exists("select count(*) from ledger"));
        }

        [Fact]
        public void BlockingSessionsAreShownAndCanBeKilled()
        {
            var dal = new A1007DAL();
            Assert.Equal("127.0.0.1,14330", dal.GetServerName());
            // KillSqlProcess returns false for a session id that is not numeric.
            Assert.False(dal.KillSqlProcess("12a"));

            // The row is then locked by an open transaction on a separate connection, so a second
            // update on it has to wait.
            DbHelperSQL.ExecuteSql("insert into department(code) values ('BLK')");
            using (var holder = new SqlConnection(ClassTools.ConnStr))
            {
                holder.Open();
                SqlTransaction tran = holder.BeginTransaction();
                new SqlCommand("update department set desc_c='held' where code='BLK'", holder, tran).ExecuteNonQuery();
                // The holder's @@spid is what the waiting session should list as its blocker.
                int holderSpid = Convert.ToInt32(new SqlCommand("select @@spid", holder, tran).ExecuteScalar());

                Exception waiterError = null;
                // The waiting update runs on its own thread because it stays blocked until the
                // lock goes or its session is killed; any error is kept for the main thread to
                // check.
                var waiter = new Thread(() =>
                {
                    try { DbHelperSQL.ExecuteSql("update department set desc_c='waiting' where code='BLK'"); }
                    catch (Exception e) { waiterError = e; }
                });
                waiter.Start();
                DataTable blocks = null;
                // Polls every 100 ms, at most 50 times or about 5 seconds, until GetList shows
                // both the holder and the waiter.
                for (int i = 0; i < 50 && (blocks == null || blocks.Rows.Count < 2); i++)
                {
                    Thread.Sleep(100);
                    blocks = dal.GetList().Tables["tableName"];
                }
                // Exactly one listed session has a nonzero blocked column, and its value must be
                // the holder's spid.
                DataRow blocked = blocks.AsEnumerable().Single(r => Convert.ToInt32(r["blocked"]) != 0);
                Assert.Equal(holderSpid, Convert.ToInt32(blocked["blocked"]));
                Assert.Contains(blocks.AsEnumerable(), r => Convert.ToInt32(r["spid"]) == holderSpid);

                // Killing the waiter's session ends its update with a SqlException, so the thread
                // must finish within the 10-second join; only then is the holder's transaction
                // rolled back.
                dal.KillSqlProcess(blocked["spid"].ToString());
                Assert.True(waiter.Join(10000));
                Assert.IsType<SqlException>(waiterError);
                tran.Rollback();
            }
            DbHelperSQL.ExecuteSql("delete from department where code='BLK'");
        }
    }

    public class CommDalTests
    {
        [Fact]
        public void ExchangeRates()
        {
            // Ledger XL uses HKD as local currency; GetExrate gives how many local units one unit
            // of the given currency is worth, taking the latest eff_date, so USD is 7.8, not 7.7.
            DbHelperSQL.ExecuteSql("insert into ledger(code, local_cur) values ('XL', 'HKD')");
            DbHelperSQL.ExecuteSql("insert into exrate(x_code, y_code, eff_date, x_ratio, y_ratio) values " +
                "('USD', 'HKD', '2020-01-01', 1, 7.7), ('USD', 'HKD', '2024-01-01', 1, 7.8), ('HKD', 'RMB', '2024-01-01', 1, 0.9)");
            Assert.Equal(7.8, CommDAL.GetExrate("XL", "USD"));
            // Only the reverse pair HKD to RMB at 1 : 0.9 exists, so the rate is inverted and
            // rounded to four places: 1 / 0.9 = 1.1111.
            Assert.Equal(1.1111, CommDAL.GetExrate("XL", "RMB"));
            Assert.Equal(1, CommDAL.GetExrate("XL", "HKD"));
            // A currency with no exrate row falls back to 1, the same as the local currency
            // itself.
            Assert.Equal(1, CommDAL.GetExrate("XL", "EUR"));
            // Without the ledger the local currency is HKD.
            Assert.Equal(7.8, CommDAL.GetExrate("none", "USD"));

            // GetCurrconv converts an amount into the target currency: 10 USD × 7.8 = 78 HKD, and
            // 10 RMB uses the unrounded inverse, 10 / 0.9 ≈ 11.111111, compared to six decimals.
            Assert.Equal(78, CommDAL.GetCurrconv("USD", 10, "HKD"), 6);
            Assert.Equal(11.111111, CommDAL.GetCurrconv("RMB", 10, "HKD"), 6);
            // With no rate the result is 0, unlike GetExrate's 1; a trailing space on the source
            // code still matches, so the amount comes back unchanged.
            Assert.Equal(0, CommDAL.GetCurrconv("EUR", 10, "HKD"));
            Assert.Equal(10, CommDAL.GetCurrconv("HKD ", 10, "HKD"));
            DbHelperSQL.ExecuteSql("delete from exrate");
            DbHelperSQL.ExecuteSql("delete from ledger where code='XL'");
        }

        [Fact]
        public void UnitConversions()
        {
            // baseconv rates apply only from fm_unit to to_unit: 3 DOZ × 12 = 36 PCS, PCS to DOZ
            // has no row and gives 0, and the same unit returns the quantity.
            DbHelperSQL.ExecuteSql("insert into baseconv(fm_unit, to_unit, rate) values ('DOZ', 'PCS', 12)");
            DbHelperSQL.ExecuteSql("insert into uomconv(mat_code, mat_size, size_unit, fm_unit, to_unit, rate) values ('W1', 2.5, 'MM', 'KG', 'M', 40)");
            Assert.Equal(36m, CommDAL.GetBaseconv("DOZ", 3, "PCS"));
            Assert.Equal(0m, CommDAL.GetBaseconv("PCS", 3, "DOZ"));
            Assert.Equal(3m, CommDAL.GetBaseconv("PCS", 3, "PCS"));
            // uomconv rows also match on material, size and size unit: W1 at 2.5 MM turns 2 KG
            // into 2 × 40 = 80 M; size 3 has no row, giving 0, and KG to KG returns 2 unchanged.
            Assert.Equal(80m, CommDAL.GetUomconv("W1", 2.5m, "MM", "KG", 2, "M"));
            Assert.Equal(0m, CommDAL.GetUomconv("W1", 3m, "MM", "KG", 2, "M"));
            Assert.Equal(2m, CommDAL.GetUomconv("W1", 3m, "MM", "KG", 2, "KG"));
            DbHelperSQL.ExecuteSql("delete from baseconv");
            DbHelperSQL.ExecuteSql("delete from uomconv");
        }

        [Fact]
        public void PrintNumbersCountPerFormAndYear()
        {
            // A print number is form_id, the two-digit current year, then an eight-digit sequence
            // that counts separately per form and year.
            string yy = DateTime.Now.ToString("yy");
            var model = new print_logModel { ledger = "L1", pdt_line = "P1", form_id = "FRM01", report_id = "R1", descr = "标签", log_type = 1, print_by = "SYSADMIN" };
            Assert.Equal("FRM01" + yy + "00000001", CommDAL.Addprint_log(model));
            Assert.Equal("FRM01" + yy + "00000002", CommDAL.Addprint_log(model));
            model.form_id = "AB";
            Assert.Equal("AB" + yy + "00000001", CommDAL.Addprint_log(model));
            Assert.Equal("AB" + yy + "00000002", CommDAL.Addprint_log(model));
            // Form ids of any length get the same layout and their own counter.
            model.form_id = "LONGFORM";
            Assert.Equal("LONGFORM" + yy + "00000001", CommDAL.Addprint_log(model));
            // This row's print_no starts with FRM01 but with a year other than the current one,
            // and its form_id is OLD; FRM01 still continues at 3.
            DbHelperSQL.ExecuteSql("insert into print_log(form_id, print_no) values ('OLD', 'FRM011900000077')");
            model.form_id = "FRM01";
            Assert.Equal("FRM01" + yy + "00000003", CommDAL.Addprint_log(model));
            // Reading the row back confirms the model's other fields are stored with the number.
            DataRow row = DbHelperSQL.Query("select * from print_log where print_no=@no", new SqlParameter("@no", "FRM01" + yy + "00000003")).Tables[0].Rows[0];
            Assert.Equal("标签", row["descr"]);
            Assert.Equal(1, row["log_type"]);
            // A 30-character report_id must make the insert fail, which Addprint_log reports as an
            // empty string rather than an exception.
            model.report_id = new string('x', 30);
            Assert.Equal("", CommDAL.Addprint_log(model));
            DbHelperSQL.ExecuteSql("delete from print_log");
        }

        [Fact]
        public void ScheduleRowsAreAddedOnceInsideTheCallersTransaction()
        {
            // The create_by column later reads SYSADMIN, set here in SysComm before the schedule
            // inserts.
            SysComm.sys_ledger = "L1";
            SysComm.sys_pdtline = "P1";
            SysComm.sys_uid = "SYSADMIN";
            using (var conn = new SqlConnection(ClassTools.ConnStr))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                // Both insert helpers run on the caller's connection and transaction; repeating a
                // call adds nothing, so four calls give two rows, and the rollback removes both.
                CommDAL.InsertMoshpsch_h("matcode1", "matcode2", "M-1", conn, tran);
                CommDAL.InsertMoshpsch_h("matcode1", "matcode2", "M-1", conn, tran);
                CommDAL.InsertMoshpsch_h_Matcode("M-2", 1.5m, "RED", conn, tran);
                CommDAL.InsertMoshpsch_h_Matcode("M-2", 1.5m, "RED", conn, tran);
                Assert.Equal(2, Convert.ToInt32(new SqlCommand("select count(*) from moshpsch_h", conn, tran).ExecuteScalar()));
                tran.Rollback();
                Assert.Equal(0, Convert.ToInt32(new SqlCommand("select count(*) from moshpsch_h", conn).ExecuteScalar()));

                // A committed insert is afterwards visible through DbHelperSQL's own connection.
                tran = conn.BeginTransaction();
                CommDAL.InsertMoshpsch_h("matcode1", "matcode2", "M-1", conn, tran);
                tran.Commit();
            }
            DataRow row = DbHelperSQL.Query("select * from moshpsch_h").Tables[0].Rows[0];
            Assert.Equal("M-1", row["matcode2"]);
            Assert.Equal("SYSADMIN", row["create_by"].ToString().Trim());
            // A row already started no longer counts, so another is added.
            DbHelperSQL.ExecuteSql("update moshpsch_h set start_time=getdate()");
            // With the earlier row now started, the same call adds a second row.
            using (var conn = new SqlConnection(ClassTools.ConnStr))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                CommDAL.InsertMoshpsch_h("matcode1", "matcode2", "M-1", conn, tran);
                tran.Commit();
            }
            Assert.Equal(2, DbHelperSQL.Query("select * from moshpsch_h").Tables[0].Rows.Count);
            DbHelperSQL.ExecuteSql("delete from moshpsch_h");
        }
    }
}
