using System.Data;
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
            return DbHelperSQL.Query("select role_code,remark,disabled_ from sys_role order by role_code").Tables[0];
        }
    }
}
