/*
 * Drives the system screens against the live database. It covers the A1004 program registry
 * (record navigation, browse and find dialogs, add, edit, copy, delete and refused saves, and
 * opening on an empty table), the A1002B browse dialog with and without a column string, and the
 * A1001 role-rights editor. Seeded codes start with ZT or ZR, and Dispose deletes by those
 * prefixes so other rows stay. The A1004 and A1001 facts run as SYSADMIN.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DBUtility;
using Model;
using UISystem;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Seeds three programs with form_report 1, 2 and 3. The facts show that 3 selects
    /// rad_ReportMonitor, 2 selects rad_Report and 1 goes with rad_Form.
    /// </summary>
    public class A1004Tests : IDisposable
    {
        /// <summary>
        /// Built at field initialisation, before the constructor inserts the ZT rows. Show is only
        /// called afterwards.
        /// </summary>
        private readonly A1004 form = new A1004();

        public A1004Tests()
        {
            SysComm.sys_uid = "SYSADMIN";
            DbHelperSQL.ExecuteSql("insert into sys_program(code, type, form_report, descr, design_by, apply_by, namespace_) values " +
                "('ZT1', 'SYS', 1, '测试一', '甲', '乙', 'UISystem'), ('ZT2', 'STK', 2, '测试二', '丙', '丁', 'UIStock'), ('ZT3', 'SYS', 3, '测试三', '', '', 'UISystem')");
            form.Show();
            Ui.Pump();
        }

        public void Dispose()
        {
            form.Close();
            // Only the ZT rows are removed, so programs that existed before stay.
            DbHelperSQL.ExecuteSql("delete from sys_program where code like 'ZT%'");
        }

        private string Code => Ui.Get<TextBox>(form, "txt_code").Text.Trim();

        [Fact]
        public void NavigatesFirstPreviousNextAndLast()
        {
            // The first record is whatever code sorts first in the whole table, which is not
            // necessarily ZT1.
            string first = DbHelperSQL.GetSingle("select top 1 code from sys_program order by code").ToString().Trim();
            Assert.Equal(first, Code);
            Ui.Click(form, "bindingNavigatorMoveLastItem");
            Assert.Equal("ZT3", Code);
            Assert.Equal("测试三", Ui.Get<TextBox>(form, "txt_descr").Text);
            Assert.True(Ui.Get<RadioButton>(form, "rad_ReportMonitor").Checked);
            // On the last record the Next button is disabled. After moving to the first, Previous
            // is disabled too.
            Assert.False(Ui.Get<ToolStripButton>(form, "bindingNavigatorMoveNextItem").Enabled);
            Ui.Click(form, "bindingNavigatorMovePreviousItem");
            Assert.Equal("ZT2", Code);
            // The combo box is bound by value, so the selected value is the type code STK.
            Assert.Equal("STK", Ui.Get<ComboBox>(form, "ComboBox1").SelectedValue);
            Assert.True(Ui.Get<RadioButton>(form, "rad_Report").Checked);
            Ui.Click(form, "bindingNavigatorMoveNextItem");
            Assert.Equal("ZT3", Code);
            Ui.Click(form, "bindingNavigatorMoveFirstItem");
            Assert.Equal(first, Code);
            Assert.False(Ui.Get<ToolStripButton>(form, "bindingNavigatorMovePreviousItem").Enabled);
        }

        [Fact]
        public void BrowsesWithItsColumnString()
        {
            // Headers and widths are captured inside the handler, while the browse dialog is still
            // open.
            string[] headers = null;
            int[] widths = null;
            using (new Ui().Dialog(d =>
            {
                DataGridView grid = Ui.Get<DataGridView>(d, "dgv1");
                headers = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray();
                widths = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Width).ToArray();
                // Picking ZT2 and closing the dialog moves the main form to that record.
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString().Trim() == "ZT2").Index;
                grid.CurrentCell = grid.Rows[row].Cells[0];
                d.Close();
            }))
            {
                Ui.Click(form, "but_look");
            }
            Assert.Equal(new[] { "编码", "程序名称", "设计人", "申请人" }, headers);
            Assert.Equal(new[] { 100, 150, 100, 100 }, widths);
            Assert.Equal("ZT2", Code);
            Assert.Equal("测试二", Ui.Get<TextBox>(form, "txt_descr").Text);
        }

        [Fact]
        public void FindsTheFirstCodeStartingWithWhatWasTyped()
        {
            Ui ui = new Ui()
                .Dialog(d =>
                {
                    // No code starts with zq, so a message appears and the dialog stays open for
                    // the second try. ZT then finds the first match, ZT1.
                    Ui.Get<TextBox>(d, "txt_code").Text = "zq";
                    Ui.Click(d, "but_ok");
                    Ui.Get<TextBox>(d, "txt_code").Text = "ZT";
                    Ui.Click(d, "but_ok");
                });
            using (ui)
            {
                Ui.Click(form, "but_find");
            }
            Assert.Equal(new[] { "没有编码以 zq 开头的程序！" }, ui.Messages);
            Assert.Equal("ZT1", Code);
            // After a find the form is back in browse mode, so Save is disabled.
            Assert.False(Ui.Get<ToolStripButton>(form, "but_save").Enabled);
        }

        [Fact]
        public void AddsEditsCopiesAndDeletes()
        {
            Ui ui = new Ui();
            using (ui)
            {
                // Add clears the fields. The rad_Form choice is saved as form_report 1 and the
                // type as STK.
                Ui.Click(form, "but_Add");
                Assert.Equal("", Code);
                Ui.Get<TextBox>(form, "txt_code").Text = "ZT9";
                Ui.Get<TextBox>(form, "txt_descr").Text = "新程序";
                Ui.Get<TextBox>(form, "txt_namespace").Text = "UIStock";
                Ui.Get<RadioButton>(form, "rad_Form").Checked = true;
                Ui.Get<ComboBox>(form, "ComboBox1").SelectedValue = "STK";
                Ui.Click(form, "but_save");
                sys_programModel added = new BLL.sys_programBLL().GetModel("ZT9");
                Assert.Equal("新程序", added.descr);
                Assert.Equal("STK", added.type.Trim());
                Assert.Equal(1, added.form_report);
                Assert.Equal("ZT9", Code);

                // Editing locks the code box, so only the other fields can change.
                Ui.Click(form, "but_edit");
                Assert.True(Ui.Get<TextBox>(form, "txt_code").ReadOnly);
                Ui.Get<TextBox>(form, "txt_descr").Text = "改过的";
                Ui.Click(form, "but_save");
                Assert.Equal("改过的", new BLL.sys_programBLL().GetModel("ZT9").descr);

                // toolStripButton1 copies the current record. The description carries over, while
                // the new code ZT8 and rad_Report give form_report 2, and ZT9 stays as it was.
                Ui.Click(form, "toolStripButton1");
                Ui.Get<TextBox>(form, "txt_code").Text = "ZT8";
                Ui.Get<RadioButton>(form, "rad_Report").Checked = true;
                Ui.Click(form, "but_save");
                Assert.Equal("改过的", new BLL.sys_programBLL().GetModel("ZT8").descr);
                Assert.Equal(2, new BLL.sys_programBLL().GetModel("ZT8").form_report);
                Assert.NotNull(new BLL.sys_programBLL().GetModel("ZT9"));

                ui.Answer(DialogResult.OK);
                // After the deletion the form shows another record that still exists in the table.
                Ui.Click(form, "but_del");
                Assert.Null(new BLL.sys_programBLL().GetModel("ZT8"));
                Assert.NotNull(new BLL.sys_programBLL().GetModel(Code));
            }
            Assert.Equal(new[] { "添加成功！", "修改成功！", "添加成功！", "确定删除此用户吗?", "刪除成功!" }, ui.Messages);
        }

        [Fact]
        public void RefusesAnEmptyCodeOrName()
        {
            // The three saves during the add are refused for an empty code, an empty name, and no
            // radio chosen (form_report). After but_back, an edit with the name cleared is refused
            // as well.
            Ui ui = new Ui();
            using (ui)
            {
                Ui.Click(form, "but_Add");
                Ui.Get<TextBox>(form, "txt_descr").Text = "无编码";
                Ui.Click(form, "but_save");
                Ui.Get<TextBox>(form, "txt_code").Text = "ZT7";
                Ui.Get<TextBox>(form, "txt_descr").Text = "";
                Ui.Click(form, "but_save");
                Ui.Get<TextBox>(form, "txt_descr").Text = "无类别";
                Ui.Click(form, "but_save");
                Ui.Click(form, "but_back");
                Ui.Click(form, "but_edit");
                Ui.Get<TextBox>(form, "txt_descr").Text = "";
                Ui.Click(form, "but_save");
            }
            Assert.Equal(new[] { "编码不能为空!", "名称不能为空!", "form_report不能為空", "名称不能为空!" }, ui.Messages);
            // Save stays enabled after a refusal, so the user can correct the fields and try
            // again.
            Assert.True(Ui.Get<ToolStripButton>(form, "but_save").Enabled);
            Assert.Null(new BLL.sys_programBLL().GetModel("ZT7"));
            Assert.False(DbHelperSQL.Exists("select count(*) from sys_program where descr=''"));
        }

        [Fact]
        public void OpensOnAnEmptyRegistryReadyToAdd()
        {
            // The whole table is copied first because every row is deleted. The finally block
            // reinserts each row with one parameter per column, even if an assertion fails.
            DataTable saved = DbHelperSQL.Query("select * from sys_program").Tables[0];
            DbHelperSQL.ExecuteSql("delete from sys_program");
            try
            {
                using (var empty = new A1004())
                {
                    empty.Show();
                    Ui.Pump();
                    // With no records the form opens ready to add, so Save is enabled and Browse
                    // is disabled.
                    Assert.True(Ui.Get<ToolStripButton>(empty, "but_save").Enabled);
                    Assert.False(Ui.Get<ToolStripButton>(empty, "but_look").Enabled);
                    empty.Close();
                }
            }
            finally
            {
                string[] columns = saved.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
                foreach (DataRow r in saved.Rows)
                    DbHelperSQL.ExecuteSql("insert into sys_program(" + string.Join(",", columns) + ") values (@" + string.Join(",@", columns) + ")",
                        columns.Select(c => new System.Data.SqlClient.SqlParameter("@" + c, r[c])).ToArray());
            }
        }
    }

    /// <summary>
    /// Without brStr the browse grid shows every column of dt, using the column names as headers.
    /// With brStr set, an empty clone of the table still opens with zero rows.
    /// </summary>
    public class A1002BTests
    {
        [Fact]
        public void ShowsEveryColumnWithoutAColumnString()
        {
            var dt = new DataTable();
            dt.Columns.Add("code");
            dt.Columns.Add("descr");
            dt.Columns.Add("remark");
            dt.Rows.Add("A", "甲", "");
            using (var browse = new A1002B { dt = dt })
            {
                browse.Show();
                DataGridView grid = Ui.Get<DataGridView>(browse, "dgv1");
                Assert.Equal(new[] { "code", "descr", "remark" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                browse.Close();
            }
            // With a column string, an empty table opens too.
            using (var browse = new A1002B { dt = dt.Clone(), brStr = "code=编码:100" })
            {
                browse.Show();
                Assert.Equal(0, Ui.Get<DataGridView>(browse, "dgv1").Rows.Count);
                browse.Close();
            }
        }
    }

    /// <summary>
    /// Seeds role CLERK and programs ZR1 and ZR2. Dispose deletes the role's rights, the role and
    /// the programs.
    /// </summary>
    public class A1001Tests : IDisposable
    {
        public A1001Tests()
        {
            SysComm.sys_uid = "SYSADMIN";
            DbHelperSQL.ExecuteSql("insert into sys_role(role_code, remark, disabled_) values ('CLERK', '仓管员', 0);" +
                "insert into sys_program(code, descr, namespace_) values ('ZR1', '权限一', 'UIStock'), ('ZR2', '权限二', 'UIStock')");
        }

        public void Dispose()
        {
            DbHelperSQL.ExecuteSql("delete from sys_role_prog where role_code='CLERK';" +
                "delete from sys_role where role_code='CLERK'; delete from sys_program where code like 'ZR%'");
        }

        /// <summary>
        /// Builds each rights row as its program id followed by the read, write, delete and approve
        /// flags, ordered by prog_id. For example, "ZR2 1100" means read and write.
        /// </summary>
        private static string[] Rights() =>
            DbHelperSQL.Query("select * from sys_role_prog where role_code='CLERK' order by prog_id").Tables[0].Rows.Cast<DataRow>()
                .Select(r => r["prog_id"].ToString().Trim() + " " + r["read_"] + r["write_"] + r["delete_"] + r["approve"]).ToArray();

        /// <summary>The state that Mono's check box cell paints.</summary>
        private static CheckState Painted(DataGridViewCell cell) =>
            (CheckState)typeof(DataGridViewCheckBoxCell).GetMethod("GetCurrentValue", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cell, null);

        /// <summary>Clicks a program's right in A1001A's grid with the mouse.</summary>
        private static void Tick(Form dialog, string code, string right)
        {
            DataGridView grid = Ui.Get<DataGridView>(dialog, "dgv1");
            DataGridViewCell cell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["code"].Value.ToString() == code).Cells[right];
            // The row is scrolled into view first so the cell has a display rectangle to aim at.
            grid.FirstDisplayedScrollingRowIndex = cell.RowIndex;
            Rectangle box = grid.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
            var at = new MouseEventArgs(MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0);
            // Down, up and click are sent in the order a real mouse click produces them, all at
            // the centre of the cell.
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(DataGridView).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { at });
        }

        /// <summary>Presses 确定 as a user does, taking the focus from the grid.</summary>
        private static void Save(Form dialog)
        {
            Ui.Get<Button>(dialog, "Atrue").Focus();
            Ui.Click(dialog, "Atrue");
        }

        [Fact]
        public void PicksARoleAndSavesItsRights()
        {
            using (var form = new A1001())
            {
                form.Show();
                // Editing rights stays disabled until a role has been picked.
                Assert.False(Ui.Get<ToolStripButton>(form, "but_edit").Enabled);
                Assert.Same(Ui.Get<ToolStrip>(form, "toolStrip1"), Ui.Get<ToolStripButton>(form, "but_find").Owner);
                using (new Ui().Dialog(d =>
                {
                    // Closing the picker with nothing selected leaves the form without a role, so
                    // editing stays disabled.
                    Ui.Get<DataGridView>(d, "liudgv1").ClearSelection();
                    d.Close();
                }))
                {
                    Ui.Click(form, "but_find");
                }
                Assert.False(Ui.Get<ToolStripButton>(form, "but_edit").Enabled);
                using (new Ui().Dialog(d =>
                {
                    DataGridView grid = Ui.Get<DataGridView>(d, "liudgv1");
                    // Selecting CLERK and closing loads that role's code and remark, which enables
                    // editing.
                    DataGridViewRow clerk = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString().Trim() == "CLERK");
                    grid.ClearSelection();
                    clerk.Selected = true;
                    d.Close();
                }))
                {
                    Ui.Click(form, "but_find");
                }
                Assert.Equal("CLERK", form.vkey.Trim());
                Assert.Equal("仓管员", Ui.Get<TextBox>(form, "txt_remark").Text);
                Assert.True(Ui.Get<ToolStripButton>(form, "but_edit").Enabled);

                using (new Ui().Dialog(d =>
                {
                    // Ticking read on ZR1 and read plus write on ZR2 saves as 1000 and 1100.
                    Tick(d, "ZR1", "read_");
                    Tick(d, "ZR2", "read_");
                    Tick(d, "ZR2", "write_");
                    Save(d);
                }))
                {
                    Ui.Click(form, "but_edit");
                }
                Assert.Equal(new[] { "ZR1 1000", "ZR2 1100" }, Rights());

                CheckState[] shown = null;
                string[] kept = null;
                Ui ui = new Ui().Dialog(d =>
                {
                    DataGridView grid = Ui.Get<DataGridView>(d, "dgv1");
                    Assert.Equal(new[] { "ZR1", "ZR2" }, new[] { grid.Rows[0].Cells["code"].Value, grid.Rows[1].Cells["code"].Value });
                    // The reopened dialog paints the saved state for ZR2: read and write checked,
                    // delete unchecked.
                    shown = new[] { "read_", "write_", "delete_" }.Select(right => Painted(grid.Rows[1].Cells[right])).ToArray();
                    Tick(d, "ZR1", "read_");
                    Tick(d, "ZR2", "write_");
                    // The cleared tick shows straight away, before any save.
                    Assert.Equal(CheckState.Unchecked, Painted(grid.Rows[1].Cells["write_"]));
                    // A save whose insert is refused keeps the old rights, and the next save works.
                    DbHelperSQL.ExecuteSql("alter table sys_role_prog add constraint refuse_zr2 check (prog_id <> 'ZR2' or write_ = 1)");
                    Save(d);
                    DbHelperSQL.ExecuteSql("alter table sys_role_prog drop constraint refuse_zr2");
                    // After the failed save the stored rights are still the old ones, as kept
                    // shows.
                    kept = Rights();
                    Save(d);
                    d.Close();
                });
                using (ui)
                {
                    Ui.Click(form, "but_edit");
                }
                Assert.StartsWith("保存错误:", ui.Messages.Single());
                Assert.Equal(new[] { "ZR1 1000", "ZR2 1100" }, kept);
                Assert.Equal(new[] { CheckState.Checked, CheckState.Checked, CheckState.Unchecked }, shown);
                // The second save succeeds. ZR1, with every right cleared, gets no row at all,
                // leaving only ZR2 with read.
                Assert.Equal(new[] { "ZR2 1000" }, Rights());
                form.Close();
            }
        }
    }
}
