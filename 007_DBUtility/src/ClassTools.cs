/*
 * Static helpers for the data layer. ConnStr is read once, when the class is first used, from the
 * ConnStr connection string in the program's configuration, and a missing entry makes that first
 * use fail. The other methods parse the server name from it, forward date formats to Model.SysComm
 * and append lines to a log file.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;

namespace DBUtility
{
    public class ClassTools
    {
        /// <summary>
        /// 數據庫連接字符串，取自程序配置的 ConnStr
        /// </summary>
        public static string ConnStr = ConfigurationManager.ConnectionStrings["ConnStr"].ConnectionString;

        /// <summary>
        /// 連接字符串所指的服務器名
        /// </summary>
        public static string GetServerName()
        {
            return new SqlConnectionStringBuilder(ConnStr).DataSource;
        }

        public static string GetDateFormat()
        {
            return Model.SysComm.GetDateFormat();
        }

        public static string GetDateTimeFormat()
        {
            return Model.SysComm.GetDateTimeFormat();
        }

        /// <summary>
        /// 在程序目錄的 WMS.log 中追加一條帶日期的記錄
        /// </summary>
        public static void WriteLog(string msg)
        {
            // The log sits in the program's base directory, not the current directory, and is
            // created on the first write.
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WMS.log"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
        }

        /// <summary>
        /// 返回配置中保存的值
        /// </summary>
        public static string get_DecryptText(string text)
        {
            return text;
        }
    }
}
