/*
 * Reads role data: the full sys_role list, and one role code assigned to a user in sys_user_role.
 */
using System.Data;
using System.Data.SqlClient;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// sys_roleDAL
    /// </summary>
    public class sys_roleDAL
    {
        /// <summary>
        /// 全部角色 role_code, remark, disabled_
        /// </summary>
        public DataTable Conn(string uid)
        {
            // uid is not used in the query.
            return DbHelperSQL.Query("select role_code,remark,disabled_ from sys_role order by role_code").Tables[0];
        }

        /// <summary>
        /// 用戶所屬的角色，沒有時為空
        /// </summary>
        public string GetUserRole(string uid)
        {
            // The query has no order by, so when a user has several roles, which one comes back is
            // not fixed. A user with no role gets an empty string.
            DataTable dt = DbHelperSQL.Query("select top 1 role_code from sys_user_role where user_id=@uid", new SqlParameter("@uid", uid)).Tables[0];
            return dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString().Trim();
        }
    }
}
