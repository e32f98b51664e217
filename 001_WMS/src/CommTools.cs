/*
 * Opens a docked form chosen by name at run time, after checking that the current user may read
 * it. Both overloads first skip blank names. Unless the name is FormLeft, FormStart or
 * FormFavorite, they ask sys_role_progBLL for the user's privilege record and stop with a warning
 * when it is missing or lacks read access. They then load the named assembly, create the form by
 * reflection and show it in the given DockPanel only if it derives from BaseForm.FormBase. The
 * second overload can also pass one string to the form's constructor.
 */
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
        public static void OpenForm(string formName, string assemblyName, string nameSpace, DockPanel dockPanel, string roleCode)
        {
            // A blank or whitespace-only name returns silently, but a null name throws, because
            // Trim is called on it directly.
            if (formName.Trim().Length == 0)
                return;
            //檢查權限
            if (!formName.Trim().Equals("FormLeft") && !formName.Trim().Equals("FormStart") && !formName.Trim().Equals("FormFavorite"))
            {
                // Only forms other than the three exempt names reach this lookup; those three open
                // with no privilege check at all.
                BLL.sys_role_progBLL bllrolep = new BLL.sys_role_progBLL();
                // The record is looked up by the logged-in user's id from Model.SysComm.sys_uid
                // together with the role code.
                Model.sys_role_progModel modelrolep = bllrolep.CheckUserPrivilage(Model.SysComm.sys_uid.Trim(), roleCode.Trim());
                if (modelrolep == null)
                {
                    MessageBox.Show("對不起你無權限訪問[ " + roleCode.Trim() + " ]!!!", "系統提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }
                // A record alone is not enough, because read_ must equal exactly 1; any other
                // value, such as 0, gets the same refusal as a missing record.
                if (modelrolep.read_ != 1)
                {
                    MessageBox.Show("對不起你無權限訪問[ " + roleCode.Trim() + " ]!!!", "系統提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            Form frm;
            System.Reflection.Assembly assm = System.Reflection.Assembly.Load(assemblyName.Trim());
            // The type name is built as nameSpace + "." + formName. If no such type exists,
            // CreateInstance returns null and the is test below fails, so the inheritance warning
            // appears. A type that exists but is not a Form throws on the cast.
            frm = (Form)assm.CreateInstance(nameSpace.Trim() + "." + formName.Trim());
            if (frm is BaseForm.FormBase)
            {
                BaseForm.FormBase fm = frm as BaseForm.FormBase;
                if (fm != null)
                {
                    fm.Show(dockPanel);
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

        public static void OpenForm(string formName, string assemblyName, string nameSpace, DockPanel dockPanel, string paraValue, string roleCode)
        {
            if (formName.Trim().Length == 0)
                return;
            //檢查權限
            if (!formName.Trim().Equals("FormLeft") && !formName.Trim().Equals("FormStart") && !formName.Trim().Equals("FormFavorite"))
            {
                BLL.sys_role_progBLL bllrolep = new BLL.sys_role_progBLL();
                Model.sys_role_progModel modelrolep = bllrolep.CheckUserPrivilage(Model.SysComm.sys_uid.Trim(), roleCode.Trim());
                if (modelrolep == null)
                {
                    MessageBox.Show("對不起你無權限訪問[ " + roleCode.Trim() + " ]!!!", "系統提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (modelrolep.read_ != 1)
                {
                    MessageBox.Show("對不起你無權限訪問[ " + roleCode.Trim() + " ]!!!", "系統提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            string className = nameSpace.Trim() + "." + formName.Trim();
            object[] objs = null;
            // Only a non-blank paraValue is passed, untrimmed, as the single constructor argument.
            // A blank one leaves objs null, so the parameterless constructor is used.
            if (paraValue.Trim().Length > 0)
            {
                objs = new object[1] { paraValue };
            }
            Form frm;
            System.Reflection.Assembly assm = System.Reflection.Assembly.Load(assemblyName.Trim());
            // Passing true makes the type-name lookup case-insensitive, which the first overload
            // does not do.
            frm = (Form)assm.CreateInstance(className.Trim(), true, System.Reflection.BindingFlags.Default, null, objs, null, null);

            if (frm is BaseForm.FormBase)
            {
                BaseForm.FormBase fm = frm as BaseForm.FormBase;
                if (fm != null)
                {
                    fm.Show(dockPanel);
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
