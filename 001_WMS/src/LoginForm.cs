/*
 * Asks for an account and password and looks the account up through sys_userBLL. On a match it
 * stores the user's id, name and role in SysComm and closes with DialogResult.OK. A wrong account
 * or password leaves the dialog open with a warning, and Cancel closes it with
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using Common;
using Model;

namespace BaseData
{
    /// <summary>
    /// 登錄：用戶賬號及密碼與 sys_user 核對，成功後記下當前用戶及其角色
    /// </summary>
    public class LoginForm : Form
    {
        private TextBox txt_uid;
        private TextBox txt_pwd;
        private Button but_ok;
        private Button but_cancel;

        public LoginForm()
        {
            txt_uid = new TextBox { Name = "txt_uid", Location = new Point(100, 20), Width = 150 };
            txt_pwd = new TextBox { Name = "txt_pwd", Location = new Point(100, 55), Width = 150, PasswordChar = '*' };
            but_ok = new Button { Name = "but_ok", Text = "登录", Location = new Point(100, 95) };
            // Its DialogResult alone closes the modal dialog, so it needs no Click handler.
            but_cancel = new Button { Name = "but_cancel", Text = "取消", Location = new Point(180, 95), DialogResult = DialogResult.Cancel };
            but_ok.Click += new EventHandler(but_ok_Click);
            this.Controls.AddRange(new Control[] {
                new Label { Text = "用户账号", Location = new Point(25, 23), AutoSize = true },
                new Label { Text = "密码", Location = new Point(25, 58), AutoSize = true },
                txt_uid, txt_pwd, but_ok, but_cancel });
            // Enter triggers login and Esc cancels.
            this.AcceptButton = but_ok;
            this.CancelButton = but_cancel;
            this.ClientSize = new Size(280, 135);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "WMS 登录";
        }

        private void but_ok_Click(object sender, EventArgs e)
        {
            string uid = txt_uid.Text.Trim();
            if (uid.Length == 0)
            {
                FormFunc.ShowWarningBox("请输入用户账号！");
                txt_uid.Focus();
                return;
            }
            sys_userModel user = new sys_userBLL().GetModel(uid);
            // A missing account and a wrong password give the same message. The stored password is
            // trimmed but the typed one is compared exactly as entered, so typed trailing spaces
            // make the match fail.
            if (user == null || user.passwd.Trim() != txt_pwd.Text)
            {
                FormFunc.ShowWarningBox("用户账号或密码错误！");
                txt_pwd.Focus();
                return;
            }
            // Later code reads these values, such as FormMain's title and A1001's privilege
            // lookup, so they must be set before the main form is built.
            SysComm.sys_uid = user.uid.Trim();
            SysComm.sys_UserName = user.name.Trim();
            SysComm.sys_role = new sys_roleBLL().GetUserRole(SysComm.sys_uid);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
