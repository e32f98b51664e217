/*
 * Runs the stored procedure sp_sqltable with a table name and returns its result table, named
 * "tableName". Both methods make the same call and differ only in what they return for blank input
 * and for a null result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;

namespace DAL
{
    public class A1005DAL
    {
        private string connStr = DBUtility.ClassTools.ConnStr;

        public A1005DAL()
        { }

        /// <summary>
        /// Returns the DataSet from RunProcedure as it is, so a null from that call comes back as
        /// null.
        /// </summary>
        public DataSet Connation(string table_name)
        {
            DataSet ds = new DataSet();

            string proName = "sp_sqltable";
            SqlParameter[] parameters = { new SqlParameter("@table_name1", table_name) };
            parameters[0].Value = table_name;
            DataSet result = DbHelperSQL.RunProcedure(proName, parameters, "tableName");
            if (result != null)
            {
                ds.Tables.Add(result.Tables["tableName"].Copy());
            }

            return result;
        }

        public DataSet GetList(string table_name)
        {
            DataSet ds = new DataSet();

            // A null table_name throws here. An empty or all-blank name returns null without
            // calling the database.
            if (table_name.Trim() != "")
            {
                string proName = "sp_sqltable";
                SqlParameter[] parameters = { new SqlParameter("@table_name1", table_name) };
                parameters[0].Value = table_name;
                DataSet result = DbHelperSQL.RunProcedure(proName, parameters, "tableName");
                ds.Tables.Add(result.Tables["tableName"].Copy());
            }
            else
            {
                return null;
            }
            return ds;
        }
        
    }
}
