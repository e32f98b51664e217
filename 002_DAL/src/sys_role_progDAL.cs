/*
 * Finds what one user may do in one program. It joins the user's roles in sys_user_role to their
 * rows in sys_role_prog and returns the read, write, delete and approve flags as a model.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// sys_role_progDAL
    /// </summary>
    public class sys_role_progDAL
    {
        /// <summary>
        /// 用戶所屬角色對該程序的權限，沒有時返回 null
        /// </summary>
        public Model.sys_role_progModel CheckUserPrivilage(string uid, string progId)
        {
            StringBuilder strSql = new StringBuilder();
            // top 1 with no order by: when several of the user's roles cover the program, only one
            // of their rows is returned and the others are not combined.
            strSql.Append("select top 1 p.role_code,p.prog_id,p.read_,p.write_,p.delete_,p.approve from sys_role_prog p ");
            strSql.Append(" inner join sys_user_role r on r.role_code=p.role_code ");
            strSql.Append(" where r.user_id=@uid and p.prog_id=@prog_id ");
            // uid is typed VarChar 10 and the program id VarChar 20.
            SqlParameter[] parameters = {
                    new SqlParameter("@uid", SqlDbType.VarChar,10),
                    new SqlParameter("@prog_id", SqlDbType.VarChar,20)};
            parameters[0].Value = uid;
            parameters[1].Value = progId;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count == 0)
            {
                // Null means none of the user's roles has a row for this program.
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Model.sys_role_progModel model = new Model.sys_role_progModel();
            model.role_code = row["role_code"].ToString();
            model.prog_id = row["prog_id"].ToString();
            model.read_ = Common.CommFunc.ConvertDBNullToInt32(row["read_"]);
            model.write_ = Common.CommFunc.ConvertDBNullToInt32(row["write_"]);
            model.delete_ = Common.CommFunc.ConvertDBNullToInt32(row["delete_"]);
            model.approve = Common.CommFunc.ConvertDBNullToInt32(row["approve"]);
            return model;
        }
    }
}
