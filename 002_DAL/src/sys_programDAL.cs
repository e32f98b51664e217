/*
 * Reads and writes sys_program rows, keyed by the string code, with parameterized SQL through
 * DbHelperSQL. A shared column list feeds every select and the insert. DataRowToModel turns a row
 * into sys_programModel, leaving the nullable dates and ndate null when a column is NULL.
 * GetNavigatorKeyValue steps to the first, previous, next or last record in code order. Add and
 * Update stamp lupd_dt with the server clock, and the remaining methods return the full list, a
 * count, or the program types.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using DBUtility;
using Model;

namespace DAL
{
    /// <summary>
    /// sys_programDAL
    /// </summary>
    public class sys_programDAL
    {
        /// <summary>
        /// Shared by the selects and the insert. The insert's values list must stay in this order.
        /// </summary>
        private const string Columns = "code,type,form_report,ref_no,descr,remark,design_by,design_ok,assign_to,complete_dt,test_by,test_dt,lupd_by,lupd_dt,apply_by,ndate,mon_start_dt,namespace_";

        public Model.sys_programModel GetModel(string code)
        {
            // Returns the first matching row as a model, or null when the code is not found.
            DataTable dt = GetModeles(code);
            if (dt.Rows.Count > 0)
            {
                return DataRowToModel(dt.Rows[0]);
            }
            return null;
        }

        public DataTable GetModeles(string code)
        {
            // The code is sent as VarChar with length 20.
            SqlParameter[] parameters = { new SqlParameter("@code", SqlDbType.VarChar, 20) };
            parameters[0].Value = code;
            return DbHelperSQL.Query("select " + Columns + " from sys_program where code=@code", parameters).Tables[0];
        }

        public Model.sys_programModel DataRowToModel(DataRow row)
        {
            Model.sys_programModel model = new Model.sys_programModel();
            model.code = row["code"].ToString();
            model.type = row["type"].ToString();
            model.form_report = Common.CommFunc.ConvertDBNullToInt32(row["form_report"]);
            model.ref_no = row["ref_no"].ToString();
            model.descr = row["descr"].ToString();
            model.remark = row["remark"].ToString();
            model.design_by = row["design_by"].ToString();
            // An as cast to a nullable type yields null for DBNull, so a missing date stays null
            // instead of throwing.
            model.design_ok = row["design_ok"] as DateTime?;
            model.assign_to = row["assign_to"].ToString();
            model.complete_dt = row["complete_dt"] as DateTime?;
            model.test_by = row["test_by"].ToString();
            model.test_dt = row["test_dt"] as DateTime?;
            model.lupd_by = row["lupd_by"].ToString();
            model.lupd_dt = row["lupd_dt"] as DateTime?;
            model.apply_by = row["apply_by"].ToString();
            // The cast succeeds only when the column comes back as an int. Any other numeric type
            // would also give null.
            model.ndate = row["ndate"] as int?;
            model.mon_start_dt = row["mon_start_dt"] as DateTime?;
            model.namespace_ = row["namespace_"].ToString();
            return model;
        }

        public Model.sys_programModel GetNavigatorKeyValue(Model.NavigatorButtonEnum buttonEnum, Model.sys_programModel curKeyModel1)
        {
            string strSql;
            // TOP and BOTTOM ignore the current code. PREV and NEXT compare codes as strings: with
            // codes A1001, A1002 and S1004, NEXT from A1002 returns S1004, and NEXT from S1004
            // returns null.
            switch (buttonEnum)
            {
                case NavigatorButtonEnum.TOP:
                    strSql = "select top 1 " + Columns + " from sys_program order by code";
                    break;
                case NavigatorButtonEnum.PREV:
                    strSql = "select top 1 " + Columns + " from sys_program where code < @code order by code desc";
                    break;
                case NavigatorButtonEnum.NEXT:
                    strSql = "select top 1 " + Columns + " from sys_program where code > @code order by code";
                    break;
                case NavigatorButtonEnum.BOTTOM:
                    strSql = "select top 1 " + Columns + " from sys_program order by code desc";
                    break;
                // Any other button returns the current model unchanged, without a query.
                default:
                    return curKeyModel1;
            }
            SqlParameter[] parameters = { new SqlParameter("@code", SqlDbType.VarChar, 20) };
            // A missing model or code searches from the empty string. NEXT then gives the lowest
            // code above it, and PREV finds nothing.
            parameters[0].Value = curKeyModel1 == null || curKeyModel1.code == null ? "" : curKeyModel1.code;
            DataSet ds = DbHelperSQL.Query(strSql, parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            // Null means there is no record in that direction.
            return null;
        }

        public DataTable GetBrowseTable(Model.sys_programModel curModel)
        {
            // curModel is not used; every program comes back, sorted by code.
            return DbHelperSQL.Query("select " + Columns + " from sys_program order by code").Tables[0];
        }

        public bool Add(Model.sys_programModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into sys_program(" + Columns + ")");
            // lupd_dt comes from the server's getdate(), so the model's lupd_dt is never sent.
            strSql.Append(" values (@code,@type,@form_report,@ref_no,@descr,@remark,@design_by,@design_ok,@assign_to,@complete_dt,@test_by,@test_dt,@lupd_by,getdate(),@apply_by,@ndate,@mon_start_dt,@namespace_)");
            return DbHelperSQL.ExecuteSql(strSql.ToString(), Parameters(model)) > 0;
        }

        public bool Update(Model.sys_programModel model)
        {
            StringBuilder strSql = new StringBuilder();
            // code appears only in the where clause, so Update cannot change a program's code. A
            // code with no row gives false.
            strSql.Append("update sys_program set type=@type,form_report=@form_report,ref_no=@ref_no,descr=@descr,remark=@remark,");
            strSql.Append("design_by=@design_by,design_ok=@design_ok,assign_to=@assign_to,complete_dt=@complete_dt,test_by=@test_by,test_dt=@test_dt,");
            strSql.Append("lupd_by=@lupd_by,lupd_dt=getdate(),apply_by=@apply_by,ndate=@ndate,mon_start_dt=@mon_start_dt,namespace_=@namespace_");
            strSql.Append(" where code=@code");
            return DbHelperSQL.ExecuteSql(strSql.ToString(), Parameters(model)) > 0;
        }

        private static SqlParameter[] Parameters(Model.sys_programModel model)
        {
            // code and type fall back to empty strings. The other strings and the nullable values
            // go as DBNull and are stored as NULL. Date and int parameters carry an explicit
            // SqlDbType.
            return new SqlParameter[] {
                new SqlParameter("@code", model.code ?? ""),
                new SqlParameter("@type", model.type ?? ""),
                new SqlParameter("@form_report", model.form_report),
                new SqlParameter("@ref_no", (object)model.ref_no ?? DBNull.Value),
                new SqlParameter("@descr", (object)model.descr ?? DBNull.Value),
                new SqlParameter("@remark", (object)model.remark ?? DBNull.Value),
                new SqlParameter("@design_by", (object)model.design_by ?? DBNull.Value),
                new SqlParameter("@design_ok", SqlDbType.DateTime) { Value = (object)model.design_ok ?? DBNull.Value },
                new SqlParameter("@assign_to", (object)model.assign_to ?? DBNull.Value),
                new SqlParameter("@complete_dt", SqlDbType.DateTime) { Value = (object)model.complete_dt ?? DBNull.Value },
                new SqlParameter("@test_by", (object)model.test_by ?? DBNull.Value),
                new SqlParameter("@test_dt", SqlDbType.DateTime) { Value = (object)model.test_dt ?? DBNull.Value },
                new SqlParameter("@lupd_by", (object)model.lupd_by ?? DBNull.Value),
                new SqlParameter("@apply_by", (object)model.apply_by ?? DBNull.Value),
                new SqlParameter("@ndate", SqlDbType.Int) { Value = (object)model.ndate ?? DBNull.Value },
                new SqlParameter("@mon_start_dt", SqlDbType.DateTime) { Value = (object)model.mon_start_dt ?? DBNull.Value },
                new SqlParameter("@namespace_", (object)model.namespace_ ?? DBNull.Value) };
        }

        public bool Delete(string code)
        {
            return DbHelperSQL.ExecuteSql("delete from sys_program where code=@code", new SqlParameter("@code", code)) > 0;
        }

        /// <summary>
        /// 該編碼的程序筆數；編碼為空時為全部筆數
        /// </summary>
        public int GetRecordCount(string code)
        {
            // code must not be null, since Trim is called on it. An empty or blank code counts the
            // whole table.
            if (code.Trim() == "")
            {
                return Convert.ToInt32(DbHelperSQL.GetSingle("select count(*) from sys_program"));
            }
            // Otherwise the result is 1 or 0, taken from DbHelperSQL.Exists with the trimmed code
            // as key, rather than a real row count.
            return DbHelperSQL.Exists("select count(*) from sys_program where code=@code", new SqlParameter("@code", code.Trim())) ? 1 : 0;
        }

        /// <summary>
        /// 程序類別 code, descr
        /// </summary>
        public DataTable GetptdescrList()
        {
            return DbHelperSQL.Query("select code,descr from sys_prog_type order by code").Tables[0];
        }
    }
}
