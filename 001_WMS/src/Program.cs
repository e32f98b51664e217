/*
 * Entry point: shows the login dialog modally and, only when it returns OK, runs the main form as
 * the application's message loop; any other result ends the process without opening a main window.
 */
using System;
using System.Windows.Forms;

using Common;
using BaseData;

namespace WMS
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            LoginForm loginFrm = new LoginForm();
            if (loginFrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FormMain frm = new FormMain();
                Application.Run(frm);
            }
            else
                return;
        }
    }
}
