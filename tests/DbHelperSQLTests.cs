/*
 * Tests for the static DbHelperSQL helpers: parameterised execution, Exists, Query, GetSingle,
 * lists of commands run as one transaction, and stored procedures with output parameters or named
 * result tables. The assembly attribute below makes xUnit run test classes one at a time, so tests
 * that share one database and clean up rows by fixed codes do not interfere.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using DBUtility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>DbHelperSQL against the SQL Server stand-in, on the database that tests/run.sh makes.</summary>
    public class DbHelperSQLTests
    {
        [Fact]
        public void ExecuteQueryExistsAndGetSingle()
        {
            // ExecuteSql returns the affected row count, 1 for a single insert.
            Assert.Equal(1, DbHelperSQL.ExecuteSql("insert into department(code, desc_c) values (@code, @desc)",
                new SqlParameter("@code", "DH1"), new SqlParameter("@desc", "仓储部")));
            // Exists runs a count query: true for a count of 1, false for 0.
            Assert.True(DbHelperSQL.Exists("select count(1) from department where code=@code", new SqlParameter("@code", "DH1")));
            Assert.False(DbHelperSQL.Exists("select count(1) from department where code=@code", new SqlParameter("@code", "none")));

            DataSet ds = DbHelperSQL.Query("select code, desc_c from department where desc_c like '%'+@key+'%'", new SqlParameter("@key", "储"));
            Assert.Equal("DH1", ds.Tables[0].Rows[0]["code"].ToString().Trim());
            // GetSingle returns the first value, and null both when no row matches and when the
            // value is SQL NULL, as for SYSADMIN's email.
            Assert.Equal("仓储部", DbHelperSQL.GetSingle("select top 1 desc_c from department where code='DH1'"));
            Assert.Null(DbHelperSQL.GetSingle("select desc_c from department where code='none'"));
            Assert.Null(DbHelperSQL.GetSingle("select email from sys_user where uid='SYSADMIN'"));
            Assert.Equal(1, DbHelperSQL.ExecuteSql("delete from department where code='DH1'"));
            Assert.Equal(0, DbHelperSQL.Query("select * from department where code='DH1'").Tables[0].Rows.Count);
        }

        [Fact]
        public void ParameterValuesKeepTheirBackslashesAndQuotes()
        {
            // Backslashes, a quote and a trailing backslash must all come back exactly when passed
            // as a parameter.
            const string value = @"C:\wms\a'b\";
            DbHelperSQL.ExecuteSql("insert into department(code, desc_c) values ('BS1', @desc)", new SqlParameter("@desc", value));
            DataSet ds = DbHelperSQL.Query("select desc_c from department where code=@code", new SqlParameter("@code", "BS1"));
            Assert.Equal(value, ds.Tables[0].Rows[0][0]);

            // MariaDB itself holds the value as sent.
            string socket = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../.db/mariadb.sock");
            string database = new SqlConnectionStringBuilder(ClassTools.ConnStr).InitialCatalog;
            // The row is also read with the database's command-line client over a local socket,
            // outside DbHelperSQL, so the stored bytes themselves are checked; -N -B -r print the
            // bare unescaped value followed by a newline.
            var client = Process.Start(new ProcessStartInfo("mariadb", "--socket=" + socket + " -uroot -N -B -r -D " + database +
                " -e \"select desc_c from department where code='BS1'\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string stored = client.StandardOutput.ReadToEnd();
            client.WaitForExit();
            Assert.Equal(value + "\n", stored);
            DbHelperSQL.ExecuteSql("delete from department where code='BS1'");
        }

        [Fact]
        public void TransactionRollsTheWholeListBackOnAnError()
        {
            // Both commands succeed, so the update sees the insert made earlier in the same
            // transaction and both are committed.
            var ok = new List<CommandInfo>
            {
                new CommandInfo("insert into department(code) values (@code)", new[] { new SqlParameter("@code", "TX1") }),
                new CommandInfo("update department set desc_c=@d where code=@code", new[] { new SqlParameter("@d", "x"), new SqlParameter("@code", "TX1") })
            };
            DbHelperSQL.ExecuteSqlTran(ok);
            Assert.Equal("x", DbHelperSQL.GetSingle("select desc_c from department where code='TX1'"));

            // The duplicate TX2 insert fails, so the delete of TX1 and the first TX2 insert are
            // undone and the SqlException reaches the caller.
            var failing = new List<CommandInfo>
            {
                new CommandInfo("delete from department where code=@code", new[] { new SqlParameter("@code", "TX1") }),
                new CommandInfo("insert into department(code) values (@code)", new[] { new SqlParameter("@code", "TX2") }),
                new CommandInfo("insert into department(code) values (@code)", new[] { new SqlParameter("@code", "TX2") })
            };
            Assert.Throws<SqlException>(() => DbHelperSQL.ExecuteSqlTran(failing));
            Assert.True(DbHelperSQL.Exists("select count(*) from department where code='TX1'"));
            Assert.False(DbHelperSQL.Exists("select count(*) from department where code='TX2'"));
            DbHelperSQL.ExecuteSql("delete from department where code='TX1'");
        }

        [Fact]
        public void ProcedureFillsItsOutputParameter()
        {
            DbHelperSQL.ExecuteSql("insert into baseconv(fm_unit, to_unit, rate) values ('KG', 'G', 1000)");
            // @to_qty is an output decimal with scale 8 that the procedure fills: 2.5 KG at rate
            // 1000 reads back as 2500 G.
            IDataParameter[] parameters =
            {
                new SqlParameter("@fm_unit", "KG"), new SqlParameter("@fm_qty", 2.5m), new SqlParameter("@to_unit", "G"),
                new SqlParameter("@to_qty", SqlDbType.Decimal) { Direction = ParameterDirection.Output, Scale = 8 }
            };
            int rows;
            DbHelperSQL.RunProcedure("sp_baseconv", parameters, out rows);
            Assert.Equal(2500m, (decimal)parameters[3].Value);

            // This overload names the result table "cols"; sp_sqltable lists sys_role's columns in
            // order.
            DataSet ds = DbHelperSQL.RunProcedure("sp_sqltable", new IDataParameter[] { new SqlParameter("@table_name1", "sys_role") }, "cols");
            Assert.Equal(new[] { "role_code", "remark", "disabled_" },
                new[] { ds.Tables["cols"].Rows[0][0], ds.Tables["cols"].Rows[1][0], ds.Tables["cols"].Rows[2][0] });
            DbHelperSQL.ExecuteSql("delete from baseconv");
        }
    }
}
