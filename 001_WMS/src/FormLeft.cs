/*
 * Builds the docked left-hand menu tree from the menu table and acts on its nodes. LoadTreeView
 * reads every menu row, adds the root rows and recurses through LoadChildNode: the SYSADMIN user
 * sees every row, and other users see only rows in the permission list loaded first. Each node's
 * Name holds its menu id, which the handlers parse back to re-read the record. Double-clicking a
 * node opens the linked program in the main form's dock panel. The context menu, left enabled only
 * for the admin role, deletes a menu or opens the menu editor in one of several modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Common;
using BLL;
using Model;
using BaseForm;

namespace WMS
{
    public partial class FormLeft : FormBase
    {
        /// <summary>
        /// Last node selected in the tree, set by treeView1_AfterSelect_1 and exposed through
        /// CurNode. Load resets it to null but LoadTreeView does not, so after a reload it can
        /// still refer to a node from the previous tree.
        /// </summary>
        private TreeNode _curNode;
        //系统当前角色的菜单清单
        private List<int> sys_user_menu_List;

        public TreeNode CurNode
        {
            get { return _curNode; }
            set { _curNode = value; }
        }

        /// <summary>
        /// Menu data access shared by the tree builder and by every handler, which re-reads a menu
        /// by the id stored in the node's Name.
        /// </summary>
        private sys_menuBLL sysmenuBLL = new sys_menuBLL();
        public FormLeft()
        {
            InitializeComponent();
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }
      
        private void FormLeft_Load(object sender, EventArgs e)
        {
            // Sets the width to 220 at load, wider than the 180 set in the designer.
            this.Width = 220;

            _curNode = null;
           
            LoadTreeView();

            //只有超级用户可以进行菜单的维护工作
            if (!SysComm.sys_role.Trim().ToUpper().Equals(SysComm.AdminRoleName.Trim().ToUpper()))
            {
                // The role test trims and upper-cases both sides, so a role of " admin " matches
                // "ADMIN". The tree itself is filtered separately in LoadTreeView, by user id
                // rather than by role.
                foreach (ToolStripItem item in contextMenuStrip1.Items)
                {
                    item.Enabled = false;
                }               
            }

            this.BackColor = FormFunc.sys_formBackColor;
            treeView1.BackColor = FormFunc.sys_formBackColor;
        }

        /// <summary>
        /// Rebuilds the whole tree: clears it, reads all menu rows once, loads the current user's
        /// permitted ids, then adds the root rows and recurses into each. The permission list must
        /// be loaded before LoadChildNode runs, because LoadChildNode reads the same field.
        /// </summary>
        public void LoadTreeView()
        {
            treeView1.Nodes.Clear();

            List<sys_menuModel> menuList = this.sysmenuBLL.GetModelListALL();

            //获取当前用户的菜单清单
            this.sys_user_menu_List = this.sysmenuBLL.user_get_sys_role_menu_List(SysComm.sys_uid);

            // Roots are rows whose p_menuid is 0, in ascending order_id; a row with any other
            // parent appears only under a parent node that was itself added.
            var mainMenu = from s in menuList where s.p_menuid == 0 orderby s.order_id ascending select s;
            if (mainMenu != null)
            {
                foreach (var menuModel in mainMenu)
                {
                    // Only the literal user id SYSADMIN bypasses the permission list. For other
                    // users, a permitted child under an unpermitted root is never shown, because
                    // recursion starts only from nodes that were added.
                    if (SysComm.sys_uid == "SYSADMIN")
                    {
                        TreeNode pNode = new TreeNode();
                        // The menu id is stored as text; the handlers parse it back with
                        // Int32.Parse, so it must stay numeric.
                        pNode.Name = menuModel.menu_id.ToString();
                        // English text is used only when the language is exactly "en"; any other
                        // value falls back to menu_text.
                        if (SysComm.sys_language == "en")
                        {
                            pNode.Text = menuModel.menu_text_e;
                        }
                        else
                        {
                            pNode.Text = menuModel.menu_text;
                        }
                        pNode.Tag = menuModel.p_menuid;
                        treeView1.Nodes.Add(pNode);

                        this.LoadChildNode(menuList, menuModel.menu_id, pNode);
                        // Nodes left without children get image 2 (key File1.ico) in both states;
                        // the others keep the tree's defaults, 0 when closed and 1 when selected.
                        if (pNode.Nodes.Count == 0)
                        {
                            pNode.ImageIndex = 2;
                            pNode.SelectedImageIndex = 2;
                        }
                    }
                    else
                    {
                        if (this.sys_user_menu_List.Exists(i => i == menuModel.menu_id))
                        {
                            TreeNode pNode = new TreeNode();
                            pNode.Name = menuModel.menu_id.ToString();
                            if (SysComm.sys_language == "en")
                            {
                                pNode.Text = menuModel.menu_text_e;
                            }
                            else
                            {
                                pNode.Text = menuModel.menu_text;
                            }
                            pNode.Tag = menuModel.p_menuid;
                            treeView1.Nodes.Add(pNode);

                            this.LoadChildNode(menuList, menuModel.menu_id, pNode);
                            if (pNode.Nodes.Count == 0)
                            {
                                pNode.ImageIndex = 2;
                                pNode.SelectedImageIndex = 2;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds under pNode every row whose p_menuid equals pId, in ascending order_id, and
        /// recurses into each added node. It expects the parent links to form a tree without
        /// cycles, since a loop would recurse without end. Example: rows 3 (parent 0), 7 (parent 3)
        /// and 9 (parent 7) give the path 3 &gt; 7 &gt; 9, and only 9 gets the leaf image.
        /// </summary>
        private void LoadChildNode(List<sys_menuModel> menuList, int pId,TreeNode pNode)
        {
            var childMenu = from s in menuList where s.p_menuid == pId orderby s.order_id ascending select s;
            if (childMenu != null)
            {
                foreach (var menuModel in childMenu)
                {
                    if (SysComm.sys_uid == "SYSADMIN")
                    {
                        TreeNode tNode = new TreeNode();
                        tNode.Name = menuModel.menu_id.ToString();
                        if (SysComm.sys_language == "en")
                        {
                            tNode.Text = menuModel.menu_text_e;
                        }
                        else
                        {
                            tNode.Text = menuModel.menu_text;
                        }
                        tNode.Tag = menuModel.p_menuid;
                        pNode.Nodes.Add(tNode);
                        this.LoadChildNode(menuList, menuModel.menu_id, tNode);
                        if (tNode.Nodes.Count == 0)
                        {
                            tNode.ImageIndex = 2;
                            tNode.SelectedImageIndex = 2;
                        }
                    }
                    else
                    {
                        if (this.sys_user_menu_List.Exists(i => i == menuModel.menu_id))
                        {
                            TreeNode tNode = new TreeNode();
                            tNode.Name = menuModel.menu_id.ToString();
                            if (SysComm.sys_language == "en")
                            {
                                tNode.Text = menuModel.menu_text_e;
                            }
                            else
                            {
                                tNode.Text = menuModel.menu_text;
                            }
                            tNode.Tag = menuModel.p_menuid;
                            pNode.Nodes.Add(tNode);
                            this.LoadChildNode(menuList, menuModel.menu_id, tNode);
                            if (tNode.Nodes.Count == 0)
                            {
                                tNode.ImageIndex = 2;
                                tNode.SelectedImageIndex = 2;
                            }
                        }
                    }
                }
            }
        }

        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Re-reads the menu by node id. A missing row or an empty prog_code, as on a grouping
        /// menu, returns silently.
        /// </summary>
        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {           
            string curNodeName = e.Node.Name;

            //如果所选的菜单项不为程序菜单项目（即还有子菜单），不能执行
            var tModel = sysmenuBLL.GetModel(Int32.Parse(curNodeName));
            if (tModel == null)
            {
                return;
            }

            // The privilege code always goes to OpenForm; the parameter value goes only when it is
            // non-empty.
            string progId = tModel.prog_code.Trim();
            string privId = tModel.privi_code.Trim();
            string paraValue = CommFunc.ConvertDBNullToString(tModel.para_value); 

            if (progId.Length == 0)
                return;

            sys_programBLL programBLL = new sys_programBLL();
            sys_programModel model = programBLL.GetModel(progId);
            // A missing program row returns silently, while an empty namespace shows a warning
            // instead.
            if (model == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(model.namespace_.Trim()))
            {
                MessageBox.Show("程序的命名空间为空，不能运行！", "系统提示",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The main form is found by name among the open forms, and its dock panel hosts the
            // opened window.
            FormMain mainForm = Application.OpenForms["FormMain"] as FormMain;
            if (paraValue.Length > 0)
            {
                CommTools.OpenForm(progId, model.namespace_, model.namespace_, mainForm.P_DockPanel, paraValue, privId);
            }
            else
            {
                CommTools.OpenForm(progId, model.namespace_, model.namespace_, mainForm.P_DockPanel, privId);
            }
        }

        /// <summary>
        /// Deletes the selected menu after three checks in order: it has no children, its record
        /// exists, and the user confirms. The tree is rebuilt only after a successful delete.
        /// </summary>
        private void MenuDelete_Click(object sender, EventArgs e)
        {
            TreeNode curTreeNode = treeView1.SelectedNode;
            if (curTreeNode != null)
            {
                // Read first so its text can go into the confirmation; a null result is tested
                // only after the child check.
                sys_menuModel sysMenu = this.sysmenuBLL.GetModel(Int32.Parse(curTreeNode.Name));
                // The tree is filtered for users other than SYSADMIN, so child rows in the table
                // count as well as the nodes shown.
                if (curTreeNode.Nodes.Count > 0 || this.sysmenuBLL.GetModelListALL().Exists(m => m.p_menuid == Int32.Parse(curTreeNode.Name)))
                {
                    // Example: a non-admin sees menu 5 with no child nodes, but row 12 has
                    // p_menuid 5 and is hidden from them; the table check still blocks the delete.
                    MessageBox.Show("该菜单项还有子菜单，不能删除！", "系统提示",
                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (sysMenu == null)
                {
                    MessageBox.Show("菜单删除失败！", "系统提示",
                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string mess = string.Format("你确定要删除该菜单项:{0}吗？", sysMenu.menu_text);

                if (MessageBox.Show(mess, "系统提示",
                                 MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // A false result shows an error and leaves the tree as it is.
                bool deleted = this.sysmenuBLL.Delete(sysMenu.menu_id);
                if (!deleted)
                {
                    MessageBox.Show("菜单删除失败！", "系统提示",
                              MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                    LoadTreeView();
            }
            else
            {
                MessageBox.Show("请选择一个菜单节点！", "系统提示",
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the menu editor docked in the main form, with the selected record in EditMenu
        /// mode. This handler does not reload the tree.
        /// </summary>
        private void MenuEdit_Click(object sender, EventArgs e)
        {
            TreeNode curTreeNode = treeView1.SelectedNode;
            if (curTreeNode != null)
            {
                sys_menuModel currentMenuModel = sysmenuBLL.GetModel(Int32.Parse(curTreeNode.Name));
                FormMain mainForm = Application.OpenForms["FormMain"] as FormMain;
                SysMenu.FormMenuAdd menuaddFrm = new SysMenu.FormMenuAdd(currentMenuModel, MenuOprateEnum.EditMenu);
                menuaddFrm.ShowDock(mainForm.P_DockPanel, "修改菜单");
            }
            else
            {
                MessageBox.Show("请选择一个菜单节点！", "系统提示",
                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same flow as the edit handler, in AddBrother mode.
        /// </summary>
        private void MenuAddBrother_Click(object sender, EventArgs e)
        {
            TreeNode curTreeNode = treeView1.SelectedNode;
            if (curTreeNode != null)
            {
                sys_menuModel currentMenuModel = sysmenuBLL.GetModel(Int32.Parse(curTreeNode.Name));
                FormMain mainForm = Application.OpenForms["FormMain"] as FormMain;
                SysMenu.FormMenuAdd menuaddFrm = new SysMenu.FormMenuAdd(currentMenuModel, MenuOprateEnum.AddBrother);
                menuaddFrm.ShowDock(mainForm.P_DockPanel, "添加兄弟菜单");
            }
            else
            {
                MessageBox.Show("请选择一个菜单节点！", "系统提示",
                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same flow, in AddChild mode.
        /// </summary>
        private void MenuAddChild_Click(object sender, EventArgs e)
        {
            TreeNode curTreeNode = treeView1.SelectedNode;
            if (curTreeNode != null)
            {
                sys_menuModel currentMenuModel = sysmenuBLL.GetModel(Int32.Parse(curTreeNode.Name));
                FormMain mainForm = Application.OpenForms["FormMain"] as FormMain;
                SysMenu.FormMenuAdd menuaddFrm = new SysMenu.FormMenuAdd(currentMenuModel, MenuOprateEnum.AddChild);
                menuaddFrm.ShowDock(mainForm.P_DockPanel, "添加子菜单");
            }
            else
            {
                MessageBox.Show("请选择一个菜单节点！", "系统提示",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same flow, in InsertBrother mode.
        /// </summary>
        private void MenuInsertBrother_Click(object sender, EventArgs e)
        {
            TreeNode curTreeNode = treeView1.SelectedNode;
            if (curTreeNode != null)
            {
                sys_menuModel currentMenuModel = sysmenuBLL.GetModel(Int32.Parse(curTreeNode.Name));
                FormMain mainForm = Application.OpenForms["FormMain"] as FormMain;
                SysMenu.FormMenuAdd menuaddFrm = new SysMenu.FormMenuAdd(currentMenuModel, MenuOprateEnum.InsertBrother);
                menuaddFrm.ShowDock(mainForm.P_DockPanel, "插入兄弟菜单");
            }
            else
            {
                MessageBox.Show("请选择一个菜单节点！", "系统提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same flow, in DisplayMenu mode.
        /// </summary>
        private void MenuDisplay_Click(object sender, EventArgs e)
        {
            TreeNode curTreeNode = treeView1.SelectedNode;
            if (curTreeNode != null)
            {
                sys_menuModel currentMenuModel = sysmenuBLL.GetModel(Int32.Parse(curTreeNode.Name));
                FormMain mainForm = Application.OpenForms["FormMain"] as FormMain;
                SysMenu.FormMenuAdd menuaddFrm = new SysMenu.FormMenuAdd(currentMenuModel, MenuOprateEnum.DisplayMenu);
                menuaddFrm.ShowDock(mainForm.P_DockPanel, "显示菜单");
            }
            else
            {
                MessageBox.Show("请选择一个菜单节点！", "系统提示",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Wired to the tree's AfterSelect event in the designer; keeps the selection for CurNode.
        /// </summary>
        private void treeView1_AfterSelect_1(object sender, TreeViewEventArgs e)
        {
             _curNode = e.Node;
        }
    }
}
