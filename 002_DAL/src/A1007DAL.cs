/*
 * Returns the result of sp_find_block, reads the server name through ClassTools, and ends a SQL
 * Server session by its id.
 */
using System.Data;
using System.Data.SqlClient;
using DBUtility;

namespace DAL
{
    public class A1007DAL
    {
        public A1007DAL()
        { }

        public DataSet GetList()
        {
            return DbHelperSQL.RunProcedure("sp_find_block", "tableName");
        }

        /// <summary>
        /// 獲取當前服務器名
        /// </summary>
        /// <returns></returns>
        public string GetServerName()
        {
            return ClassTools.GetServerName();
        }

        /// <summary>
        /// 結束一個指定Id的Sql查詢進程
        /// </summary>
        /// <returns></returns>
        public bool KillSqlProcess(string processId)
        {
            int spid;
            // Only text that parses as an int reaches the kill statement. Anything else returns
            // false without touching the database.
            if (!int.TryParse(processId, out spid))
                return false;
            // Reports true only when ExecuteSql returns a positive count.
            int i = DbHelperSQL.ExecuteSql("kill " + spid);
            if (i > 0)
                return true;
            else
                return false;
        }

    }
}
