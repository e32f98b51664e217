/*
 * Shows the role named by vkey and enables the privilege button only for users allowed to write.
 * On load the role is shown first and the rights are applied second. That order is needed because
 * the rights check reads the shown role code. The select button opens A1001B with this form and
 * the current key, and the privilege button opens A1001A for the role in vkey.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BLL;
using Model;

namespace UISystem
{
    /// <summary>
    /// 角色權限：選擇角色（A1001B），設置其程序權限（A1001A）
    /// </summary>
    public class A1001 : BaseForm.FormBase
    {
        /// <summary>
        /// 當前顯示的角色代碼
        /// </summary>
        public string vkey = "";

        private sys_roleBLL roleBLL = new sys_roleBLL();
        private sys_role_progBLL sys_role_prog = new sys_role_progBLL();
        private sys_role_progModel sys_role_progModel;
        private ToolStrip toolStrip1;
        private ToolStripButton but_find;
        private ToolStripButton but_edit;
        private TextBox txt_role_code;
        private TextBox txt_remark;
        private CheckBox chk_disabled;

        public A1001()
        {
            but_find = new ToolStripButton { Name = "but_find", Text = "选择角色" };
            but_edit = new ToolStripButton { Name = "but_edit", Text = "权限设置" };
            but_find.Click += new EventHandler(but_find_Click);
            but_edit.Click += new EventHandler(but_edit_Click);
            toolStrip1 = new ToolStrip();
            toolStrip1.Items.AddRange(new ToolStripItem[] { but_find, but_edit });
            // The text boxes are read-only and the check box has AutoCheck off, so the screen only
            // displays the role.
            txt_role_code = new TextBox { Name = "txt_role_code", ReadOnly = true, Location = new System.Drawing.Point(90, 40), Width = 120 };
            txt_remark = new TextBox { Name = "txt_remark", ReadOnly = true, Location = new System.Drawing.Point(90, 70), Width = 240 };
            chk_disabled = new CheckBox { Name = "chk_disabled", Text = "停用", AutoCheck = false, Location = new System.Drawing.Point(90, 100) };
            this.Controls.AddRange(new Control[] {
                toolStrip1, txt_role_code, txt_remark, chk_disabled,
                new Label { Text = "角色代码", Location = new System.Drawing.Point(20, 43), AutoSize = true },
                new Label { Text = "角色说明", Location = new System.Drawing.Point(20, 73), AutoSize = true } });
            this.ClientSize = new System.Drawing.Size(400, 140);
            this.Text = "[A1001]角色权限";
            this.Load += new EventHandler(A1001_Load);
        }

        private void A1001_Load(object sender, EventArgs e)
        {
            this.BackColor = Common.FormFunc.sys_formBackColor;
            ShowRole();
            ApplyRights();
        }

        /// <summary>
        /// 顯示 vkey 所指的角色
        /// </summary>
        public void ShowRole()
        {
            // Scans the table from roleBLL.Conn for a role_code equal to vkey, ignoring case and
            // surrounding spaces. No match, including an empty vkey, clears all three fields.
            DataRow row = roleBLL.Conn(vkey).AsEnumerable()
                .FirstOrDefault(r => r["role_code"].ToString().Trim().Equals(vkey.Trim(), StringComparison.OrdinalIgnoreCase));
            txt_role_code.Text = row == null ? "" : row["role_code"].ToString().Trim();
            txt_remark.Text = row == null ? "" : row["remark"].ToString().Trim();
            // Stays unchecked when no role matched.
            chk_disabled.Checked = row != null && Convert.ToBoolean(row["disabled_"]);
        }

        /// <summary>
        /// 按當前用戶對 A1001 的權限設置按鈕
        /// </summary>
        public void ApplyRights()
        {
            // Both buttons are enabled again first, so a later call can lift an earlier
            // restriction. Only the edit button can then be turned off.
            this.but_find.Enabled = true;
            this.but_edit.Enabled = true;

            // Looks up the current user's rights for program code A1001, using the id LoginForm
            // stored in SysComm.
            sys_role_progModel = sys_role_prog.CheckUserPrivilage(SysComm.sys_uid, "A1001");
            // Privileges can be set only while a role is shown and only by a user whose write_ is
            // not 0.
            if (sys_role_progModel.write_ == 0 || txt_role_code.Text == "")
            {
                this.but_edit.Enabled = false;
            }
        }

        private void but_find_Click(object sender, EventArgs e)
        {
            // A1001B receives this form, and the current vkey in its uid field.
            A1001B frm = new A1001B(this);
            frm.uid = vkey;
            frm.ShowDialog();
        }

        private void but_edit_Click(object sender, EventArgs e)
        {
            // A1001A edits the privileges of the role in vkey.
            A1001A frm = new A1001A();
            frm.role = vkey;
            frm.ShowDialog();
        }
    }
}
