/*
 * Replaces the whole contents of the ledger and pdt_line tables with the rows held in a DataSet.
 * Save queues one delete of both tables. It then queues one insert per kept row of xy_r1, each
 * followed by inserts for that row's kept children in xy_r2. The whole queue goes to
 * ExecuteSqlTran in one call.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using DBUtility;
using Model;
using Common;

namespace DAL
{
    public class A1006DAL
    {
        string connStr = DBUtility.ClassTools.ConnStr;
        public A1006DAL()
        { }

        #region xy_r
        public int Save(DataSet _ds, out string msg1)
        {
            List<DBUtility.CommandInfo> cmdList = new List<DBUtility.CommandInfo>();
            int result = 0;
            msg1 = "";

            StringBuilder strSqlDel = new StringBuilder();
            // 1=@ca with @ca set to 1 is true for every row, so both tables are emptied first. Any
            // ledger or product line absent from the DataSet is gone after saving.
            strSqlDel.Append("delete from ledger where 1=@ca ");
            strSqlDel.Append("delete from pdt_line where 1=@ca ");
            SqlParameter[] parametersDel ={
                                        new SqlParameter("@ca",SqlDbType.Int,4)
                                    };
            parametersDel[0].Value = 1;

            cmdList.Add(new DBUtility.CommandInfo(strSqlDel.ToString(), parametersDel));

            // _ds must hold table xy_r1 with columns del, code, co_c and add_c1, or this throws
            // before anything is run.
            foreach (DataRow dr in _ds.Tables["xy_r1"].Rows)
            {
                // A row is inserted only when its del value reads as "0". Any other value,
                // including DBNull, skips the row and all of its children.
                if (dr["del"] == null || dr["del"].ToString() == "0")
                {
                    StringBuilder strSql1 = new StringBuilder();
                    strSql1.Append("insert into ledger(");
                    strSql1.Append("code,co_c,add_c1)");
                    strSql1.Append(" values (");
                    strSql1.Append("@code,@co_c,@add_c1)");

                    SqlParameter[] parameters1 ={
	                    new SqlParameter("@code", SqlDbType.Char,10),
	                    new SqlParameter("@co_c", SqlDbType.Char,40),
                        new SqlParameter("@add_c1", SqlDbType.NVarChar,200)};
                    parameters1[0].Value = dr["code"];
                    parameters1[1].Value = dr["co_c"];
                    parameters1[2].Value = dr["add_c1"];
                    cmdList.Add(new DBUtility.CommandInfo(strSql1.ToString(), parameters1));

                    //r2表
                    DataRow[] sonRow = _ds.Tables["xy_r2"].Select("ledger='" + dr["code"].ToString().Replace("'", "''") + "'");
                    foreach (DataRow drSon in sonRow)
                    {
                        if (drSon["del"] == null || drSon["del"].ToString() == "0")
                        {
                            StringBuilder strSql2 = new StringBuilder();
                            strSql2.Append("insert into pdt_line(");
                            strSql2.Append("ledger,pdt_line,desc_c)");
                            strSql2.Append(" values (");
                            strSql2.Append("@ledger,@pdt_line,@desc_c)");

                            SqlParameter[] parameters2 ={
	                                      new SqlParameter("@ledger", SqlDbType.Char,10),
	                                      new SqlParameter("@pdt_line", SqlDbType.Char,10),
	                                      new SqlParameter("@desc_c", SqlDbType.NVarChar,20)};
                            parameters2[0].Value = drSon["ledger"];
                            parameters2[1].Value = drSon["pdt_line"];
                            parameters2[2].Value = drSon["desc_c"];
                            cmdList.Add(new DBUtility.CommandInfo(strSql2.ToString(), parameters2));
                        }
                    }
                }
            }

            // The list always holds at least the delete, so this block always runs.
            if (cmdList.Count > 0)
            {
                try
                {
                    DbHelperSQL.ExecuteSqlTran(cmdList);
                    // Result is 0 on success and on failure alike. Callers must check msg1, which
                    // stays empty on success and otherwise holds a fixed prefix plus the exception
                    // message.
                    result = 0;
                }
                catch (Exception e)
                {
                    result = 0;
                    msg1 = "保存失敗！" + e.Message;
                }
            }
            return result;
        }
        #endregion
    }
}
