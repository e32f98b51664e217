/*
 * Maintains the BaseSet table of per-product packing settings through a read-only grid. Rows are
 * loaded by left-joining BaseSet with Inventory on cInvCode, and can be filtered by one keyword
 * matched against code, name and demand code. Add, copy and edit go through the S1004A dialog.
 * Edit and Excel import replace a row by deleting and reinserting it under the same cInvCode and
 * Demandcode pair, which is also the key that every delete here uses. Excel export writes the
 * grid's Chinese header texts, and import reads columns by those same texts. Button availability
 * follows the current user's write and delete rights for S1004, applied at load right after the
 * first bind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Model;
using BLL;
using DBUtility;
using System.Data.SqlClient;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace UIStock
{
    public class S1004 : BaseForm.FormBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the designer container, which owns the binding navigator created with it,
        /// before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, grid and file dialogs and wires their events. The delete button
        /// calls toolStripButton2_Click, toolStripButton1 opens the import dialog and but_Input
        /// opens the export dialog; the FileOk handlers of those dialogs do the actual work. Each
        /// grid column has a DataPropertyName that matches a query column, and a Name that the
        /// edit, copy and delete handlers use to read cells.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(S1004));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator(this.components);
            this.but_Add = new System.Windows.Forms.ToolStripButton();
            this.but_Edit = new System.Windows.Forms.ToolStripButton();
            this.but_copy = new System.Windows.Forms.ToolStripButton();
            this.but_Delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.but_Input = new System.Windows.Forms.ToolStripButton();
            this.but_exit = new System.Windows.Forms.ToolStripButton();
            this.dgv1 = new System.Windows.Forms.DataGridView();
            this.cInvCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cInvName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.guige = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Demandcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WeiShu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StandardQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BoxQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SparesQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SparesUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SparesCondition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PackingUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LayerQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LayerUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BundleQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BundleUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PiecesQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PiecesUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.searchControl1 = new DevExpress.XtraEditors.SearchControl();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            this.bindingNavigator1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingNavigator1
            // 
            this.bindingNavigator1.AddNewItem = null;
            this.bindingNavigator1.CountItem = null;
            this.bindingNavigator1.DeleteItem = null;
            this.bindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.but_Add,
            this.but_Edit,
            this.but_copy,
            this.but_Delete,
            this.toolStripButton1,
            this.toolStripButton3,
            this.but_Input,
            this.but_exit});
            this.bindingNavigator1.Location = new System.Drawing.Point(0, 0);
            this.bindingNavigator1.MoveFirstItem = null;
            this.bindingNavigator1.MoveLastItem = null;
            this.bindingNavigator1.MoveNextItem = null;
            this.bindingNavigator1.MovePreviousItem = null;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = null;
            this.bindingNavigator1.Size = new System.Drawing.Size(777, 25);
            this.bindingNavigator1.TabIndex = 4;
            this.bindingNavigator1.Text = "bindingNavigator1";
            // 
            // but_Add
            // 
            this.but_Add.Image = ((System.Drawing.Image)(resources.GetObject("but_Add.Image")));
            this.but_Add.Name = "but_Add";
            this.but_Add.RightToLeftAutoMirrorImage = true;
            this.but_Add.Size = new System.Drawing.Size(52, 22);
            this.but_Add.Text = "增加";
            this.but_Add.Click += new System.EventHandler(this.but_Add_Click);
            // 
            // but_Edit
            // 
            this.but_Edit.Image = ((System.Drawing.Image)(resources.GetObject("but_Edit.Image")));
            this.but_Edit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.but_Edit.Name = "but_Edit";
            this.but_Edit.Size = new System.Drawing.Size(52, 22);
            this.but_Edit.Text = "修改";
            this.but_Edit.Click += new System.EventHandler(this.but_Edit_Click);
            // 
            // but_copy
            // 
            this.but_copy.Image = global::UIStock.Properties.Resources.copy2;
            this.but_copy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.but_copy.Name = "but_copy";
            this.but_copy.Size = new System.Drawing.Size(52, 22);
            this.but_copy.Text = "复制";
            this.but_copy.Click += new System.EventHandler(this.but_copy_Click);
            // 
            // but_Delete
            // 
            this.but_Delete.Image = global::UIStock.Properties.Resources.delete3;
            this.but_Delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.but_Delete.Name = "but_Delete";
            this.but_Delete.Size = new System.Drawing.Size(52, 22);
            this.but_Delete.Text = "删除";
            this.but_Delete.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::UIStock.Properties.Resources.Excel2;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(76, 22);
            this.toolStripButton1.Text = "导入数据";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = global::UIStock.Properties.Resources.refresh1;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(52, 22);
            this.toolStripButton3.Text = "刷新";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // but_Input
            // 
            this.but_Input.Image = global::UIStock.Properties.Resources.Excel2;
            this.but_Input.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.but_Input.Name = "but_Input";
            this.but_Input.Size = new System.Drawing.Size(76, 22);
            this.but_Input.Text = "导出数据";
            this.but_Input.Click += new System.EventHandler(this.but_Input_Click);
            // 
            // but_exit
            // 
            this.but_exit.Image = ((System.Drawing.Image)(resources.GetObject("but_exit.Image")));
            this.but_exit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.but_exit.Name = "but_exit";
            this.but_exit.Size = new System.Drawing.Size(52, 22);
            this.but_exit.Text = "退出";
            this.but_exit.Click += new System.EventHandler(this.but_exit_Click);
            // 
            // dgv1
            // 
            this.dgv1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv1.BackgroundColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cInvCode,
            this.cInvName,
            this.guige,
            this.Demandcode,
            this.WeiShu,
            this.StandardQty,
            this.BoxQty,
            this.SparesQty,
            this.SparesUnit,
            this.SparesCondition,
            this.PackingUnit,
            this.LayerQty,
            this.LayerUnit,
            this.BundleQty,
            this.BundleUnit,
            this.PiecesQty,
            this.PiecesUnit});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgv1.GridColor = System.Drawing.SystemColors.ActiveBorder;
            this.dgv1.Location = new System.Drawing.Point(0, 28);
            this.dgv1.Name = "dgv1";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgv1.RowHeadersWidth = 25;
            this.dgv1.RowTemplate.Height = 24;
            this.dgv1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv1.Size = new System.Drawing.Size(777, 442);
            this.dgv1.TabIndex = 21;
            // 
            // cInvCode
            // 
            this.cInvCode.DataPropertyName = "cInvCode";
            this.cInvCode.HeaderText = "产品编码";
            this.cInvCode.Name = "cInvCode";
            this.cInvCode.Width = 80;
            // 
            // cInvName
            // 
            this.cInvName.DataPropertyName = "cInvName";
            this.cInvName.HeaderText = "产品名称";
            this.cInvName.Name = "cInvName";
            this.cInvName.Width = 130;
            // 
            // guige
            // 
            this.guige.DataPropertyName = "GuiGe";
            this.guige.HeaderText = "规格";
            this.guige.Name = "guige";
            // 
            // Demandcode
            // 
            this.Demandcode.DataPropertyName = "Demandcode";
            this.Demandcode.HeaderText = "需求分类号";
            this.Demandcode.Name = "Demandcode";
            this.Demandcode.Width = 80;
            // 
            // WeiShu
            // 
            this.WeiShu.DataPropertyName = "WeiShu";
            this.WeiShu.HeaderText = "围数";
            this.WeiShu.Name = "WeiShu";
            this.WeiShu.Width = 55;
            // 
            // StandardQty
            // 
            this.StandardQty.DataPropertyName = "StandardQty";
            this.StandardQty.HeaderText = "标准数量/重量";
            this.StandardQty.Name = "StandardQty";
            this.StandardQty.Width = 70;
            // 
            // BoxQty
            // 
            this.BoxQty.DataPropertyName = "BoxQty";
            this.BoxQty.HeaderText = "箱数";
            this.BoxQty.Name = "BoxQty";
            this.BoxQty.Width = 55;
            // 
            // SparesQty
            // 
            this.SparesQty.DataPropertyName = "SparesQty";
            this.SparesQty.HeaderText = "备品数";
            this.SparesQty.Name = "SparesQty";
            this.SparesQty.Width = 55;
            // 
            // SparesUnit
            // 
            this.SparesUnit.DataPropertyName = "SparesUnit";
            this.SparesUnit.HeaderText = "备品单位";
            this.SparesUnit.Name = "SparesUnit";
            this.SparesUnit.Width = 55;
            // 
            // SparesCondition
            // 
            this.SparesCondition.DataPropertyName = "SparesCondition";
            this.SparesCondition.HeaderText = "备品条件";
            this.SparesCondition.Name = "SparesCondition";
            this.SparesCondition.Width = 55;
            // 
            // PackingUnit
            // 
            this.PackingUnit.DataPropertyName = "PackingUnit";
            this.PackingUnit.HeaderText = "包装单位";
            this.PackingUnit.Name = "PackingUnit";
            this.PackingUnit.Width = 55;
            // 
            // LayerQty
            // 
            this.LayerQty.DataPropertyName = "LayerQty";
            this.LayerQty.HeaderText = "层级数量";
            this.LayerQty.Name = "LayerQty";
            this.LayerQty.Width = 70;
            // 
            // LayerUnit
            // 
            this.LayerUnit.DataPropertyName = "LayerUnit";
            this.LayerUnit.HeaderText = "层级单位";
            this.LayerUnit.Name = "LayerUnit";
            this.LayerUnit.Width = 75;
            // 
            // BundleQty
            // 
            this.BundleQty.DataPropertyName = "BundleQty";
            this.BundleQty.HeaderText = "扎级数量";
            this.BundleQty.Name = "BundleQty";
            this.BundleQty.Width = 70;
            // 
            // BundleUnit
            // 
            this.BundleUnit.DataPropertyName = "BundleUnit";
            this.BundleUnit.HeaderText = "扎级单位";
            this.BundleUnit.Name = "BundleUnit";
            this.BundleUnit.Width = 75;
            // 
            // PiecesQty
            // 
            this.PiecesQty.DataPropertyName = "PiecesQty";
            this.PiecesQty.HeaderText = "最小包装数量";
            this.PiecesQty.Name = "PiecesQty";
            this.PiecesQty.Width = 70;
            // 
            // PiecesUnit
            // 
            this.PiecesUnit.DataPropertyName = "PiecesUnit";
            this.PiecesUnit.HeaderText = "最小单位";
            this.PiecesUnit.Name = "PiecesUnit";
            this.PiecesUnit.Width = 75;
            // 
            // searchControl1
            // 
            this.searchControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchControl1.EditValue = "";
            this.searchControl1.Location = new System.Drawing.Point(591, 4);
            this.searchControl1.Name = "searchControl1";
            this.searchControl1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.searchControl1.Properties.NullValuePrompt = "输入存货编号或存货名称";
            this.searchControl1.Properties.Click += new System.EventHandler(this.searchControl1_Properties_Click);
            this.searchControl1.Properties.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchControl1_Properties_KeyDown);
            this.searchControl1.Size = new System.Drawing.Size(175, 20);
            this.searchControl1.TabIndex = 22;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "EXCEL|*.xls;*.xlsx";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "EXCEL|*.xls;*.xlsx";
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // S1004
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(777, 471);
            this.Controls.Add(this.searchControl1);
            this.Controls.Add(this.dgv1);
            this.Controls.Add(this.bindingNavigator1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "S1004";
            this.Text = "[S1004]基础信息设置";
            this.Load += new System.EventHandler(this.S1004_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            this.bindingNavigator1.ResumeLayout(false);
            this.bindingNavigator1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region  定义变量
        string connStr = ClassTools.ConnStr;
        private System.Windows.Forms.BindingNavigator bindingNavigator1;
        private System.Windows.Forms.ToolStripButton but_Edit;
        private System.Windows.Forms.ToolStripButton but_exit;
        private System.Windows.Forms.ToolStripButton but_Add;
        private System.Windows.Forms.DataGridView dgv1;
        /// <summary>
        /// Rights lookup used by ApplyRights, whose result replaces sys_role_progModel on each
        /// call.
        /// </summary>
        private BLL.sys_role_progBLL sys_role_prog = new BLL.sys_role_progBLL();
        private Model.sys_role_progModel sys_role_progModel = new Model.sys_role_progModel();



        private System.Windows.Forms.ToolStripButton but_Input;
        private DevExpress.XtraEditors.SearchControl searchControl1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripButton but_Delete;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton but_copy;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.DataGridViewTextBoxColumn cInvCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn cInvName;
        private System.Windows.Forms.DataGridViewTextBoxColumn guige;
        private System.Windows.Forms.DataGridViewTextBoxColumn Demandcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn WeiShu;
        private System.Windows.Forms.DataGridViewTextBoxColumn StandardQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn BoxQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn SparesQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn SparesUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn SparesCondition;
        private System.Windows.Forms.DataGridViewTextBoxColumn PackingUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn LayerQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn LayerUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn BundleQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn BundleUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn PiecesQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn PiecesUnit;
        #endregion


        public S1004()
        {
            InitializeComponent();
            // Column generation is turned off before Load assigns a DataSource, so only the
            // seventeen designer columns appear. They bind through DataPropertyName, and the extra
            // columns returned by select * stay in the DataTable unseen.
            dgv1.AutoGenerateColumns = false;
            dgv1.AllowUserToAddRows = false;
            // With the grid read-only and without a new-row line, changes reach the table only
            // through the toolbar handlers.
            dgv1.ReadOnly = true;

        }
        #region   初始化数据





        private void but_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 绑定数据库中相关的数据在DataGird 表格控件
        /// </summary>
        public void bind()
        {


            // Unfiltered load of every BaseSet row. Because of the left join, a cInvCode with no
            // Inventory match still shows, with an empty product name.
            DataSet ds=DbHelperSQL.Query(@"select * from BaseSet as a left join Inventory as b on a.cInvCode=b.cInvCode order by a.cInvCode,a.cCusCode");
            dgv1.DataSource = ds.Tables[0];

        }

        #endregion
        private void searchControl1_Properties_Click(object sender, EventArgs e)
        {

        }



        private void searchControl1_Properties_KeyDown(object sender, KeyEventArgs e)
        {

            // Only Enter runs the search. An empty box builds the pattern '%%', which matches any
            // row whose cInvCode is not null, so clearing the box and pressing Enter shows
            // everything again.
            if (e.KeyCode == Keys.Return)
            {
                DataSet ds;
                
                // The keyword travels as a parameter and is concatenated with the wildcards inside
                // SQL, so quote characters typed by the user stay literal text.
                ds = DbHelperSQL.Query(@"select * from BaseSet as a left join Inventory as b on a.cInvCode=b.cInvCode where a.cInvCode like '%'+@key+'%' or b.cInvName like '%'+@key+'%' or a.Demandcode like '%'+@key+'%' order by a.cInvCode,a.cCusCode", new SqlParameter("@key", searchControl1.Text));
         


                dgv1.DataSource = ds.Tables[0];
            }
        }





        private void S1004_Load(object sender, EventArgs e)
        {

            bind();
            // Rights are applied after the first bind. Neither step depends on the other, so the
            // user sees data even if their rights then disable every editing button.
            ApplyRights();



          

        }

        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            // XlsToDataTable reads the chosen file, and its columns are addressed below by the
            // same Chinese texts that the export writes as headers. A sheet lacking one of those
            // columns makes the DataRow indexer throw before any command runs.
            Common.Excel.XlsOparete xls = new Common.Excel.XlsOparete();
            DataTable t = xls.XlsToDataTable(openFileDialog1.FileName);
            if (t.Rows.Count > 0)
            {
                List<CommandInfo> cmdlist = new List<CommandInfo>();
                for (int i = 0; i < t.Rows.Count; i++)
                {
                    // Rows with a blank product code, such as trailing empty lines, are skipped
                    // and add no commands.
                    if (t.Rows[i]["产品编码"].ToString().Trim() == "")
                        continue;
                    // Exists sees the table as it stood before the import, because nothing in
                    // cmdlist runs until the loop ends. When a row with the same code and demand
                    // code is found, a delete is queued ahead of the insert, so the imported row
                    // replaces it.
                    if (DbHelperSQL.Exists("select count(*) from BaseSet where cInvCode=@cInvCode and Demandcode=@Demandcode",
                        new SqlParameter("@cInvCode", t.Rows[i]["产品编码"].ToString()),
                        new SqlParameter("@Demandcode", t.Rows[i]["需求分类号"].ToString())))
                    {
                        StringBuilder strSql1 = new StringBuilder();
                        strSql1.Append("delete from BaseSet  where cInvCode=@cInvCode and Demandcode=@Demandcode");
                        SqlParameter[] parameters = {
					        new SqlParameter("@cInvCode", SqlDbType.VarChar,20) ,new SqlParameter("@Demandcode", SqlDbType.VarChar,20)};
                        parameters[0].Value = t.Rows[i]["产品编码"].ToString();
                        parameters[1].Value = t.Rows[i]["需求分类号"].ToString();
                        cmdlist.Add(new CommandInfo(strSql1.ToString(), parameters));
                    }
                    // Every cell goes in as its ToString text. An empty cell, DBNull, therefore
                    // arrives as an empty string, not NULL.
                    SqlParameter[] parameters1 = {
					new SqlParameter("@cInvCode", t.Rows[i]["产品编码"].ToString()),
					new SqlParameter("@Demandcode", t.Rows[i]["需求分类号"].ToString()),
					new SqlParameter("@WeiShu", t.Rows[i]["围数"].ToString()),
					new SqlParameter("@StandardQty", t.Rows[i]["标准数量/重量"].ToString()),
					new SqlParameter("@BoxQty", t.Rows[i]["箱数"].ToString()),
					new SqlParameter("@SparesQty", t.Rows[i]["备品数"].ToString()),
					new SqlParameter("@PackingUnit", t.Rows[i]["包装单位"].ToString()),
					new SqlParameter("@LayerQty", t.Rows[i]["层级数量"].ToString()),
					new SqlParameter("@LayerUnit", t.Rows[i]["层级单位"].ToString()),
					new SqlParameter("@BundleQty", t.Rows[i]["扎级数量"].ToString()),
					new SqlParameter("@BundleUnit", t.Rows[i]["扎级单位"].ToString()),
					new SqlParameter("@PiecesQty", t.Rows[i]["最小包装数量"].ToString()),
					new SqlParameter("@PiecesUnit", t.Rows[i]["最小单位"].ToString()),
                    new SqlParameter("@SparesUnit", t.Rows[i]["备品单位"].ToString()),
					new SqlParameter("@SparesCondition", t.Rows[i]["备品条件"].ToString()),
                    new SqlParameter("@GuiGe", t.Rows[i]["规格"].ToString())

           };
                    StringBuilder strSql2 = new StringBuilder();
                    strSql2.Append(@"insert into BaseSet([cInvCode],[Demandcode],[WeiShu],[StandardQty],[BoxQty],[SparesQty],[PackingUnit],[LayerQty],[LayerUnit],[BundleQty],[BundleUnit],[PiecesQty],[PiecesUnit],[SparesUnit],[SparesCondition],[GuiGe]) 
                    values(@cInvCode,@Demandcode,@WeiShu,@StandardQty,@BoxQty,@SparesQty,@PackingUnit,@LayerQty,@LayerUnit,@BundleQty,@BundleUnit,@PiecesQty,@PiecesUnit,@SparesUnit,@SparesCondition,@GuiGe)");


                    cmdlist.Add(new CommandInfo(strSql2.ToString(), parameters1));
                }
                // If every row was skipped, the list is empty and the handler ends without
                // touching the database or showing a message.
                if (cmdlist.Count > 0)
                {
                    try
                    {
                        // All queued deletes and inserts are handed over in one ExecuteSqlTran
                        // call. If it throws, the grid is not reloaded and the full exception text
                        // is shown.
                        DbHelperSQL.ExecuteSqlTran(cmdlist);
                        bind();
                        MessageBox.Show("成功导入！");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("导入失败！" + ex.ToString());
                    }
                }
            }
            else
            {
                // Reached when the file yields zero rows, as opposed to rows that are all blank.
                MessageBox.Show("所选的EXCEL不存在数据");
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            openFileDialog1.ShowDialog();
        }

        /// <summary>
        /// After confirmation, queues one delete per selected row, keyed by that row's trimmed
        /// cInvCode and Demandcode cells. With no selection the list stays empty, so nothing runs
        /// and no message follows.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定删除选中数据吗?", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                List<CommandInfo> cmdlist = new List<CommandInfo>();
                for (int i = 0; i < dgv1.SelectedRows.Count; i++)
                {
                    StringBuilder strSql1 = new StringBuilder();
                    strSql1.Append(" delete from BaseSet where cInvCode=@cInvCode and Demandcode=@Demandcode");
                    SqlParameter[] parameters = {
					        new SqlParameter("@cInvCode", SqlDbType.VarChar,20) ,new SqlParameter("@Demandcode", SqlDbType.VarChar,20)};
                    // Cells are found by column Name, so renaming a designer column breaks this
                    // lookup.
                    parameters[0].Value = dgv1.SelectedRows[i].Cells["cInvCode"].Value.ToString().Trim();
                    parameters[1].Value = dgv1.SelectedRows[i].Cells["Demandcode"].Value.ToString().Trim();
                    cmdlist.Add(new CommandInfo(strSql1.ToString(), parameters));
                }
                if (cmdlist.Count > 0)
                {
                    try
                    {
                        // Every selected row's delete is passed together to ExecuteSqlTran. On an
                        // exception the grid keeps its old rows, and only a generic failure
                        // message is shown.
                        DbHelperSQL.ExecuteSqlTran(cmdlist);
                        bind();
                        MessageBox.Show("删除成功！");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("删除失败！");
                    }
                }
            }
        }

        /// <summary>
        /// Refresh re-runs the current keyword search instead of bind, so an active filter survives
        /// a refresh. With an empty box the result matches the Enter search on an empty keyword.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            DataSet ds;

            ds = DbHelperSQL.Query(@"select * from BaseSet as a left join Inventory as b on a.cInvCode=b.cInvCode where a.cInvCode like '%'+@key+'%' or b.cInvName like '%'+@key+'%' or a.Demandcode like '%'+@key+'%'  order by a.cInvCode,a.cCusCode", new SqlParameter("@key", searchControl1.Text));


            dgv1.DataSource = ds.Tables[0];
        }

        /// <summary>
        /// Every button is enabled first, so the outcome depends only on the rights returned now
        /// and not on an earlier call. Exit is never disabled afterwards.
        /// </summary>
        public void ApplyRights()
        {
            this.but_Edit.Enabled = true;
            this.but_exit.Enabled = true;
            this.but_Add.Enabled = true;
            this.but_Delete.Enabled = true;
            this.but_Input.Enabled = true;
            this.but_copy.Enabled = true;
            this.toolStripButton1.Enabled = true;

            // Rights are looked up for the logged-in user id under the program code S1004. A value
            // of zero in write_ or delete_ disables the matching buttons.
            sys_role_progModel = sys_role_prog.CheckUserPrivilage(SysComm.sys_uid, "S1004");
            // Without write rights, add, edit, copy, the import button (toolStripButton1) and the
            // export button (but_Input) are disabled.
            if (sys_role_progModel.write_ == 0)
            {
                this.but_Edit.Enabled = false;
                this.but_Add.Enabled = false;
                this.but_Input.Enabled = false;
                this.but_copy.Enabled = false; 
                this.toolStripButton1.Enabled = false;
            }
            // Delete rights are checked separately from write rights, so a user may be able to
            // delete rows without being able to add or edit them.
            if (sys_role_progModel.delete_ == 0)
            {

                this.but_Delete.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the dialog in add mode and inserts one BaseSet row from its controls. The product
        /// name field, textEdit2, is not stored because the name comes from Inventory through the
        /// join.
        /// </summary>
        private void but_Add_Click(object sender, EventArgs e)
        {
            S1004A dialog= new S1004A("新增");
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Dialog controls map to columns as follows: textEdit1 is the code, textEdit4 the
                // demand code, textEdit15 the packing unit, comboBoxEdit1 the spares unit and
                // comboBoxEdit2 the spares condition. Each value is trimmed first.
                SqlParameter[] parameters = {
					new SqlParameter("@cInvCode", dialog.textEdit1.Text.Trim()),
					new SqlParameter("@Demandcode", dialog.textEdit4.Text.Trim()),
					new SqlParameter("@WeiShu", dialog.textEdit5.Text.Trim()),
					new SqlParameter("@StandardQty", dialog.textEdit6.Text.Trim()),
					new SqlParameter("@BoxQty", dialog.textEdit7.Text.Trim()),
					new SqlParameter("@SparesQty", dialog.textEdit8.Text.Trim()),
					new SqlParameter("@PackingUnit", dialog.textEdit15.Text.Trim()),
					new SqlParameter("@LayerQty", dialog.textEdit9.Text.Trim()),
					new SqlParameter("@LayerUnit", dialog.textEdit10.Text.Trim()),
					new SqlParameter("@BundleQty", dialog.textEdit11.Text.Trim()),
					new SqlParameter("@BundleUnit", dialog.textEdit12.Text.Trim()),
					new SqlParameter("@PiecesQty", dialog.textEdit13.Text.Trim()),
					new SqlParameter("@PiecesUnit", dialog.textEdit14.Text.Trim()),
                    new SqlParameter("@SparesUnit", dialog.comboBoxEdit1.Text.Trim()),
					new SqlParameter("@SparesCondition",  dialog.comboBoxEdit2.Text.Trim()),
                    new SqlParameter("@guige", dialog.guige.Text.Trim())
           };

                string strSql = "insert into BaseSet([cInvCode],[Demandcode],[WeiShu],[StandardQty],[BoxQty],[SparesQty],[PackingUnit],[LayerQty],[LayerUnit],[BundleQty],[BundleUnit],[PiecesQty],[PiecesUnit],[SparesUnit],[SparesCondition],[guige]) \r\n                    values(@cInvCode,@Demandcode,@WeiShu,@StandardQty,@BoxQty,@SparesQty,@PackingUnit,@LayerQty,@LayerUnit,@BundleQty,@BundleUnit,@PiecesQty,@PiecesUnit,@SparesUnit,@SparesCondition,@guige)";

                // ExecuteSql returns the affected row count; only a count above zero is reported
                // as success and reloads the grid. A refused insert, such as a key that exists,
                // is reported as a failure.
                int i = 0;
                try
                {
                    // Only SqlException is caught, leaving i at 0 so the failure message shows.
                    // Any other exception type propagates out of the handler.
                    i = DbHelperSQL.ExecuteSql(strSql, parameters);
                }
                catch (SqlException)
                {
                }
                if (i > 0)
                {
                    MessageBox.Show("添加成功");
                    bind();
                }
                else
                {
                    MessageBox.Show("添加失败");
                }
            }


        }

        private void but_Edit_Click(object sender, EventArgs e)
        {
            // Edit needs at least one selected row. Only SelectedRows[0] is loaded, even when
            // several rows are selected.
            if (dgv1.SelectedRows.Count < 1)
            {
                MessageBox.Show("请选择一条数据进行修改");
            }
            else
            {
                S1004A dialog = new S1004A("修改");



                dialog.textEdit1.Text = dgv1.SelectedRows[0].Cells["cInvCode"].Value.ToString().Trim();

                dialog.textEdit2.Text = dgv1.SelectedRows[0].Cells["cInvName"].Value.ToString().Trim();

                dialog.comboBoxEdit1.Text = dgv1.SelectedRows[0].Cells["SparesUnit"].Value.ToString().Trim();

                dialog.comboBoxEdit2.Text = dgv1.SelectedRows[0].Cells["SparesCondition"].Value.ToString().Trim();
                dialog.textEdit4.Text = dgv1.SelectedRows[0].Cells["Demandcode"].Value.ToString().Trim();

                dialog.textEdit5.Text = dgv1.SelectedRows[0].Cells["WeiShu"].Value.ToString().Trim();

                dialog.textEdit6.Text = dgv1.SelectedRows[0].Cells["StandardQty"].Value.ToString().Trim();

                dialog.textEdit7.Text = dgv1.SelectedRows[0].Cells["BoxQty"].Value.ToString().Trim();

                dialog.textEdit8.Text = dgv1.SelectedRows[0].Cells["SparesQty"].Value.ToString().Trim();

                dialog.textEdit9.Text = dgv1.SelectedRows[0].Cells["LayerQty"].Value.ToString().Trim();

                dialog.textEdit10.Text = dgv1.SelectedRows[0].Cells["LayerUnit"].Value.ToString().Trim();

                dialog.textEdit11.Text = dgv1.SelectedRows[0].Cells["BundleQty"].Value.ToString().Trim();

                dialog.textEdit12.Text = dgv1.SelectedRows[0].Cells["BundleUnit"].Value.ToString().Trim();

                dialog.textEdit13.Text = dgv1.SelectedRows[0].Cells["PiecesQty"].Value.ToString().Trim();

                dialog.textEdit14.Text = dgv1.SelectedRows[0].Cells["PiecesUnit"].Value.ToString().Trim();
                dialog.textEdit15.Text = dgv1.SelectedRows[0].Cells["PackingUnit"].Value.ToString().Trim();
                dialog.guige.Text = dgv1.SelectedRows[0].Cells["guige"].Value.ToString().Trim();

                // The key fields are locked, so the delete below targets exactly the row the
                // insert recreates. For example, editing (A001, D1) deletes (A001, D1) and inserts
                // (A001, D1) with the new values.
                dialog.textEdit1.ReadOnly = true;
                dialog.textEdit4.ReadOnly = true;

                List<CommandInfo> cmdlist = new List<CommandInfo>();
                // If the dialog is cancelled, cmdlist stays empty and the block at the end does
                // nothing.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    // The delete is queued before the insert so the recreated row does not meet
                    // its old copy. Both commands go to one ExecuteSqlTran call.
                    StringBuilder strSql1 = new StringBuilder();
                    strSql1.Append(" delete from BaseSet where cInvCode=@cInvCode and Demandcode=@Demandcode");
                    SqlParameter[] parameters = {
					        new SqlParameter("@cInvCode", SqlDbType.VarChar,20) ,new SqlParameter("@Demandcode", SqlDbType.VarChar,20)};
                    parameters[0].Value = dialog.textEdit1.Text.Trim();
                    parameters[1].Value = dialog.textEdit4.Text.Trim();
                    cmdlist.Add(new CommandInfo(strSql1.ToString(), parameters));

                    SqlParameter[] parameters1 = {
					new SqlParameter("@cInvCode", dialog.textEdit1.Text.Trim()),
					new SqlParameter("@Demandcode", dialog.textEdit4.Text.Trim()),
					new SqlParameter("@WeiShu", dialog.textEdit5.Text.Trim()),
					new SqlParameter("@StandardQty", dialog.textEdit6.Text.Trim()),
					new SqlParameter("@BoxQty", dialog.textEdit7.Text.Trim()),
					new SqlParameter("@SparesQty", dialog.textEdit8.Text.Trim()),
					new SqlParameter("@PackingUnit", dialog.textEdit15.Text.Trim()),
					new SqlParameter("@LayerQty", dialog.textEdit9.Text.Trim()),
					new SqlParameter("@LayerUnit", dialog.textEdit10.Text.Trim()),
					new SqlParameter("@BundleQty", dialog.textEdit11.Text.Trim()),
					new SqlParameter("@BundleUnit", dialog.textEdit12.Text.Trim()),
					new SqlParameter("@PiecesQty", dialog.textEdit13.Text.Trim()),
					new SqlParameter("@PiecesUnit", dialog.textEdit14.Text.Trim()),
                    new SqlParameter("@SparesUnit", dialog.comboBoxEdit1.Text.Trim()),
					new SqlParameter("@SparesCondition",  dialog.comboBoxEdit2.Text.Trim()),
                    new SqlParameter("@guige", dialog.guige.Text.Trim())
           };
                    StringBuilder strSql2 = new StringBuilder();
                    strSql2.Append(@"insert into BaseSet([cInvCode],[Demandcode],[WeiShu],[StandardQty],[BoxQty],[SparesQty],[PackingUnit],[LayerQty],[LayerUnit],[BundleQty],[BundleUnit],[PiecesQty],[PiecesUnit],[SparesUnit],[SparesCondition],[guige]) 
                    values(@cInvCode,@Demandcode,@WeiShu,@StandardQty,@BoxQty,@SparesQty,@PackingUnit,@LayerQty,@LayerUnit,@BundleQty,@BundleUnit,@PiecesQty,@PiecesUnit,@SparesUnit,@SparesCondition,@guige)");


                    cmdlist.Add(new CommandInfo(strSql2.ToString(), parameters1));

                }

                if (cmdlist.Count > 0)
                {
                    try
                    {
                        // On success the grid reloads from the full table, so an active search
                        // filter is dropped.
                        DbHelperSQL.ExecuteSqlTran(cmdlist);
                        bind();
                        MessageBox.Show("修改成功！");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("修改失败！");
                    }
                }


            }

        }

        /// <summary>
        /// Copy prefills an add-mode dialog from the first selected row but leaves the key fields
        /// editable. Unlike edit, no delete is queued, so the result is inserted as a new row.
        /// Success and failure are reported the same way as in add.
        /// </summary>
        private void but_copy_Click(object sender, EventArgs e)
        {
            if (dgv1.SelectedRows.Count < 1)
            {
                MessageBox.Show("请选择一条数据进行复制");
            }
            else
            {
                S1004A dialog = new S1004A("新增");
                dialog.textEdit1.Text = dgv1.SelectedRows[0].Cells["cInvCode"].Value.ToString().Trim();
                dialog.textEdit2.Text = dgv1.SelectedRows[0].Cells["cInvName"].Value.ToString().Trim();
                dialog.textEdit4.Text = dgv1.SelectedRows[0].Cells["Demandcode"].Value.ToString().Trim();
                dialog.textEdit5.Text = dgv1.SelectedRows[0].Cells["WeiShu"].Value.ToString().Trim();
                dialog.textEdit6.Text = dgv1.SelectedRows[0].Cells["StandardQty"].Value.ToString().Trim();
                dialog.textEdit7.Text = dgv1.SelectedRows[0].Cells["BoxQty"].Value.ToString().Trim();
                dialog.textEdit8.Text = dgv1.SelectedRows[0].Cells["SparesQty"].Value.ToString().Trim();
                dialog.textEdit9.Text = dgv1.SelectedRows[0].Cells["LayerQty"].Value.ToString().Trim();
                dialog.textEdit10.Text = dgv1.SelectedRows[0].Cells["LayerUnit"].Value.ToString().Trim();
                dialog.textEdit11.Text = dgv1.SelectedRows[0].Cells["BundleQty"].Value.ToString().Trim();
                dialog.textEdit12.Text = dgv1.SelectedRows[0].Cells["BundleUnit"].Value.ToString().Trim();
                dialog.textEdit13.Text = dgv1.SelectedRows[0].Cells["PiecesQty"].Value.ToString().Trim();
                dialog.textEdit14.Text = dgv1.SelectedRows[0].Cells["PiecesUnit"].Value.ToString().Trim();
                dialog.textEdit15.Text = dgv1.SelectedRows[0].Cells["PackingUnit"].Value.ToString().Trim();


                dialog.comboBoxEdit1.Text = dgv1.SelectedRows[0].Cells["SparesUnit"].Value.ToString().Trim();

                dialog.comboBoxEdit2.Text = dgv1.SelectedRows[0].Cells["SparesCondition"].Value.ToString().Trim();
                dialog.guige.Text = dgv1.SelectedRows[0].Cells["guige"].Value.ToString().Trim();

                List<CommandInfo> cmdlist = new List<CommandInfo>();
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    SqlParameter[] parameters1 = {
					new SqlParameter("@cInvCode", dialog.textEdit1.Text.Trim()),
					new SqlParameter("@Demandcode", dialog.textEdit4.Text.Trim()),
					new SqlParameter("@WeiShu", dialog.textEdit5.Text.Trim()),
					new SqlParameter("@StandardQty", dialog.textEdit6.Text.Trim()),
					new SqlParameter("@BoxQty", dialog.textEdit7.Text.Trim()),
					new SqlParameter("@SparesQty", dialog.textEdit8.Text.Trim()),
					new SqlParameter("@PackingUnit", dialog.textEdit15.Text.Trim()),
					new SqlParameter("@LayerQty", dialog.textEdit9.Text.Trim()),
					new SqlParameter("@LayerUnit", dialog.textEdit10.Text.Trim()),
					new SqlParameter("@BundleQty", dialog.textEdit11.Text.Trim()),
					new SqlParameter("@BundleUnit", dialog.textEdit12.Text.Trim()),
					new SqlParameter("@PiecesQty", dialog.textEdit13.Text.Trim()),
					new SqlParameter("@PiecesUnit", dialog.textEdit14.Text.Trim()),
                    new SqlParameter("@SparesUnit", dialog.comboBoxEdit1.Text.Trim()),
					new SqlParameter("@SparesCondition",  dialog.comboBoxEdit2.Text.Trim()),
                    new SqlParameter("@guige", dialog.guige.Text.Trim())
           };
                    string strSql2 = (@"insert into BaseSet([cInvCode],[Demandcode],[WeiShu],[StandardQty],[BoxQty],[SparesQty],[PackingUnit],[LayerQty],[LayerUnit],[BundleQty],[BundleUnit],[PiecesQty],[PiecesUnit],[SparesUnit],[SparesCondition],[guige]) 
                    values(@cInvCode,@Demandcode,@WeiShu,@StandardQty,@BoxQty,@SparesQty,@PackingUnit,@LayerQty,@LayerUnit,@BundleQty,@BundleUnit,@PiecesQty,@PiecesUnit,@SparesUnit,@SparesCondition,@guige)");

                    int i = 0;
                    try
                    {
                        // As in add, a SqlException leaves i at 0 and shows the failure message.
                        // Other exception types propagate.
                        i = DbHelperSQL.ExecuteSql(strSql2, parameters1);
                    }
                    catch (SqlException)
                    {
                    }
                    if (i > 0)
                    {
                        MessageBox.Show("添加成功");
                        bind();
                    }
                    else
                    {
                        MessageBox.Show("添加失败");
                    }
                }

            }
        }

        private void but_Input_Click(object sender, EventArgs e)
        {
            saveFileDialog1.ShowDialog();
        }

        /// <summary>
        /// Writes the grid, as currently filtered, to the chosen file. The extension picks the
        /// format: .xlsx uses XSSF and .xls uses HSSF.
        /// </summary>
        private void saveFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            //创建Excel文件的对象
            IWorkbook book;

            //获取后缀名
            string fileExt = Path.GetExtension(saveFileDialog1.FileName).ToLower();

            //判断excel的版本
            if (fileExt == ".xlsx")
            {
                book = new XSSFWorkbook();
            }
            else if (fileExt == ".xls")
            {
                book = new HSSFWorkbook();
            }
            else
            {
                book = null;
            }

            //如果excel文件为空，则跳出
            if (book == null)
            {
                // A name with any other extension ends the handler without writing a file or
                // showing a message.
                return;
            }

            //创建Excel中的工作表sheet
            ISheet sheet = string.IsNullOrEmpty("") ? book.CreateSheet("Sheet1") : book.CreateSheet("");

            //创建表头
            IRow headerRow = sheet.CreateRow(0);

            //初始化表头

            for (int i = 0; i < dgv1.Columns.Count; i++)
            {
                // The header row uses each column's HeaderText, which are the names the import
                // looks up, so an exported file can be fed back to import.
                ICell cell = headerRow.CreateCell(i);
                cell.SetCellValue(dgv1.Columns[i].HeaderText);
            }

            //遍历数据行
            for (int i = 0; i < dgv1.Rows.Count; i++)
            {
                //创建sheet中的数据行
                IRow dataRow = sheet.CreateRow(i + 1);

                //遍历单元格
                for (int j = 0; j < dgv1.Columns.Count; j++)
                {
                    // Data starts on sheet row 1 because row 0 holds the headers. Columns are
                    // written in their index order.
                    ICell cell = dataRow.CreateCell(j);
                    // Every value is written as text, so numeric columns arrive in the workbook as
                    // text cells.
                    cell.SetCellValue(dgv1.Rows[i].Cells[j].Value.ToString());
                }
            }

            //转成字节数组
            MemoryStream stream = new MemoryStream();

            // The workbook is serialized to memory first and then copied to disk in one write.
            book.
                Write(stream);

            byte[] content = stream.ToArray();

            //保存为Excel文件
            using (FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.Create, FileAccess.Write))
            {
                // FileMode.Create overwrites an existing file of the same name.
                fs.Write(content, 0, content.Length);
                fs.Flush();
            }
        }



    }

}
