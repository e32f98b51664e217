/*
 * Role lookups by user id, passed unchanged to DAL.sys_roleDAL, whose results are returned as is.
 */
using System.Data;

namespace BLL
{
    /// <summary>
    /// 系統角色
    /// </summary>
    public class sys_roleBLL
    {
        private readonly DAL.sys_roleDAL dal = new DAL.sys_roleDAL();

        public DataTable Conn(string uid)
        {
            return dal.Conn(uid);
        }

        public string GetUserRole(string uid)
        {
            return dal.GetUserRole(uid);
        }
    }
}
