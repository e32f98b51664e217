/*
 * Menu operations passed straight to DAL.sys_menuDAL with no checks or changes of their own, so
 * arguments, results and failures are exactly those of the DAL. Each sys_menuBLL builds its own
 * DAL object when constructed.
 */
using System.Collections.Generic;

namespace BLL
{
    /// <summary>
    /// 系統菜單
    /// </summary>
    public class sys_menuBLL
    {
        private readonly DAL.sys_menuDAL dal = new DAL.sys_menuDAL();

        public List<Model.sys_menuModel> GetModelListALL()
        {
            return dal.GetModelListALL();
        }

        public List<int> user_get_sys_role_menu_List(string uid)
        {
            return dal.user_get_sys_role_menu_List(uid);
        }

        public Model.sys_menuModel GetModel(int menu_id)
        {
            return dal.GetModel(menu_id);
        }

        public bool Add(Model.sys_menuModel model)
        {
            return dal.Add(model);
        }

        public bool Update(Model.sys_menuModel model)
        {
            return dal.Update(model);
        }

        public bool Delete(int menu_id)
        {
            return dal.Delete(menu_id);
        }
    }
}
