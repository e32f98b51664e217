using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace WMS
{
    public class CommTools
    {
        public CommTools()
        { }

        /// <summary>
        /// 動態打開方法體
        /// </summary>
        public static void OpenForm(string formName1, string assemblyName, string namespace1, DockPanel dockPanel1, string rolecode)
        {
            // A blank or whitespace-only name returns without any warning.
            if (formName1.Trim().Length == 0)
                return;
            //檢查權限
            if (!formName1.Trim().Equals("FormLeft") && !formName1.Trim().Equals("FormStart") && !formName1.Trim().Equals("FormFavorite"))
            {
                BLL.sys_role_progBLL bllrolep = new BLL.sys_role_progBLL();
                Model.sys_role_progModel modelrolep = bllrolep.CheckUserPrivilage(Model.SysComm.sys_uid.Trim(), rolecode.Trim());
                // A null result is treated as no permission.
                if (modelrolep == null)
                {
                    MessageBox.Show("對不起你無權限訪問[ " + rolecode.Trim() + " ]!!!", "系統提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }
                // Only a read_ value of exactly 1 grants access.
                if (modelrolep.read_ != 1)
                {
                    MessageBox.Show("對不起你無權限訪問[ " + rolecode.Trim() + " ]!!!", "系統提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            Form frm;
            System.Reflection.Assembly assm = System.Reflection.Assembly.Load(assemblyName.Trim());
            // CreateInstance returns null when the type is not found, which leads to the "not
            // inheriting" warning. A type that is not a Form throws on this cast instead.
            frm = (Form)assm.CreateInstance(namespace1.Trim() + "." + formName1.Trim());
            if (frm is BaseForm.FormBase)
            {
                BaseForm.FormBase fm = frm as BaseForm.FormBase;
                if (fm != null)
                {
                    fm.Show(dockPanel1);
                }
                else
                {
                    MessageBox.Show("程序編號不存在！", "系統提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("程序編號不是繼承WMS類！", "系統提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// This works like the overload above, but can pass one text value to the screen's
        /// constructor.
        /// </summary>
        public static void OpenForm(string formName1, string assemblyName, string namespace1, DockPanel dockPanel1, string paravalue1, string rolecode1)
        {
            if (formName1.Trim().Length == 0)
                return;
            //檢查權限
            if (!formName1.Trim().Equals("FormLeft") && !formName1.Trim().Equals("FormStart") && !formName1.Trim().Equals("FormFavorite"))
            {
                BLL.sys_role_progBLL bllrolep = new BLL.sys_role_progBLL();
                Model.sys_role_progModel modelrolep = bllrolep.CheckUserPrivilage(Model.SysComm.sys_uid.Trim(), rolecode1.Trim());
                if (modelrolep == null)
                {
                    MessageBox.Show("對不起你無權限訪問[ " + rolecode1.Trim() + " ]!!!", "系統提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (modelrolep.read_ != 1)
                {
                    MessageBox.Show("對不起你無權限訪問[ " + rolecode1.Trim() + " ]!!!", "系統提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            string className = namespace1.Trim() + "." + formName1.Trim();
            object[] objs = null;
            // A blank or whitespace-only parameter counts as none. A non-blank one is passed
            // untrimmed.
            if (paravalue1.Trim().Length > 0)
            {
                objs = new object[1] { paravalue1 };
            }
            Form frm;
            System.Reflection.Assembly assm = System.Reflection.Assembly.Load(assemblyName.Trim());
            // The type name is matched case-insensitively. With objs null the parameterless
            // constructor is used, otherwise one taking a string, and a missing match throws
            // instead of warning.
            frm = (Form)assm.CreateInstance(className.Trim(), true, System.Reflection.BindingFlags.Default, null, objs, null, null);

            if (frm is BaseForm.FormBase)
            {
                BaseForm.FormBase fm = frm as BaseForm.FormBase;
                if (fm != null)
                {
                    fm.Show(dockPanel1);
                }
                else
                {
                    MessageBox.Show("程序編號不存在！", "系統提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("程序編號不是繼承WMS類！", "系統提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
