/*
 * Static SQL Server helpers. Each call opens its own connection from ClassTools.ConnStr through
 * PrepareCommand or BuildProcedureCommand and disposes it before returning, so nothing is kept
 * between calls. After a command runs, its parameters are cleared so the same SqlParameter objects
 * can be added to another command later, because ADO.NET lets a parameter belong to only one
 * collection at a time. ExecuteSqlTran is the only method that runs several commands on one
 * connection and transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// 數據訪問類，連接取自 ClassTools.ConnStr
    /// </summary>
    public abstract class DbHelperSQL
    {
        public static bool Exists(string strSql, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(ClassTools.ConnStr))
            using (SqlCommand cmd = PrepareCommand(connection, null, strSql, cmdParms))
            {
                object obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                // Expects a count-like scalar. No row or a NULL gives false, "3" gives true, and
                // text that is not an integer throws FormatException.
                return obj != null && obj != System.DBNull.Value && int.Parse(obj.ToString()) > 0;
            }
        }

        public static int ExecuteSql(string SQLString)
        {
            return ExecuteSql(SQLString, new SqlParameter[0]);
        }

        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(ClassTools.ConnStr))
            using (SqlCommand cmd = PrepareCommand(connection, null, SQLString, cmdParms))
            {
                int rows = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return rows;
            }
        }

        /// <summary>
        /// 在一個事務中執行多條命令；出錯時回滾並拋出
        /// </summary>
        public static void ExecuteSqlTran(List<CommandInfo> cmdList)
        {
            using (SqlConnection connection = new SqlConnection(ClassTools.ConnStr))
            {
                // The connection is opened here so every command below shares it and the
                // transaction; PrepareCommand then finds it open and does not reopen it.
                connection.Open();
                using (SqlTransaction trans = connection.BeginTransaction())
                {
                    try
                    {
                        // Commands run in list order. The first failure stops the rest, and the
                        // rollback undoes those already run. An empty list commits without running
                        // anything.
                        foreach (CommandInfo info in cmdList)
                        {
                            using (SqlCommand cmd = PrepareCommand(connection, trans, info.CommandText, info.Parameters))
                            {
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                            }
                        }
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// 返回第一行第一列；沒有行或值為 DBNull 時返回 null
        /// </summary>
        public static object GetSingle(string SQLString)
        {
            using (SqlConnection connection = new SqlConnection(ClassTools.ConnStr))
            using (SqlCommand cmd = PrepareCommand(connection, null, SQLString, null))
            {
                object obj = cmd.ExecuteScalar();
                // ExecuteScalar gives null when there is no row and DBNull when the first cell is
                // NULL; both come back as null.
                return obj == System.DBNull.Value ? null : obj;
            }
        }

        public static DataSet Query(string SQLString)
        {
            return Query(SQLString, new SqlParameter[0]);
        }

        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(ClassTools.ConnStr))
            using (SqlCommand cmd = PrepareCommand(connection, null, SQLString, cmdParms))
            {
                DataSet ds = new DataSet();
                // The filled table is named "ds", so callers read Tables[0] or Tables["ds"].
                new SqlDataAdapter(cmd).Fill(ds, "ds");
                cmd.Parameters.Clear();
                return ds;
            }
        }

        public static DataSet RunProcedure(string storedProcName, string tableName)
        {
            return RunProcedure(storedProcName, new IDataParameter[0], tableName);
        }

        public static DataSet RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName)
        {
            using (SqlConnection connection = new SqlConnection(ClassTools.ConnStr))
            using (SqlCommand cmd = BuildProcedureCommand(connection, storedProcName, parameters))
            {
                DataSet dataSet = new DataSet();
                new SqlDataAdapter(cmd).Fill(dataSet, tableName);
                cmd.Parameters.Clear();
                return dataSet;
            }
        }

        /// <summary>
        /// 執行存儲過程，輸出參數的值寫回 parameters
        /// </summary>
        public static void RunProcedure(string storedProcName, IDataParameter[] parameters, out int rowsAffected)
        {
            using (SqlConnection connection = new SqlConnection(ClassTools.ConnStr))
            using (SqlCommand cmd = BuildProcedureCommand(connection, storedProcName, parameters))
            {
                // If the procedure sets NOCOUNT ON, ExecuteNonQuery returns -1 rather than a row
                // count.
                rowsAffected = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
            }
        }

        private static SqlCommand BuildProcedureCommand(SqlConnection connection, string storedProcName, IDataParameter[] parameters)
        {
            SqlCommand cmd = new SqlCommand(storedProcName, connection);
            cmd.CommandType = CommandType.StoredProcedure;
            // Each IDataParameter is cast to SqlParameter, so another provider's parameter throws
            // InvalidCastException. A null array throws as well, while PrepareCommand accepts one.
            foreach (SqlParameter parameter in parameters)
            {
                cmd.Parameters.Add(parameter);
            }
            // The connection is opened before returning. SqlDataAdapter.Fill leaves an already
            // open connection open, and the caller's using block closes it.
            connection.Open();
            return cmd;
        }

        private static SqlCommand PrepareCommand(SqlConnection conn, SqlTransaction trans, string cmdText, SqlParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            SqlCommand cmd = new SqlCommand(cmdText, conn, trans);
            // A null parameter array is allowed, as GetSingle passes.
            if (cmdParms != null)
            {
                foreach (SqlParameter parameter in cmdParms)
                {
                    cmd.Parameters.Add(parameter);
                }
            }
            return cmd;
        }
    }
}
