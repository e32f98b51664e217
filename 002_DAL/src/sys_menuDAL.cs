/*
 * Reads and writes sys_menu rows with parameterized SQL through DbHelperSQL. One column list
 * serves every select and the insert, and DataRowToModel maps a row to sys_menuModel. Add makes
 * room in the sibling order and then inserts, passing both commands together to ExecuteSqlTran.
 * Update rewrites every column of one row by menu_id, and Delete removes one row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// sys_menuDAL
    /// </summary>
    public class sys_menuDAL
    {
        /// <summary>
        /// Its order must match the values list in Add's insert, which supplies values by position.
        /// </summary>
        private const string Columns = "menu_id,menu_text,menu_text_e,p_menuid,order_id,prog_code,remark,para_value,privi_code";

        public List<Model.sys_menuModel> GetModelListALL()
        {
            List<Model.sys_menuModel> list = new List<Model.sys_menuModel>();
            foreach (DataRow row in DbHelperSQL.Query("select " + Columns + " from sys_menu").Tables[0].Rows)
            {
                list.Add(DataRowToModel(row));
            }
            return list;
        }

        /// <summary>
        /// 用戶角色可查詢的菜單項：其 privi_code 有查詢權限，或不指向程序（目錄）
        /// </summary>
        public List<int> user_get_sys_role_menu_List(string uid)
        {
            StringBuilder strSql = new StringBuilder();
            // Rows with a NULL or empty privi_code always qualify. The others qualify when one of
            // the user's roles has read_ = 1 for a prog_id equal to that privi_code.
            strSql.Append("select menu_id from sys_menu where isnull(privi_code,'')='' or privi_code in (");
            strSql.Append("select p.prog_id from sys_role_prog p inner join sys_user_role r on r.role_code=p.role_code ");
            strSql.Append("where r.user_id=@uid and p.read_=1)");
            List<int> list = new List<int>();
            // A null uid is sent as an empty string.
            foreach (DataRow row in DbHelperSQL.Query(strSql.ToString(), new SqlParameter("@uid", uid ?? "")).Tables[0].Rows)
            {
                list.Add(Convert.ToInt32(row["menu_id"]));
            }
            return list;
        }

        public Model.sys_menuModel GetModel(int menu_id)
        {
            DataSet ds = DbHelperSQL.Query("select " + Columns + " from sys_menu where menu_id=@menu_id", new SqlParameter("@menu_id", menu_id));
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        private Model.sys_menuModel DataRowToModel(DataRow row)
        {
            Model.sys_menuModel model = new Model.sys_menuModel();
            // menu_id, p_menuid and order_id must not be NULL in the row, since Convert.ToInt32
            // throws on DBNull. The text columns become empty strings when NULL.
            model.menu_id = Convert.ToInt32(row["menu_id"]);
            model.menu_text = row["menu_text"].ToString();
            model.menu_text_e = row["menu_text_e"].ToString();
            model.p_menuid = Convert.ToInt32(row["p_menuid"]);
            model.order_id = Convert.ToInt32(row["order_id"]);
            model.prog_code = row["prog_code"].ToString();
            model.remark = row["remark"].ToString();
            model.para_value = row["para_value"].ToString();
            model.privi_code = row["privi_code"].ToString();
            return model;
        }

        /// <summary>
        /// 新增菜單項，排在 order_id 處；同級中該位置及其後的項順延
        /// </summary>
        public bool Add(Model.sys_menuModel model)
        {
            List<CommandInfo> cmdList = new List<CommandInfo>();
            // Runs first to free the slot at order_id: siblings with the same parent at that order
            // or later move up by one. When order_id is one past the largest sibling, no row
            // matches.
            cmdList.Add(new CommandInfo("update sys_menu set order_id=order_id+1 where p_menuid=@p_menuid and order_id>=@order_id",
                new SqlParameter[] { new SqlParameter("@p_menuid", model.p_menuid), new SqlParameter("@order_id", model.order_id) }));
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into sys_menu(" + Columns + ")");
            // The new menu_id is the table's largest plus one, computed inside the same statement.
            // An aggregate with no grouping returns one row even on an empty table, and isnull
            // turns that case into 0, so the first id is 1. The model's own menu_id is not used.
            strSql.Append(" select isnull(max(menu_id),0)+1,@menu_text,@menu_text_e,@p_menuid,@order_id,@prog_code,@remark,@para_value,@privi_code from sys_menu");
            cmdList.Add(new CommandInfo(strSql.ToString(), Parameters(model)));
            // Any exception from the transaction is turned into false.
            try
            {
                DbHelperSQL.ExecuteSqlTran(cmdList);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Update(Model.sys_menuModel model)
        {
            StringBuilder strSql = new StringBuilder();
            // Writes p_menuid and order_id as given, without shifting any other sibling.
            strSql.Append("update sys_menu set menu_text=@menu_text,menu_text_e=@menu_text_e,p_menuid=@p_menuid,order_id=@order_id,");
            strSql.Append("prog_code=@prog_code,remark=@remark,para_value=@para_value,privi_code=@privi_code where menu_id=@menu_id");
            List<SqlParameter> parameters = new List<SqlParameter>(Parameters(model));
            parameters.Add(new SqlParameter("@menu_id", model.menu_id));
            // True when at least one row matched menu_id.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters.ToArray()) > 0;
        }

        private static SqlParameter[] Parameters(Model.sys_menuModel model)
        {
            // Null strings are sent as empty strings, so these columns are never written as NULL
            // from here.
            return new SqlParameter[] {
                new SqlParameter("@menu_text", model.menu_text ?? ""),
                new SqlParameter("@menu_text_e", model.menu_text_e ?? ""),
                new SqlParameter("@p_menuid", model.p_menuid),
                new SqlParameter("@order_id", model.order_id),
                new SqlParameter("@prog_code", model.prog_code ?? ""),
                new SqlParameter("@remark", model.remark ?? ""),
                new SqlParameter("@para_value", model.para_value ?? ""),
                new SqlParameter("@privi_code", model.privi_code ?? "") };
        }

        public bool Delete(int menu_id)
        {
            return DbHelperSQL.ExecuteSql("delete from sys_menu where menu_id=@menu_id", new SqlParameter("@menu_id", menu_id)) > 0;
        }
    }
}
