/*
 * Forwards a user and program pair to DAL.sys_role_progDAL.CheckUserPrivilage and returns its
 * model unchanged.
 */
namespace BLL
{
    /// <summary>
    /// 角色程序權限
    /// </summary>
    public class sys_role_progBLL
    {
        private readonly DAL.sys_role_progDAL dal = new DAL.sys_role_progDAL();

        public Model.sys_role_progModel CheckUserPrivilage(string uid, string progId)
        {
            return dal.CheckUserPrivilage(uid, progId);
        }
    }
}
