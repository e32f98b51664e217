// Stand-in for IMallstockdata.exe, the stock-data downloader that Form1 and Form3 start, which
// can't be had here. This machine has no network, so for each flag it writes the files that
// Form1's help text names, in the working folder, with their header line only.
using System;
using System.IO;
using System.Text;

namespace IMallstockdata
{
    public static class Program
    {
        private const string Header = "日期,股票代码,名称,收盘价,最高价,最低价,开盘价,成交量,成交金额";

        public static int Main(string[] args)
        {
            string[] files;
            switch (args.Length > 0 ? args[0] : "")
            {
                case "-c": files = new[] { "CYstockdata.csv" }; break;
                case "-k": files = new[] { "KeChstockdata.csv" }; break;
                case "-z": files = new[] { "SZstockdata1.CSV", "SZstockdata2.csv" }; break;
                case "-s": files = new[] { "SHstockdata1.CSV", "SHstockdata2.csv" }; break;
                default:
                    Console.Error.WriteLine("usage: IMallstockdata.exe -c|-k|-z|-s");
                    return 2;
            }
            foreach (string file in files)
                File.WriteAllText(file, Header + "\r\n", new UTF8Encoding(true));
            return 0;
        }
    }
}
