/*
 * Exercises the login dialog, the main window's menu tree as each role's rights filter it, and the
 * menu editor, all against the live database through DbHelperSQL. The tests drive the forms with
 * the Ui helper. Fields, context-menu items and private handlers are reached by name through
 * reflection. Each message box raised along the way is answered from Ui's queue and its text is
 * compared. MainWindowTests snapshots sys_menu when it is constructed, and its Dispose rewrites
 * the table from that snapshot and deletes the role, user and program rows the tests add.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BaseData;
using DBUtility;
using Model;
using SysMenu;
using WMS;
using Xunit;

namespace Tests
{
    /// <summary>A screen that takes its menu entry's para_value.</summary>
    public class ParaScreen : BaseForm.FormBase
    {
        /// <summary>
        /// Holds the string the screen was built with, so a test can check that a menu entry's
        /// para_value reached the constructor.
        /// </summary>
        public readonly string Para;

        public ParaScreen(string para)
        {
            Para = para;
        }
    }

    public class LoginTests
    {
        [Fact]
        public void SignsInOnlyWithTheRightPassword()
        {
            // Clearing the signed-in user first lets the test tell a rejected attempt, which
            // leaves it null, from a successful one.
            SysComm.sys_uid = null;
            bool stayed = false;
            // The handler runs inside the login dialog's own loop. Each click that raises a
            // message box is answered OK by the Ui timer, so the steps go on in order: empty
            // fields, a wrong password, then the right one.
            Ui ui = new Ui().Dialog(d =>
            {
                Ui.Click(d, "but_ok");
                Ui.Get<TextBox>(d, "txt_uid").Text = "sysadmin";
                Ui.Get<TextBox>(d, "txt_pwd").Text = "wrong";
                Ui.Click(d, "but_ok");
                // Read between the wrong and the right password: the dialog must still be open and
                // nobody signed in.
                stayed = d.Visible && SysComm.sys_uid == null;
                Ui.Get<TextBox>(d, "txt_pwd").Text = "admin";
                Ui.Click(d, "but_ok");
            });
            DialogResult result;
            // Disposing ui before the asserts stops its timer and rethrows any failure the handler
            // hit.
            using (ui)
            {
                result = new LoginForm().ShowDialog();
            }
            // One message for each rejected attempt, in order; the right password adds none.
            Assert.Equal(new[] { "请输入用户账号！", "用户账号或密码错误！" }, ui.Messages);
            Assert.True(stayed);
            Assert.Equal(DialogResult.OK, result);
            // The account was typed in lower case, yet its stored id is expected in upper case,
            // together with the user's name and role.
            Assert.Equal(new[] { "SYSADMIN", "系统管理员", "ADMIN" }, new[] { SysComm.sys_uid, SysComm.sys_UserName, SysComm.sys_role });
        }
    }

    public class MainWindowTests : IDisposable
    {
        private FormMain main;
        /// <summary>
        /// xUnit builds a new instance for each test, so this snapshot is taken before that test
        /// changes anything.
        /// </summary>
        private readonly DataTable menu = DbHelperSQL.Query("select * from sys_menu").Tables[0];

        private void Open(string uid, string role)
        {
            SysComm.sys_uid = uid;
            SysComm.sys_role = role;
            main = new FormMain();
            main.Show();
            Ui.Pump();
        }

        public void Dispose()
        {
            main?.Close();
            // The table is emptied and refilled row by row from the snapshot, which undoes any
            // add, edit or delete a test made.
            DbHelperSQL.ExecuteSql("delete from sys_menu");
            foreach (DataRow r in menu.Rows)
            {
                DbHelperSQL.ExecuteSql("insert into sys_menu(menu_id, menu_text, menu_text_e, p_menuid, order_id, prog_code, privi_code, para_value) " +
                    "values (@id, @text, @text_e, @p, @order, @prog, @privi, @para)",
                    new SqlParameter("@id", r["menu_id"]), new SqlParameter("@text", r["menu_text"]), new SqlParameter("@text_e", r["menu_text_e"]),
                    new SqlParameter("@p", r["p_menuid"]), new SqlParameter("@order", r["order_id"]), new SqlParameter("@prog", r["prog_code"]),
                    new SqlParameter("@privi", r["privi_code"]), new SqlParameter("@para", r["para_value"]));
            }
            // Removes the rows the clerk and ParaScreen tests insert. The revoked S3002 read right
            // is put back inside its own test.
            DbHelperSQL.ExecuteSql("delete from sys_user_role where user_id='CLERK01'; delete from sys_role_prog where role_code='CLERK';" +
                "delete from sys_program where code='ParaScreen'; delete from sys_role_prog where prog_id='ParaScreen'");
        }

        private FormLeft Left => main.P_DockPanel.Contents.OfType<FormLeft>().Single();
        private TreeView Tree => Ui.Get<TreeView>(Left, "treeView1");

        /// <summary>
        /// Renders each level as comma-separated texts, with children in brackets. For example,
        /// node A with children B and C, followed by D, gives "A(B,C),D".
        /// </summary>
        private static string Shape(TreeNodeCollection nodes)
        {
            return string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Text + (n.Nodes.Count > 0 ? "(" + Shape(n.Nodes) + ")" : "")));
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            // Flattens the tree in pre-order: each node comes before its children.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        private TreeNode Node(string text)
        {
            // Single fails the test when a menu text is missing or repeated.
            return All(Tree.Nodes).Single(n => n.Text == text);
        }

        private void DoubleClick(string text)
        {
            // Calls the private double-click handler directly with a two-click left-button event
            // on the node, then pumps so the opened screen is shown.
            typeof(FormLeft).GetMethod("treeView1_NodeMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Left, new object[] { Tree, new TreeNodeMouseClickEventArgs(Node(text), MouseButtons.Left, 2, 0, 0) });
            Ui.Pump();
        }

        [Fact]
        public void TheAdministratorSeesTheWholeMenu()
        {
            Open("SYSADMIN", "ADMIN");
            Assert.Equal("系统管理(角色权限,系统程序),库存管理(基础信息设置,标签补打,库存查询,股票数据下载)", Shape(Tree.Nodes));
            Assert.Equal(2, Node("标签补打").ImageIndex);
            Assert.Contains(main.P_DockPanel.Contents, c => c is FormStart);
            Assert.All(Ui.Get<ContextMenuStrip>(Left, "contextMenuStrip1").Items.Cast<ToolStripItem>(), i => Assert.True(i.Enabled));
        }

        [Fact]
        public void AnotherRoleSeesWhatItMayRead()
        {
            // CLERK may read S1004 and S2002. On S3002 it has write without read.
            DbHelperSQL.ExecuteSql("insert into sys_user_role(user_id, role_code) values ('CLERK01', 'CLERK');" +
                "insert into sys_role_prog(role_code, prog_id, read_, write_, delete_, approve) values ('CLERK', 'S1004', 1, 0, 0, 0), ('CLERK', 'S2002', 1, 0, 0, 0), ('CLERK', 'S3002', 0, 1, 0, 0)");
            Open("CLERK01", "CLERK");
            // S3002 is left out because only read counts. 系统管理 still shows, but with no entries.
            Assert.Equal("系统管理,库存管理(基础信息设置,标签补打)", Shape(Tree.Nodes));
            Assert.All(Ui.Get<ContextMenuStrip>(Left, "contextMenuStrip1").Items.Cast<ToolStripItem>(), i => Assert.False(i.Enabled));
        }

        [Fact]
        public void OpensScreensByTheirRights()
        {
            Open("SYSADMIN", "ADMIN");
            DoubleClick("标签补打");
            Assert.Contains(main.P_DockPanel.Contents, c => c is UIStock.S2002);
            // A parent node opens nothing: the count stays at three, which are FormLeft, FormStart
            // and S2002.
            DoubleClick("库存管理");
            Assert.Equal(3, main.P_DockPanel.Contents.Count);

            DbHelperSQL.ExecuteSql("update sys_role_prog set read_=0 where role_code='ADMIN' and prog_id='S3002'");
            Ui ui = new Ui();
            using (ui)
            {
                DoubleClick("库存查询");
            }
            // The right is restored before the assertions run.
            DbHelperSQL.ExecuteSql("update sys_role_prog set read_=1 where role_code='ADMIN' and prog_id='S3002'");
            Assert.Equal(new[] { "對不起你無權限訪問[ S3002 ]!!!" }, ui.Messages);
            Assert.DoesNotContain(main.P_DockPanel.Contents, c => c is UIStock.S3002);

            // Registers ParaScreen under the Tests namespace, gives ADMIN read on it, and adds
            // entry 20 under menu 4 with para_value W1.
            DbHelperSQL.ExecuteSql("insert into sys_program(code, descr, namespace_) values ('ParaScreen', '参数', 'Tests');" +
                "insert into sys_role_prog(role_code, prog_id, read_, write_, delete_, approve) values ('ADMIN', 'ParaScreen', 1, 0, 0, 0);" +
                "insert into sys_menu(menu_id, menu_text, p_menuid, order_id, prog_code, privi_code, para_value) values (20, '带参数', 4, 9, 'ParaScreen', 'ParaScreen', 'W1')");
            // Reloads the tree so that the new row appears.
            Left.LoadTreeView();
            DoubleClick("带参数");
            Assert.Equal("W1", main.P_DockPanel.Contents.OfType<ParaScreen>().Single().Para);

            // An entry whose program is not registered opens nothing.
            DbHelperSQL.ExecuteSql("insert into sys_menu(menu_id, menu_text, p_menuid, order_id, prog_code, privi_code) values (21, '无程序', 4, 10, 'NoSuch', '')");
            Left.LoadTreeView();
            DoubleClick("无程序");
            // Still four panes, FormLeft, FormStart, S2002 and ParaScreen, so the unregistered
            // program added none.
            Assert.Equal(4, main.P_DockPanel.Contents.Count);
        }

        /// <summary>
        /// Selects the node, clicks the named context-menu item, and lets fill work on the editor
        /// it opened. The editor must then have closed.
        /// </summary>
        private void Maintain(string node, string item, Action<FormMenuAdd> fill)
        {
            Tree.SelectedNode = Node(node);
            Ui.Click(Left, item);
            FormMenuAdd edit = main.P_DockPanel.Contents.OfType<FormMenuAdd>().Single();
            fill(edit);
            Ui.Pump();
            Assert.DoesNotContain(main.P_DockPanel.Contents, c => c is FormMenuAdd);
        }

        private static void Save(FormMenuAdd edit, string text, string prog)
        {
            Ui.Get<TextBox>(edit, "txt_menu_text").Text = text;
            Ui.Get<TextBox>(edit, "txt_prog_code").Text = prog;
            Ui.Click(edit, "but_save");
        }

        [Fact]
        public void MaintainsTheMenu()
        {
            Open("SYSADMIN", "ADMIN");
            // Add-child nests the new item under the selection. Add-brother appends it at the end
            // of its level, and insert-brother places it before the selected node.
            Maintain("系统程序", "MenuAddChild", e => Save(e, "子项", "A1004"));
            Maintain("基础信息设置", "MenuAddBrother", e => Save(e, "新兄弟", "S1004"));
            Maintain("标签补打", "MenuInsertBrother", e => Save(e, "插入项", "S2002"));
            Maintain("库存查询", "MenuEdit", e =>
            {
                Assert.Equal("S3002", Ui.Get<TextBox>(e, "txt_prog_code").Text);
                Save(e, "库存查询改", "S3002");
            });
            Assert.Equal("系统管理(角色权限,系统程序(子项)),库存管理(基础信息设置,插入项,标签补打,库存查询改,股票数据下载,新兄弟)", Shape(Tree.Nodes));
            // After the adds, the insert and the edit, the six entries under menu 4 are numbered 1
            // to 6 with no gaps.
            Assert.Equal(new object[] { 1, 2, 3, 4, 5, 6 },
                DbHelperSQL.Query("select order_id from sys_menu where p_menuid=4 order by order_id").Tables[0].AsEnumerable().Select(r => r[0]));

            Maintain("角色权限", "MenuDisplay", e =>
            {
                Assert.True(Ui.Get<TextBox>(e, "txt_menu_text").ReadOnly);
                Assert.False(Ui.Get<Button>(e, "but_save").Enabled);
                Ui.Click(e, "but_close");
            });

            // Every message box takes the next answer, the warning included: OK, then Cancel, then
            // OK.
            Ui ui = new Ui().Answer(DialogResult.OK).Answer(DialogResult.Cancel).Answer(DialogResult.OK);
            using (ui)
            {
                Tree.SelectedNode = Node("系统程序");
                // 系统程序 still has a child, so only a warning appears and nothing is deleted.
                Ui.Click(Left, "MenuDelete");
                Tree.SelectedNode = Node("子项");
                // Answered Cancel, so 子项 stays.
                Ui.Click(Left, "MenuDelete");
                Assert.Equal("子项", Node("系统程序").Nodes[0].Text);
                Tree.SelectedNode = Node("系统程序").Nodes[0];
                Ui.Click(Left, "MenuDelete");
            }
            Assert.Equal(new[] { "该菜单项还有子菜单，不能删除！", "你确定要删除该菜单项:子项吗？", "你确定要删除该菜单项:子项吗？" }, ui.Messages);
            // Only the part before ",库存" is compared, that is, the 系统管理 branch.
            Assert.Equal("系统管理(角色权限,系统程序)", Shape(Tree.Nodes).Split(new[] { ",库存" }, StringSplitOptions.None)[0]);
            Assert.False(DbHelperSQL.Exists("select count(*) from sys_menu where menu_text='子项'"));
        }
    }
}
