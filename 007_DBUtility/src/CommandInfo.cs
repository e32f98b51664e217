/*
 * Holds one statement's SQL text and parameters; DbHelperSQL.ExecuteSqlTran runs a list of these
 * in order within one transaction.
 */
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// 事務中的一條命令及其參數
    /// </summary>
    public class CommandInfo
    {
        public string CommandText;
        public SqlParameter[] Parameters;

        public CommandInfo(string commandText, SqlParameter[] parameters)
        {
            CommandText = commandText;
            Parameters = parameters;
        }
    }
}
