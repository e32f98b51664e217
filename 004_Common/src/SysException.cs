/*
 * Appends error entries to text files in c:\tempWMS, creating the folder first when it is absent.
 * Every entry is a date line, a message line and a dashed separator. The exception overload and
 * the one-string overload share the same extensionless file, while the two-string overload writes
 * to a .txt file named by the caller.
 */
using System;

namespace Common
{
    public class SysException
    {
        /// <summary>
        /// Appends to the file c:\tempWMS\txt (no extension), creating the folder first. The entry
        /// is date-stamped only, with fields joined by "&lt;br&gt;".
        /// </summary>
        public static void WriteErrLog(Exception ex)
        {
            string msg;
            System.IO.DirectoryInfo d = new System.IO.DirectoryInfo("c:\\tempWMS");
            if (!d.Exists)
            {
                d.Create();
            }
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter("c:\\tempWMS\\txt", true))
            {
                sw.WriteLine("{0}", DateTime.Now.ToString("yyyy.MM.dd"));
                // StackTrace is null on an exception that was never thrown, and Source can also be
                // null, so both are guarded; a null TargetSite just adds nothing to the
                // concatenation.
                msg = ex.Message.Trim() + "<br>" + ex.Source?.Trim() + "<br>" + ex.TargetSite + "<br>" + ex.StackTrace?.Trim();
                sw.WriteLine(msg);
                sw.WriteLine("-----------------------------------------------------------");
                sw.Flush();
            }
            d = null;
        }

        public static void WriteErrLog(string msg1)
        {
            string msg;
            System.IO.DirectoryInfo d = new System.IO.DirectoryInfo("c:\\tempWMS");
            if (!d.Exists)
            {
                d.Create();
            }
            System.IO.StreamWriter sw = new System.IO.StreamWriter("c:\\tempWMS\\txt", true);
            sw.WriteLine("{0}", DateTime.Now.ToString("yyyy.MM.dd"));
            // Adding an empty string turns a null message into an empty line.
            msg = msg1 + "";
            sw.WriteLine(msg);
            sw.WriteLine("-----------------------------------------------------------");
            sw.Flush();
            sw.Dispose();
            d = null;
        }

        public static void WriteErrLog(string msg1, string fileName)
        {
            string msg;
            System.IO.DirectoryInfo d = new System.IO.DirectoryInfo("c:\\tempWMS");
            if (!d.Exists)
            {
                d.Create();
            }
            // For example, fileName "scan" writes to c:\tempWMS\scan.txt; the name is used as
            // given, without checks.
            fileName = "c:\\tempWMS\\" + fileName + ".txt";
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, true);
            sw.WriteLine("{0}", DateTime.Now.ToString("yyyy.MM.dd"));
            msg = msg1 + "";
            sw.WriteLine(msg);
            sw.WriteLine("-----------------------------------------------------------");
            sw.Flush();
            sw.Dispose();
            d = null;
        }
    }
}
