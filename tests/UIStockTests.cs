/*
 * Drives the stock screens end to end against the live database through DbHelperSQL, with xUnit
 * building a fresh class instance for each fact. Each class seeds its rows and shows its form in
 * the constructor, then closes the form and deletes the rows in Dispose, so every fact starts from
 * the same data. Dialog and message-box handling is arranged before the clicking starts. The
 * recorded messages are compared only after the using block ends. The facts cover a base-settings
 * list, a label lookup and reprint screen, a stock query with detail and summary modes, and a
 * downloader whose buttons and timer write CSV files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DBUtility;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Model;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using UIStock;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Covers the base-settings list: search, add, edit, copy, delete, Excel import and export, and
    /// buttons switched on or off by the user's role rights.
    /// </summary>
    public class S1004Tests : IDisposable
    {
        private readonly S1004 form;

        public S1004Tests()
        {
            // Runs as SYSADMIN before the form is built, which is why all buttons start enabled.
            // ButtonsFollowTheUsersRights later switches to a restricted user.
            SysComm.sys_uid = "SYSADMIN";
            // The grid's cInvName column is filled from these Inventory rows, so both item names
            // must exist for ListsAndSearches to read 钢丝 on the first row.
            DbHelperSQL.ExecuteSql("insert into Inventory(cInvCode, cInvName) values ('G1', '钢丝'), ('G2', '铜线');" +
                "insert into BaseSet(cInvCode, Demandcode, GuiGe, WeiShu, StandardQty, BoxQty, SparesQty, PackingUnit, SparesUnit, LayerQty, BundleQty, PiecesQty) values " +
                "('G1', 'D1', '2.5mm', 20, 100, 4, 0, '卷', '个', 1, 8, 20), ('G2', 'D2', '1mm', 10, 50, 8, 1, '箱', '扎', 2, 4, 10)");
            form = new S1004();
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            // Clears every BaseSet and Inventory row, not just the seeded ones, plus the user-role
            // link from the rights fact. That fact deletes its own sys_role_prog row.
            DbHelperSQL.ExecuteSql("delete from BaseSet; delete from Inventory; delete from sys_user_role where user_id='U_S1004'");
        }

        private DataGridView Grid => Ui.Get<DataGridView>(form, "dgv1");

        /// <summary>
        /// Reduces each grid row to "code/demand" so one assertion checks both order and content;
        /// the seed alone gives {"G1/D1", "G2/D2"}.
        /// </summary>
        private string[] Codes => Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["cInvCode"].Value + "/" + r.Cells["Demandcode"].Value).ToArray();

        private void Select(params int[] rows)
        {
            // Clearing first leaves only the listed indexes selected. The indexes follow the
            // grid's current order, which changes after adds and copies.
            Grid.ClearSelection();
            foreach (int r in rows) Grid.Rows[r].Selected = true;
        }

        [Fact]
        public void ListsAndSearches()
        {
            Assert.Equal(new[] { "G1/D1", "G2/D2" }, Codes);
            Assert.Equal("钢丝", Grid.Rows[0].Cells["cInvName"].Value);
            var search = Ui.Get<SearchControl>(form, "searchControl1");
            // 铜 only matches G2's name 铜线, so the Return-key search filters on item name.
            search.Text = "铜";
            Ui.Key(search, Keys.Return);
            Assert.Equal(new[] { "G2/D2" }, Codes);
            // D1 is a demand code, so the toolbar button path also searches that column.
            search.Text = "D1";
            Ui.Click(form, "toolStripButton3");
            Assert.Equal(new[] { "G1/D1" }, Codes);
        }

        [Fact]
        public void AddsEditsAndCopiesThroughTheDialog()
        {
            // The five handlers match the five dialog-opening clicks below, in order. They cover
            // an add of G3/D3, an edit of row 0, a copy of row 0 renamed to D9, an add of the
            // existing key G2/D2, and a copy left unchanged.
            Ui ui = new Ui()
                .Dialog(d =>
                {
                    var dialog = (S1004A)d;
                    Assert.Equal("[S1004A]新增", dialog.Text);
                    dialog.textEdit1.Text = "G3";
                    dialog.textEdit4.Text = "D3";
                    // All seven quantity boxes are filled so no numeric field is empty. textEdit5
                    // is then set to 12.5, which must come back as 12.5 in WeiShu, showing
                    // decimals are kept.
                    foreach (TextEdit quantity in new[] { dialog.textEdit5, dialog.textEdit6, dialog.textEdit7, dialog.textEdit8, dialog.textEdit9, dialog.textEdit11, dialog.textEdit13 })
                        quantity.Text = "6";
                    dialog.textEdit5.Text = "12.5";
                    dialog.textEdit15.Text = "袋";
                    dialog.comboBoxEdit1.Text = "个";
                    dialog.guige.Text = "3mm";
                    dialog.DialogResult = DialogResult.OK;
                })
                .Dialog(d =>
                {
                    var dialog = (S1004A)d;
                    // The edit dialog opens on the selected row G1/D1 with its item name looked
                    // up, and locks the item code so the key cannot change.
                    Assert.Equal("G1", dialog.textEdit1.Text);
                    Assert.Equal("钢丝", dialog.textEdit2.Text);
                    Assert.True(dialog.textEdit1.ReadOnly);
                    // The 9 typed here ends up as BoxQty 9 on G1/D1.
                    dialog.textEdit7.Text = "9";
                    dialog.DialogResult = DialogResult.OK;
                })
                .Dialog(d =>
                {
                    var dialog = (S1004A)d;
                    // The copy dialog is prefilled from row 0, including the 2.5mm spec, so only
                    // the demand code changes. The new G1/D9 row inherits the BoxQty 9 saved by
                    // the edit just before.
                    Assert.Equal("2.5mm", dialog.guige.Text);
                    dialog.textEdit4.Text = "D9";
                    dialog.DialogResult = DialogResult.OK;
                })
                // A key that exists already is refused, by add and by an unchanged copy.
                .Dialog(d =>
                {
                    var dialog = (S1004A)d;
                    dialog.textEdit1.Text = "G2";
                    dialog.textEdit4.Text = "D2";
                    foreach (TextEdit quantity in new[] { dialog.textEdit5, dialog.textEdit6, dialog.textEdit7, dialog.textEdit8, dialog.textEdit9, dialog.textEdit11, dialog.textEdit13 })
                        quantity.Text = "1";
                    dialog.DialogResult = DialogResult.OK;
                })
                .Dialog(d => d.DialogResult = DialogResult.OK);
            using (ui)
            {
                Ui.Click(form, "but_Add");
                // The new row shows up without a manual refresh.
                Assert.Equal(new[] { "G1/D1", "G2/D2", "G3/D3" }, Codes);
                Select(0);
                Ui.Click(form, "but_Edit");
                Select(0);
                Ui.Click(form, "but_copy");
                Ui.Click(form, "but_Add");
                Select(0);
                Ui.Click(form, "but_copy");
            }
            // One message per action, in click order. Both refusals report the add failure text,
            // and the edit message carries its own punctuation.
            Assert.Equal(new[] { "添加成功", "修改成功！", "添加成功", "添加失败", "添加失败" }, ui.Messages);
            DataRow added = DbHelperSQL.Query("select * from BaseSet where cInvCode='G3'").Tables[0].Rows[0];
            Assert.Equal(12.5m, added["WeiShu"]);
            Assert.Equal("袋", added["PackingUnit"]);
            Assert.Equal("3mm", added["GuiGe"]);
            Assert.Equal(9, DbHelperSQL.GetSingle("select BoxQty from BaseSet where cInvCode='G1' and Demandcode='D1'"));
            Assert.Equal(9, DbHelperSQL.GetSingle("select BoxQty from BaseSet where cInvCode='G1' and Demandcode='D9'"));
            // G1/D9 sits next to G1/D1 rather than at the end, so the reloaded list is not in
            // insert order.
            Assert.Equal(new[] { "G1/D1", "G1/D9", "G2/D2", "G3/D3" }, Codes);
        }

        [Fact]
        public void DeletesTheSelectedRows()
        {
            // The first delete confirmation is declined and both rows stay. The second goes
            // through and removes both selected rows at once.
            Ui ui = new Ui().Answer(DialogResult.Cancel);
            using (ui)
            {
                Select(0, 1);
                Ui.Click(form, "but_Delete");
                Assert.Equal(2, Codes.Length);
                Select(0, 1);
                Ui.Click(form, "but_Delete");
            }
            Assert.Equal(new[] { "确定删除选中数据吗?", "确定删除选中数据吗?", "删除成功！" }, ui.Messages);
            Assert.Empty(Codes);
            // The rows are gone from the BaseSet table as well, not only from the grid.
            Assert.False(DbHelperSQL.Exists("select count(*) from BaseSet"));
        }

        /// <summary>
        /// The 17 header captions, in column order, that the import reads and the export must write
        /// back.
        /// </summary>
        private static readonly string[] Captions = { "产品编码", "产品名称", "规格", "需求分类号", "围数", "标准数量/重量", "箱数", "备品数", "备品单位",
            "备品条件", "包装单位", "层级数量", "层级单位", "扎级数量", "扎级单位", "最小包装数量", "最小单位" };

        [Fact]
        public void ImportsAndExportsExcel()
        {
            // A unique temp name keeps parallel or repeated runs from sharing a file.
            string import = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            var book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow header = sheet.CreateRow(0);
            for (int i = 0; i < Captions.Length; i++) header.CreateCell(i).SetCellValue(Captions[i]);
            // Every cell is written as a string, numbers included, and the name column is blank.
            // The first row carries the existing key G1/D1 with a new spec 9mm, and the second
            // adds G4/D4.
            string[][] rows =
            {
                new[] { "G1", "", "9mm", "D1", "30", "100", "5", "1", "个", "满箱", "卷", "2", "层", "8", "扎", "20", "个" },
                new[] { "G4", "", "4mm", "D4", "10", "50", "2", "0", "个", "", "箱", "1", "层", "4", "扎", "10", "个" }
            };
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int i = 0; i < rows[r].Length; i++) row.CreateCell(i).SetCellValue(rows[r][i]);
            }
            using (FileStream fs = File.Create(import)) book.Write(fs);

            string export = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            // toolStripButton1 opens the first dialog, so it imports the built file. but_Input
            // opens the second, so it exports to the new path, after the import, which puts G4 in
            // the export.
            Ui ui = new Ui().Dialog(d => Ui.ChooseFile(d, import)).Dialog(d => Ui.ChooseFile(d, export));
            using (ui)
            {
                Ui.Click(form, "toolStripButton1");
                Ui.Click(form, "but_Input");
            }
            // Only the import reports a message; the export shows none.
            Assert.Equal(new[] { "成功导入！" }, ui.Messages);
            Assert.Equal("9mm", DbHelperSQL.GetSingle("select GuiGe from BaseSet where cInvCode='G1' and Demandcode='D1'"));
            Assert.Equal(20, DbHelperSQL.GetSingle("select PiecesQty from BaseSet where cInvCode='G1' and Demandcode='D1'"));
            // G1/D1 was updated in place rather than added again, and G4/D4 was inserted.
            Assert.Equal(new[] { "G1/D1", "G2/D2", "G4/D4" }, Codes);

            using (FileStream fs = File.OpenRead(export))
            {
                ISheet written = new HSSFWorkbook(fs).GetSheetAt(0);
                // The exported header matches Captions exactly, so an exported file can be
                // imported again.
                Assert.Equal(Captions, written.GetRow(0).Cells.Select(c => c.StringCellValue));
                // Row 2 is G2, and its name column holds the Inventory name 铜线, so the export
                // fills names from Inventory.
                Assert.Equal("铜线", written.GetRow(2).GetCell(1).StringCellValue);
                Assert.Equal("G4", written.GetRow(3).GetCell(0).StringCellValue);
            }
        }

        [Fact]
        public void ButtonsFollowTheUsersRights()
        {
            Assert.True(Ui.Get<ToolStripButton>(form, "but_Delete").Enabled);
            // CLERK1 gets read rights only on program S1004.
            DbHelperSQL.ExecuteSql("insert into sys_user_role(user_id, role_code) values ('U_S1004', 'CLERK1');" +
                "insert into sys_role_prog(role_code, prog_id, read_, write_, delete_, approve) values ('CLERK1', 'S1004', 1, 0, 0, 0)");
            SysComm.sys_uid = "U_S1004";
            // ApplyRights is called after each change so the form reads the rights again for the
            // current user.
            form.ApplyRights();
            // With read only, every editing button is disabled, import and export included. The
            // exit button stays usable.
            foreach (string b in new[] { "but_Add", "but_Edit", "but_copy", "but_Input", "but_Delete", "toolStripButton1" })
                Assert.False(Ui.Get<ToolStripButton>(form, b).Enabled, b);
            Assert.True(Ui.Get<ToolStripButton>(form, "but_exit").Enabled);
            // Write rights turn add and import back on, while delete still follows delete_, which
            // stays 0.
            DbHelperSQL.ExecuteSql("update sys_role_prog set write_=1 where role_code='CLERK1'");
            form.ApplyRights();
            Assert.True(Ui.Get<ToolStripButton>(form, "but_Add").Enabled);
            Assert.True(Ui.Get<ToolStripButton>(form, "toolStripButton1").Enabled);
            Assert.False(Ui.Get<ToolStripButton>(form, "but_Delete").Enabled);
            // Removed here because Dispose only deletes the sys_user_role link.
            DbHelperSQL.ExecuteSql("delete from sys_role_prog where role_code='CLERK1'");
        }
    }

    /// <summary>
    /// Covers label lookup and reprint. The seed is one carton CT1 holding two inner packs, IP1 and
    /// IP2, whose mBarCode points to CT1.
    /// </summary>
    public class S2002Tests : IDisposable
    {
        /// <summary>
        /// A relative name, so the file sits in the working directory. The constructor deletes it
        /// so the reprint fact reads only this run's output.
        /// </summary>
        private const string Log = "bartender-print.log";
        /// <summary>
        /// Built when the field is initialised, before the constructor seeds the data. Show is
        /// called only after seeding.
        /// </summary>
        private readonly S2002 form = new S2002();

        public S2002Tests()
        {
            AppBase.EndWithSeparator();
            // CT1's qty of 20 is the sum of its two packs of 10. Its s_Qty of 12 is the remaining
            // amount the reprint shows, and print_qty starts at 0 for all three.
            DbHelperSQL.ExecuteSql("insert into Inventory(cInvCode, cInvName) values ('I2', '铝线');" +
                "insert into Stock(BarCode, mBarCode, MoCode, Demandcode, cInvCode, qty, s_Qty, Weight, s_Weight, status, create_dt, PackingUnit, weishu, print_qty) values " +
                "('CT1', '', 'MO5', 'DM5', 'I2', 20, 12, 2, 1.2, '已入库', '2026-04-01', '箱', 10, 0)," +
                "('IP1', 'CT1', 'MO5', 'DM5', 'I2', 10, 6, 1, 0.6, '已入库', '2026-04-01', '箱', 10, 0)," +
                "('IP2', 'CT1', 'MO5', 'DM5', 'I2', 10, 6, 1, 0.6, '已入库', '2026-04-01', '箱', 10, 0)");
            File.Delete(Log);
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            DbHelperSQL.ExecuteSql("delete from Stock; delete from Inventory");
        }

        private string Label => Ui.Get<Label>(form, "label1").Text;

        /// <summary>
        /// checkEdit1 switches between looking up the code itself and treating it as an inner pack
        /// whose carton is shown. Return triggers the lookup.
        /// </summary>
        private void Scan(string code, bool outer)
        {
            Ui.Get<CheckEdit>(form, "checkEdit1").Checked = outer;
            TextEdit box = Ui.Get<TextEdit>(form, "textEdit1");
            box.Text = code;
            Ui.Key(box, Keys.Return);
        }

        [Fact]
        public void LooksUpALabelAndAnInnerPacksCarton()
        {
            Scan("CT1", false);
            Assert.Contains("此标签条码为： CT1", Label);
            Assert.Contains("此标签产品为： DM5|I2|铝线", Label);
            Assert.Contains("此标签内有 2 个小包装", Label);
            // With the box checked, IP1 resolves to its carton, so the label describes CT1 and its
            // quantity of 20.
            Scan("IP1", true);
            Assert.Contains("此标签条码为： CT1", Label);
            Assert.Contains("此标签数量为： 20.0000", Label);
            Assert.Contains("此标签内有 2 个小包装", Label);

            Ui ui = new Ui();
            using (ui)
            {
                // CT1 with the box checked is refused because it is not an inner pack. NONE with
                // the box unchecked is refused as unknown.
                Scan("CT1", true);
                Scan("NONE", false);
            }
            Assert.Equal(new[] { "此条码不存在或不是小包装条码，请重新扫描", "此条码不存在，请重新扫描" }, ui.Messages);
        }

        [Fact]
        public void ReprintsUpToTheLimit()
        {
            // With print_qty at 2, one more reprint is allowed and raises it to 3. At 3 the next
            // is refused.
            DbHelperSQL.ExecuteSql("update Stock set print_qty=2 where BarCode='CT1'");
            Ui ui = new Ui();
            using (ui)
            {
                // but_set reads the text box directly; no Return key is needed.
                Ui.Get<TextEdit>(form, "textEdit1").Text = "CT1";
                Ui.Click(form, "but_set");
                Assert.Contains("剩余数量为：12.0000", Label);
                Ui.Click(form, "but_set");
                Ui.Get<CheckEdit>(form, "checkEdit1").Checked = true;
                Ui.Get<TextEdit>(form, "textEdit1").Text = "IP1";
                // IP1 resolves to CT1, whose count is already 3, so the limit checked is the
                // carton's.
                Ui.Click(form, "but_set");
                Assert.Contains("此标签内有 2 个小包装", Label);
                Ui.Get<CheckEdit>(form, "checkEdit1").Checked = false;
                Ui.Get<TextEdit>(form, "textEdit1").Text = "NONE";
                // An unknown code is still confirmed first, then reported as missing and as having
                // nothing to print, which gives three messages.
                Ui.Click(form, "but_set");
            }
            Assert.Equal(new[]
            {
                "确定要补打 CT1 此标签吗？", "打印成功",
                "确定要补打 CT1 此标签吗？", "补打次数超过允许补打的次数，不能补打！",
                "确定要补打 IP1 此标签吗？", "补打次数超过允许补打的次数，不能补打！",
                "确定要补打 NONE 此标签吗？", "此条码不存在，请重新扫描", "没有可打印数据！"
            }, ui.Messages);
            // The single successful reprint wrote a BarCode=CT1 entry to the log.
            Assert.Contains("  BarCode=CT1\n", File.ReadAllText(Log));
            Assert.Equal(3, DbHelperSQL.GetSingle("select print_qty from Stock where BarCode='CT1'"));
        }
    }

    /// <summary>
    /// Covers the stock query in its detail and summary modes. Carton BX1 holds pieces PX1 and PX2
    /// in W1 batch B1, roll RL1 is in W2, and NEW1 is still pending. Outbound order OUT1 allocates
    /// 5 of batch B1 and has scanned 3 from PX1.
    /// </summary>
    public class S3002Tests : IDisposable
    {
        private readonly S3002 form = new S3002();

        public S3002Tests()
        {
            DbHelperSQL.ExecuteSql("insert into Warehouse(cWhCode, cWhName) values ('W1', '一号仓'), ('W2', '二号仓');" +
                "insert into Inventory(cInvCode, cInvName) values ('I3', '钢板');" +
                "insert into Customer(cCusCode, cCusName) values ('C3', '客户三');" +
                "insert into Stock(BarCode, mBarCode, MoCode, Demandcode, cCusCode, cInvCode, cWhCode, Batch, qty, s_Qty, Weight, s_Weight, status, create_dt, PackingUnit, location) values " +
                "('BX1', '', 'MO1', 'DM3', 'C3', 'I3', 'W1', 'B1', 30, 30, 3, 3, '已入库', '2026-05-01 08:00', '箱', 'L1')," +
                "('PX1', 'BX1', 'MO1', 'DM3', 'C3', 'I3', 'W1', 'B1', 10, 10, 1, 1, '已入库', '2026-05-01 09:00', '箱', 'L1')," +
                "('PX2', 'BX1', 'MO1', 'DM3', 'C3', 'I3', 'W1', 'B1', 20, 20, 2, 2, '已入库', '2026-05-01 10:00', '箱', 'L1')," +
                "('RL1', '', 'MO2', 'DM3', 'C3', 'I3', 'W2', 'B2', 7, 7, 0.7, 0.7, '已入库', '2026-05-02 08:00', '卷', 'L9')," +
                "('NEW1', '', 'MO3', 'DM3', 'C3', 'I3', 'W2', 'B2', 5, 5, 0.5, 0.5, '待入库', '2026-05-03 08:00', '卷', 'L9');" +
                "insert into MT_Out(dno, status) values ('OUT1', '未提交');" +
                "insert into MT_Out_fp(dno, cWhCode, Demandcode, cInvCode, FpBatch, f_qty) values ('OUT1', 'W1', 'DM3', 'I3', 'B1', 5);" +
                "insert into MT_Out_Detail(dno, barcode, cWhCode, MDemandcode, McInvCode, Batch, s_qty) values ('OUT1', 'PX1', 'W1', 'DM3', 'I3', 'B1', 3)");
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            DbHelperSQL.ExecuteSql("delete from Stock; delete from Warehouse; delete from Inventory; delete from Customer;" +
                "delete from MT_Out; delete from MT_Out_fp; delete from MT_Out_Detail");
        }

        private GridControl Grid => Ui.Get<GridControl>(form, "gridControl1");
        private DataTable Shown => (DataTable)Grid.DataSource;
        /// <summary>
        /// The footer's single row holds the totals for whatever the grid shows.
        /// </summary>
        private DataGridViewRow Footer => Ui.Get<DataGridView>(Grid, "footer").Rows[0];

        [Fact]
        public void DetailQueryWithItsFilters()
        {
            // toolStripButton4 runs the detail query. NEW1 is left out because it is not in stock
            // yet, and BX1 is one row for the carton, not one row per piece.
            Ui.Click(form, "toolStripButton4");
            Assert.Equal(new[] { "RL1", "BX1" }, Shown.AsEnumerable().Select(r => r["外包装条码"]));
            Assert.Equal(30m, Shown.Rows[1]["数量"]);
            // Totals come out as 30 + 7 = 37 for quantity and 3 + 0.7 = 3.7000 for weight, shown
            // to four places. The package-type cell counts the rows.
            Assert.Equal("37", Footer.Cells["数量"].Value);
            Assert.Equal("3.7000", Footer.Cells["重量"].Value);
            Assert.Equal("合计：2", Footer.Cells["包装类型"].Value);

            DataGridView main = Ui.Get<DataGridView>(Grid, "grid");
            // Moving the current cell to BX1 fills the first detail level with that carton's
            // pieces.
            main.CurrentCell = main.Rows[1].Cells[0];
            DataGridView pieces = Ui.Get<List<KeyValuePair<GridLevelNode, DataGridView>>>(Grid, "levels")[0].Value;
            Assert.Equal(new[] { "PX1", "PX2" }, pieces.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["条码"].Value));

            // Setting the warehouse to W2 shows the warehouse name and narrows the result to RL1.
            Ui.Get<SearchLookUpEdit>(form, "lookUpEdit1").EditValue = "W2";
            Assert.Equal("二号仓", Ui.Get<SearchLookUpEdit>(form, "lookUpEdit1").Text);
            Ui.Click(form, "toolStripButton4");
            Assert.Equal(new[] { "RL1" }, Shown.AsEnumerable().Select(r => r["外包装条码"]));

            // Searching on the piece PX2 returns its carton BX1, but with quantity 20, the
            // matching piece's amount rather than the carton's 30.
            Ui.Get<SearchLookUpEdit>(form, "lookUpEdit1").EditValue = null;
            Ui.Get<TextEdit>(form, "barcode").Text = "PX2";
            Ui.Get<SearchLookUpEdit>(form, "searchLookUpEdit1").EditValue = "I3";
            Ui.Click(form, "toolStripButton4");
            Assert.Equal(new[] { "BX1" }, Shown.AsEnumerable().Select(r => r["外包装条码"]));
            Assert.Equal(20m, Shown.Rows[0]["数量"]);

            // A package whose barcodes were made on different days has a row for each day.
            DbHelperSQL.ExecuteSql(AnotherDay);
            Ui.Get<TextEdit>(form, "barcode").Text = "";
            Ui.Click(form, "toolStripButton4");
            Assert.Equal(2, Shown.Select("外包装条码='BX1'").Length);
        }

        /// <summary>
        /// Adds a third piece of 4 to carton BX1 in W1 batch B1, dated a later day than the others.
        /// </summary>
        private const string AnotherDay = "insert into Stock(BarCode, mBarCode, MoCode, Demandcode, cCusCode, cInvCode, cWhCode, Batch, qty, s_Qty, Weight, s_Weight, status, create_dt, PackingUnit, location) " +
            "values ('PX3', 'BX1', 'MO1', 'DM3', 'C3', 'I3', 'W1', 'B1', 4, 4, 0.4, 0.4, '已入库', '2026-05-04 08:00', '箱', 'L1')";

        [Fact]
        public void SummaryQueryAndExport()
        {
            // toolStripButton1 runs the summary query, here filtered to work order MO1.
            Ui.Get<TextEdit>(form, "MoCode").Text = "MO1";
            Ui.Click(form, "toolStripButton1");
            DataRow batch = Shown.Rows.Cast<DataRow>().Single();
            // One row per warehouse and batch. Quantity is 30, allocated 5 comes from MT_Out_fp,
            // scanned 3 comes from MT_Out_Detail, and available is 30 − 5 = 25, with the scanned
            // amount not subtracted.
            Assert.Equal(new object[] { "一号仓", "B1", 30m, 5m, 3m, 25m },
                new[] { batch["仓库"], batch["批号"], batch["数量"], batch["已分配数量"], batch["已扫描数量"], batch["可用数量"] });
            Assert.Equal("5", Footer.Cells["已分配数量"].Value);

            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            Ui ui = new Ui().Dialog(d => Ui.ChooseFile(d, path));
            using (ui)
            {
                Ui.Click(form, "toolStripButton2");
            }
            Assert.Equal(new[] { "保存成功！" }, ui.Messages);
            using (FileStream fs = File.OpenRead(path))
            {
                ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                // Nine columns, from 仓库 to 可用数量, and exactly one data row under the header.
                Assert.Equal("仓库", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("可用数量", sheet.GetRow(0).GetCell(8).StringCellValue);
                Assert.Equal(25, sheet.GetRow(1).GetCell(8).NumericCellValue);
                Assert.Null(sheet.GetRow(2));
            }

            DbHelperSQL.ExecuteSql(AnotherDay);
            Ui.Click(form, "toolStripButton1");
            // Unlike the detail view, the summary keeps a single row per batch across days, now 30
            // + 4 = 34.
            Assert.Equal(34m, Shown.Rows.Cast<DataRow>().Single()["数量"]);
        }

        [Fact]
        public void ItemsOfAWorkOrderNotYetInStock()
        {
            // The constructor takes a work order and a batch. Pending package NEW1 is listed with
            // quantity 5 and a count of 1 in 箱内包装数, though it has no pieces.
            using (var items = new _3001A("MO3", "B2"))
            {
                items.Show();
                DataTable shown = (DataTable)Ui.Get<GridControl>(items, "gridControl1").DataSource;
                DataRow row = shown.Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { "NEW1", 5m, 1 }, new[] { row["外包装条码"], row["数量"], row["箱内包装数"] });
                items.Close();
            }
            // A package made over two days has a row for each, and each shows its pieces.
            DbHelperSQL.ExecuteSql("insert into Stock(BarCode, mBarCode, MoCode, Batch, qty, status, create_dt, PackingUnit) values " +
                "('NP1', 'NB1', 'MO3', 'B2', 1, '待入库', '2026-05-03', '箱'), ('NP2', 'NB1', 'MO3', 'B2', 2, '待入库', '2026-05-04', '箱')");
            using (var items = new _3001A("MO3", "B2"))
            {
                items.Show();
                GridControl grid = Ui.Get<GridControl>(items, "gridControl1");
                Assert.Equal(2, ((DataTable)grid.DataSource).Select("外包装条码='NB1'").Length);
                DataGridView main = Ui.Get<DataGridView>(grid, "grid");
                main.CurrentCell = main.Rows.Cast<DataGridViewRow>().First(r => r.Cells["外包装条码"].Value.ToString() == "NB1").Cells[0];
                DataGridView pieces = Ui.Get<List<KeyValuePair<GridLevelNode, DataGridView>>>(grid, "levels")[0].Value;
                // Both pieces are listed whatever their day, sorted because their order is not
                // fixed.
                Assert.Equal(new[] { "NP1", "NP2" }, pieces.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["条码"].Value).OrderBy(c => c));
                items.Close();
            }
        }
    }

    /// <summary>
    /// Covers the downloader main form and its timer settings form. Files maps each command-line
    /// flag to the CSV files it should produce in the working directory, and both the constructor
    /// and Dispose delete them all.
    /// </summary>
    public class StockDownloaderTests : IDisposable
    {
        private static readonly Dictionary<string, string[]> Files = new Dictionary<string, string[]>
        {
            ["-c"] = new[] { "CYstockdata.csv" },
            ["-k"] = new[] { "KeChstockdata.csv" },
            ["-z"] = new[] { "SZstockdata1.CSV", "SZstockdata2.csv" },
            ["-s"] = new[] { "SHstockdata1.CSV", "SHstockdata2.csv" }
        };

        public StockDownloaderTests()
        {
            Clean();
        }

        public void Dispose()
        {
            Clean();
        }

        private static void Clean()
        {
            foreach (string f in Files.Values.SelectMany(f => f)) File.Delete(f);
        }

        /// <summary>
        /// Waits up to 100 × 50 ms = 5 s for every expected file, pumping messages so form and
        /// timer events can run. Returns true only if all expected files exist and no other file
        /// from Files does. It then deletes them all, so the next check starts clean; a false
        /// result always costs the full 5 s.
        /// </summary>
        private static bool Written(params string[] flags)
        {
            string[] expected = flags.SelectMany(f => Files[f]).ToArray();
            for (int i = 0; i < 100 && !expected.All(File.Exists); i++)
            {
                Thread.Sleep(50);
                Application.DoEvents();
            }
            bool all = expected.All(File.Exists) && Files.Values.SelectMany(f => f).Count(File.Exists) == expected.Length;
            Clean();
            return all;
        }

        [Fact]
        public void EachButtonAndMenuItemStartsTheDownloader()
        {
            using (var form = new Form1())
            {
                form.Show();
                // Each button and its menu twin must start the downloader with the same flags, and
                // the two "all" entries expect all six files.
                var actions = new Dictionary<string, string[]>
                {
                    ["_Btcystockdata"] = new[] { "-c" },
                    ["_Btkechstockdata"] = new[] { "-k" },
                    ["_Btszstockdata"] = new[] { "-z" },
                    ["_Btshstockdata"] = new[] { "-s" },
                    ["_Btallstockdata"] = new[] { "-c", "-k", "-z", "-s" },
                    ["_下载创业板股票数据ToolStripMenuItem"] = new[] { "-c" },
                    ["_下载可创板股票数据ToolStripMenuItem"] = new[] { "-k" },
                    ["_下载深市股票数据ToolStripMenuItem"] = new[] { "-z" },
                    ["_下载沪市股票数据ToolStripMenuItem"] = new[] { "-s" },
                    ["_下载全部股票数据ToolStripMenuItem"] = new[] { "-c", "-k", "-z", "-s" }
                };
                foreach (var action in actions)
                {
                    Ui.Click(form, action.Key);
                    Assert.True(Written(action.Value), action.Key);
                }

                // The settings item opens one Form3. A second click while it is open does not add
                // another, and after closing, the next click opens a new instance.
                Ui.Click(form, "_设置ToolStripMenuItem1");
                Form3 settings = Application.OpenForms.OfType<Form3>().Single();
                Ui.Click(form, "_设置ToolStripMenuItem1");
                Assert.Single(Application.OpenForms.OfType<Form3>());
                settings.Close();
                Ui.Click(form, "_设置ToolStripMenuItem1");
                Assert.NotSame(settings, Application.OpenForms.OfType<Form3>().Single());
                Application.OpenForms.OfType<Form3>().Single().Close();
                form.Close();
            }
        }

        [Fact]
        public void TimedDownloadStartsAtTheChosenMinuteOnce()
        {
            // The timer fact picks the 科创 and Shanghai boxes, sets a time five minutes ahead and
            // starts. The button then offers cancel, nothing is written, and the static
            // setautodownload flag is set.
            using (var form = new Form3())
            {
                form.Show();
                Ui.Get<CheckBox>(form, "_CKBKechuangstock").Checked = true;
                Ui.Get<CheckBox>(form, "_CKBshanghaistock").Checked = true;
                Ui.Get<DateTimePicker>(form, "_DateTimePicker1").Value = DateTime.Now.AddMinutes(5);
                Ui.Click(form, "_BTstartTimerdownload");
                Assert.Equal("取消定时下载", Ui.Get<Button>(form, "_BTstartTimerdownload").Text);
                Assert.False(Written("-k", "-s"));
                Assert.True(Form3.setautodownload);

                // Past second 56 the minute could end during the 5 s wait, so the fact first
                // sleeps into the next minute.
                if (DateTime.Now.Second > 56) Thread.Sleep(4000);
                Ui.Get<DateTimePicker>(form, "_DateTimePicker1").Value = DateTime.Now;
                Assert.True(Written("-k", "-s"));
                // After one run the flag is cleared and a further wait writes nothing, which shows
                // the download fires once.
                Assert.False(Form3.setautodownload);
                Assert.False(Written("-k"));
                form.Close();
            }
        }
    }
}
