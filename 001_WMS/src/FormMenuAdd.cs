/*
 * Edits one menu row through a small form. The MenuOprateEnum mode decides whether the six text
 * boxes are read-only, which model is saved and where it goes in the sibling order. On save, the
 * trimmed texts go into the passed model (edit) or a new one (add modes). The parent id and
 * order_id are set per mode, and sys_menuBLL adds or updates the row. After a successful save, the
 * FormLeft docked in the main form reloads its tree and this form closes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BLL;
using Common;
using Model;
using WMS;

namespace SysMenu
{
    /// <summary>
    /// 菜單維護：添加子菜單、添加或插入兄弟菜單、修改、顯示
    /// </summary>
    public class FormMenuAdd : BaseForm.FormBase
    {
        /// <summary>
        /// The menu the action is relative to. It is the parent for AddChild, the sibling for
        /// AddBrother and InsertBrother, and the record itself for EditMenu and DisplayMenu.
        /// </summary>
        private readonly sys_menuModel currentMenuModel;
        private readonly MenuOprateEnum oprate;
        private readonly sys_menuBLL sysmenuBLL = new sys_menuBLL();
        private TextBox txt_menu_text;
        private TextBox txt_menu_text_e;
        private TextBox txt_prog_code;
        private TextBox txt_privi_code;
        private TextBox txt_para_value;
        private TextBox txt_remark;
        private Button but_save;
        private Button but_close;

        public FormMenuAdd(sys_menuModel currentMenuModel, MenuOprateEnum oprate)
        {
            this.currentMenuModel = currentMenuModel;
            this.oprate = oprate;
            string[] captions = { "菜单名称", "英文名称", "程序编号", "权限编号", "参数", "备注" };
            TextBox[] boxes =
            {
                txt_menu_text = new TextBox { Name = "txt_menu_text" }, txt_menu_text_e = new TextBox { Name = "txt_menu_text_e" },
                txt_prog_code = new TextBox { Name = "txt_prog_code" }, txt_privi_code = new TextBox { Name = "txt_privi_code" },
                txt_para_value = new TextBox { Name = "txt_para_value" }, txt_remark = new TextBox { Name = "txt_remark" }
            };
            // Captions and boxes go in rows 30 pixels apart. The sixth row (i = 5) puts its box at
            // y = 170, just above the buttons at 205.
            for (int i = 0; i < boxes.Length; i++)
            {
                this.Controls.Add(new Label { Text = captions[i], Location = new Point(20, 23 + i * 30), AutoSize = true });
                boxes[i].Location = new Point(100, 20 + i * 30);
                boxes[i].Width = 220;
                boxes[i].ReadOnly = oprate == MenuOprateEnum.DisplayMenu;
                this.Controls.Add(boxes[i]);
            }
            // In DisplayMenu the boxes are read-only and Save is disabled, so the form only shows
            // the record.
            but_save = new Button { Name = "but_save", Text = "保存", Location = new Point(100, 205), Enabled = oprate != MenuOprateEnum.DisplayMenu };
            but_close = new Button { Name = "but_close", Text = "关闭", Location = new Point(190, 205) };
            but_save.Click += new EventHandler(but_save_Click);
            but_close.Click += (sender, e) => this.Close();
            this.Controls.Add(but_save);
            this.Controls.Add(but_close);
            this.ClientSize = new Size(360, 250);

            // Only edit and display fill the boxes; the add modes start empty. prog_code and
            // privi_code are trimmed here, while the other fields are shown as stored.
            if (oprate == MenuOprateEnum.EditMenu || oprate == MenuOprateEnum.DisplayMenu)
            {
                txt_menu_text.Text = currentMenuModel.menu_text;
                txt_menu_text_e.Text = currentMenuModel.menu_text_e;
                txt_prog_code.Text = currentMenuModel.prog_code.Trim();
                txt_privi_code.Text = currentMenuModel.privi_code.Trim();
                txt_para_value.Text = currentMenuModel.para_value;
                txt_remark.Text = currentMenuModel.remark;
            }
        }

        /// <summary>
        /// 同級菜單中最後一項之後的順序號
        /// </summary>
        private int NextOrder(int p_menuid)
        {
            // Takes the largest order_id among items with this parent and adds one. With no such
            // items, DefaultIfEmpty supplies 0 and the result is 1. With orders 1, 2 and 5, the
            // result is 6.
            return sysmenuBLL.GetModelListALL().Where(m => m.p_menuid == p_menuid).Select(m => m.order_id).DefaultIfEmpty(0).Max() + 1;
        }

        private void but_save_Click(object sender, EventArgs e)
        {
            if (txt_menu_text.Text.Trim().Length == 0)
            {
                FormFunc.ShowWarningBox("菜单名称不能为空！");
                txt_menu_text.Focus();
                return;
            }
            // EditMenu changes the passed model in place. The add modes start from a fresh model.
            sys_menuModel model = oprate == MenuOprateEnum.EditMenu ? currentMenuModel : new sys_menuModel();
            model.menu_text = txt_menu_text.Text.Trim();
            model.menu_text_e = txt_menu_text_e.Text.Trim();
            model.prog_code = txt_prog_code.Text.Trim();
            model.privi_code = txt_privi_code.Text.Trim();
            model.para_value = txt_para_value.Text.Trim();
            model.remark = txt_remark.Text.Trim();
            bool flag;
            switch (oprate)
            {
                // AddChild and AddBrother append at NextOrder. The shift done in the DAL Add then
                // finds no sibling at or past that order and moves nothing.
                case MenuOprateEnum.AddChild:
                    model.p_menuid = currentMenuModel.menu_id;
                    model.order_id = NextOrder(model.p_menuid);
                    flag = sysmenuBLL.Add(model);
                    break;
                case MenuOprateEnum.AddBrother:
                    model.p_menuid = currentMenuModel.p_menuid;
                    model.order_id = NextOrder(model.p_menuid);
                    flag = sysmenuBLL.Add(model);
                    break;
                // Takes the current item's own position. The DAL Add moves that item and those
                // after it up by one, so the new item lands just before it. With siblings at 1, 2
                // and 3 and the current one at 2, the old 2 and 3 become 3 and 4, and the new item
                // takes 2.
                case MenuOprateEnum.InsertBrother:
                    model.p_menuid = currentMenuModel.p_menuid;
                    model.order_id = currentMenuModel.order_id;
                    flag = sysmenuBLL.Add(model);
                    break;
                // Edit keeps the model's own p_menuid and order_id, so the item stays where it
                // was.
                default:
                    flag = sysmenuBLL.Update(model);
                    break;
            }
            if (!flag)
            {
                FormFunc.ShowErrorBox("菜单保存失败！");
                return;
            }
            // Relies on the main form being named FormMain and on a FormLeft being docked in its
            // panel. First throws if no FormLeft is found.
            FormMain mainForm = Application.OpenForms["FormMain"] as FormMain;
            mainForm.P_DockPanel.Contents.OfType<FormLeft>().First().LoadTreeView();
            this.Close();
        }
    }
}
