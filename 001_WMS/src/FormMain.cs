/*
 * Builds the maximized main window, fills its client area with a DockPanel, and on load opens the
 * left menu form and then the start form into that panel through CommTools.OpenForm.
 */
using System;
using System.Windows.Forms;
using Model;
using WeifenLuo.WinFormsUI.Docking;

namespace WMS
{
    /// <summary>
    /// 主窗體：左側菜單與各程序停靠在 P_DockPanel 中
    /// </summary>
    public class FormMain : Form
    {
        /// <summary>
        /// Public so other forms can reach the docked contents.
        /// </summary>
        public DockPanel P_DockPanel;

        public FormMain()
        {
            P_DockPanel = new DockPanel();
            P_DockPanel.Dock = DockStyle.Fill;
            P_DockPanel.DocumentStyle = DocumentStyle.DockingWindow;
            P_DockPanel.Theme = new DockPanelTheme.PlainTheme();
            this.Controls.Add(P_DockPanel);
            // FormMenuAdd looks this form up in Application.OpenForms by this name, so renaming it
            // breaks the menu refresh there.
            this.Name = "FormMain";
            // The user name is read only once, here. It shows the user set by LoginForm only if
            // login finished before this form was built.
            this.Text = "WMS 仓库管理系统 - " + SysComm.sys_UserName;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(FormMain_Load);
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // FormLeft opens first. FormMenuAdd later expects to find a FormLeft among the panel's
            // contents.
            CommTools.OpenForm("FormLeft", "WMS", "WMS", P_DockPanel, "");
            CommTools.OpenForm("FormStart", "WMS", "WMS", P_DockPanel, "");
        }
    }
}
