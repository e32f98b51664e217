/*
 * Program operations passed straight to DAL.sys_programDAL. Each method calls the same-named DAL
 * method with its arguments unchanged and returns its result as is. The class adds no checks,
 * caching or state beyond its own DAL object.
 */
using System.Data;

namespace BLL
{
    /// <summary>
    /// 系統程序
    /// </summary>
    public class sys_programBLL
    {
        private readonly DAL.sys_programDAL dal = new DAL.sys_programDAL();

        public Model.sys_programModel GetModel(string code)
        {
            return dal.GetModel(code);
        }

        public DataTable GetModeles(string code)
        {
            return dal.GetModeles(code);
        }

        public Model.sys_programModel GetNavigatorKeyValue(Model.NavigatorButtonEnum buttonEnum, Model.sys_programModel curKeyModel)
        {
            return dal.GetNavigatorKeyValue(buttonEnum, curKeyModel);
        }

        /// <summary>
        /// A1004B passes null here and searches every row of the returned table for a code prefix.
        /// </summary>
        public DataTable GetBrowseTable(Model.sys_programModel curModel)
        {
            return dal.GetBrowseTable(curModel);
        }

        public bool Add(Model.sys_programModel model)
        {
            return dal.Add(model);
        }

        public bool Update(Model.sys_programModel model)
        {
            return dal.Update(model);
        }

        public bool Delete(string code)
        {
            return dal.Delete(code);
        }

        public int GetRecordCount(string code)
        {
            return dal.GetRecordCount(code);
        }

        public DataTable GetptdescrList()
        {
            return dal.GetptdescrList();
        }
    }
}
