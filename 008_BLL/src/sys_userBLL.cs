/*
 * Fetches a user model by id through DAL.sys_userDAL, unchanged.
 */
namespace BLL
{
    /// <summary>
    /// 系統用戶
    /// </summary>
    public class sys_userBLL
    {
        private readonly DAL.sys_userDAL dal = new DAL.sys_userDAL();

        public Model.sys_userModel GetModel(string uid)
        {
            return dal.GetModel(uid);
        }
    }
}
