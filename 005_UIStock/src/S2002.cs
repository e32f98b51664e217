/*
 * Reprints a stock label. The user scans or types a barcode, and pressing Enter looks it up in the
 * Stock table left-joined to Inventory and writes the row's details into the large result label.
 * The print button runs the same lookup after a confirmation and then sends the barcode it found
 * to the label printer. A check box switches both lookups from the scanned label itself to the
 * outer carton that the scanned inner pack points to through its mbarcode column. The two handlers
 * share the barcode field, and the print button does not need an earlier Enter press because it
 * does its own lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace UIStock
{
    public class S2002 : BaseForm.FormBase
    {
        /// <summary>
        /// Barcode of the label most recently found by a lookup, and the value the print handler
        /// passes to the printer. It is reset to empty at the start of each Enter lookup and each
        /// confirmed print, so it stays empty when no row is found.
        /// </summary>
        private string barcode;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private Label label1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private BindingNavigator bindingNavigator1;
        private ToolStripButton but_set;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton but_exit;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        /// <summary>
        /// When checked, both lookups treat the entered code as an inner pack and display its
        /// carton instead of the pack itself.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEdit1;

        private System.ComponentModel.IContainer components = null;
        public S2002()
        {
            this.InitializeComponent();
        }

        private void S2002_Load(object sender, EventArgs e)
        {

        }

        private void but_exit_Click(object sender, EventArgs e)
        {
            // Closes the form without touching any lookup state.
            this.Close();
        }

        private void textEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter starts a lookup, and other keys pass through untouched. A blank or
            // whitespace-only box does nothing beyond clearing barcode.
            if (e.KeyCode == Keys.Return)
            {
                this.barcode = "";

                if (this.textEdit1.Text.Trim() != "")
                {
                    if (this.checkEdit1.Checked == true)
                    {
                        // The isnull filter rejects rows whose mbarcode is null or empty, so only
                        // a code linked to a carton passes. Replace doubles each single quote,
                        // e.g. AB'C becomes AB''C, which keeps the text inside the SQL string
                        // literal.
                        System.Data.DataSet ds = DBUtility.DbHelperSQL.Query( "select * from Stock as a left join dbo.Inventory as b on a.cInvCode=b.cInvCode where barcode='" + this.textEdit1.Text.Trim().Replace("'", "''") + "' and isnull(mbarcode,'')!=''");

                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Finds the carton whose own barcode equals the inner pack's mbarcode.
                            // Only the first matching inner-pack row is used if several match.
                            System.Data.DataSet ds1 = DBUtility.DbHelperSQL.Query( "select * from Stock as a left join dbo.Inventory as b on a.cInvCode=b.cInvCode where barcode='" + ds.Tables[0].Rows[0]["mbarcode"].ToString().Replace("'", "''") + "'");

                            // If the carton row is missing, the method ends with no message, the
                            // result label keeps its previous text and barcode stays empty.
                            if (ds1.Tables[0].Rows.Count > 0)
                            {
                                // The inner packs counted are those of the carton shown.
                                System.Data.DataSet ds2 = DBUtility.DbHelperSQL.Query( "select count(*) from Stock where mbarcode='" + ds.Tables[0].Rows[0]["mbarcode"].ToString().Replace("'", "''") + "'");

                                // Stores the carton's barcode rather than the scanned one, so a
                                // later print acts on the carton.
                                this.barcode = ds1.Tables[0].Rows[0]["barcode"].ToString();
                                // This first line assigns rather than appends, which replaces
                                // whatever the previous lookup displayed. The lines after it
                                // append.
                                this.label1.Text = "此标签条码为： " + ds1.Tables[0].Rows[0]["barcode"].ToString() + Environment.NewLine;
                                this.label1.Text += "此标签订单号为：" + ds1.Tables[0].Rows[0]["MoCode"].ToString() + Environment.NewLine;
                                this.label1.Text = this.label1.Text + "此标签产品为： " + ds1.Tables[0].Rows[0]["Demandcode"].ToString()+"|"+ds1.Tables[0].Rows[0]["cInvCode"].ToString()+"|"+ds1.Tables[0].Rows[0]["cInvName"].ToString()+ Environment.NewLine;
                                this.label1.Text = this.label1.Text + "此标签为： " + ds1.Tables[0].Rows[0]["PackingUnit"].ToString() + " 装" + Environment.NewLine;
                                this.label1.Text += "此标签数量为： " + ds1.Tables[0].Rows[0]["Qty"].ToString() + Environment.NewLine;
                                this.label1.Text += "此标签重量为： " + ds1.Tables[0].Rows[0]["Weight"].ToString() + Environment.NewLine;
                                // The count query returns a single cell, read here as row 0,
                                // column 0.
                                this.label1.Text += "此标签内有 " + ds2.Tables[0].Rows[0][0].ToString() + " 个小包装" + Environment.NewLine;


                            }
                        }
                        else
                        {
                            // Reached when the code is unknown or has no carton link. Focus and
                            // full selection return to the box so the next scan overwrites the old
                            // text.
                            MessageBox.Show("此条码不存在或不是小包装条码，请重新扫描");
                            this.textEdit1.Focus();
                            this.textEdit1.SelectAll();
                        }
                    }
                    else
                    {
                        // Without the check box, the scanned code is looked up directly, and no
                        // mbarcode filter applies.
                        System.Data.DataSet ds = DBUtility.DbHelperSQL.Query( "select * from Stock as a left join dbo.Inventory as b on a.cInvCode=b.cInvCode where barcode='" + this.textEdit1.Text.Trim().Replace("'", "''") + "'");

                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Counts rows that name the scanned code as their carton. For a code
                            // that no row points to, the count is 0.
                            System.Data.DataSet ds2 = DBUtility.DbHelperSQL.Query( "select count(*) from Stock where mbarcode='" + this.textEdit1.Text.Trim().Replace("'", "''") + "'");

                            this.barcode = ds.Tables[0].Rows[0]["barcode"].ToString();
                            this.label1.Text = "此标签条码为： " + ds.Tables[0].Rows[0]["barcode"].ToString() + Environment.NewLine;
                            this.label1.Text += "此标签订单号为：" + ds.Tables[0].Rows[0]["MoCode"].ToString() + Environment.NewLine;
                            this.label1.Text = this.label1.Text + "此标签产品为： " + ds.Tables[0].Rows[0]["Demandcode"].ToString() + "|" + ds.Tables[0].Rows[0]["cInvCode"].ToString() + "|" + ds.Tables[0].Rows[0]["cInvName"].ToString() + Environment.NewLine;
                            this.label1.Text = this.label1.Text + "此标签为： " + ds.Tables[0].Rows[0]["PackingUnit"].ToString() + " 装" + Environment.NewLine;
                            this.label1.Text += "此标签数量为： " + ds.Tables[0].Rows[0]["Qty"].ToString() + Environment.NewLine;
                            this.label1.Text += "此标签重量为： " + ds.Tables[0].Rows[0]["Weight"].ToString() + Environment.NewLine;
                            this.label1.Text += "此标签内有 " + ds2.Tables[0].Rows[0][0].ToString() + " 个小包装" + Environment.NewLine;


                        }
                        else
                        {
                            MessageBox.Show("此条码不存在，请重新扫描");
                            this.textEdit1.Focus();
                            this.textEdit1.SelectAll();
                        }
                    }
                }
            }

        }

        private void but_set_Click(object sender, EventArgs e)
        {
            // The confirmation quotes the raw box text. Cancel leaves everything unchanged,
            // including barcode and the displayed text.
            if (MessageBox.Show("确定要补打 " + this.textEdit1.Text.Trim() + " 此标签吗？", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                this.barcode = "";

                if (this.textEdit1.Text.Trim() != "")
                {
                    if (this.checkEdit1.Checked == true)
                    {
                        // Repeats the Enter-key lookup instead of reusing its result, so the
                        // barcode printed comes from the box text at the time of the click.
                        System.Data.DataSet ds = DBUtility.DbHelperSQL.Query("select * from Stock as a left join dbo.Inventory as b on a.cInvCode=b.cInvCode where barcode='" + this.textEdit1.Text.Trim().Replace("'", "''") + "' and isnull(mbarcode,'')!=''");

                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            System.Data.DataSet ds1 = DBUtility.DbHelperSQL.Query("select * from Stock as a left join dbo.Inventory as b on a.cInvCode=b.cInvCode where barcode='" + ds.Tables[0].Rows[0]["mbarcode"].ToString().Replace("'", "''") + "'");

                            if (ds1.Tables[0].Rows.Count > 0)
                            {
                                System.Data.DataSet ds2 = DBUtility.DbHelperSQL.Query("select count(*) from Stock where mbarcode='" + ds.Tables[0].Rows[0]["mbarcode"].ToString().Replace("'", "''") + "'");

                                this.barcode = ds1.Tables[0].Rows[0]["barcode"].ToString();
                                this.label1.Text = "此标签条码为： " + ds1.Tables[0].Rows[0]["barcode"].ToString() + Environment.NewLine;
                                this.label1.Text += "此标签订单号为：" + ds1.Tables[0].Rows[0]["MoCode"].ToString() + Environment.NewLine;
                                this.label1.Text = this.label1.Text + "此标签产品为： " + ds1.Tables[0].Rows[0]["Demandcode"].ToString() + "|" + ds1.Tables[0].Rows[0]["cInvCode"].ToString() + "|" + ds1.Tables[0].Rows[0]["cInvName"].ToString() + Environment.NewLine;
                                this.label1.Text = this.label1.Text + "此标签为： " + ds1.Tables[0].Rows[0]["PackingUnit"].ToString()+ " 装" + Environment.NewLine;
                                // Unlike the Enter-key display, this path also shows the remaining
                                // quantity and weight taken from the s_Qty and s_Weight columns.
                                this.label1.Text += "此标签数量为： " + ds1.Tables[0].Rows[0]["Qty"].ToString() +"|剩余数量为："+ ds1.Tables[0].Rows[0]["s_Qty"].ToString() + Environment.NewLine;
                                this.label1.Text += "此标签重量为： " + ds1.Tables[0].Rows[0]["Weight"].ToString() + "|剩余重量为：" + ds1.Tables[0].Rows[0]["s_Weight"].ToString() + Environment.NewLine;
                                this.label1.Text += "此标签内有 " + ds2.Tables[0].Rows[0][0].ToString() + " 个小包装" + Environment.NewLine;
                            }
                        }
                        else
                        {
                            // Same message and refocusing as the Enter path when the code has no
                            // carton link.
                            MessageBox.Show("此条码不存在或不是小包装条码，请重新扫描");
                            this.textEdit1.Focus();
                            this.textEdit1.SelectAll();
                        }
                    }
                    else
                    {
                        System.Data.DataSet ds = DBUtility.DbHelperSQL.Query("select * from Stock as a left join dbo.Inventory as b on a.cInvCode=b.cInvCode where barcode='" + this.textEdit1.Text.Trim().Replace("'", "''") + "'");

                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // As in the Enter path, counts the rows that name the entered code as
                            // their carton.
                            System.Data.DataSet ds2 = DBUtility.DbHelperSQL.Query("select count(*) from Stock where mbarcode='" + this.textEdit1.Text.Trim().Replace("'", "''") + "'");

                            // The printed barcode is the entered label's own code in this mode.
                            this.barcode = ds.Tables[0].Rows[0]["barcode"].ToString();
                            this.label1.Text = "此标签条码为： " + ds.Tables[0].Rows[0]["barcode"].ToString() + Environment.NewLine;
                            this.label1.Text += "此标签订单号为：" + ds.Tables[0].Rows[0]["MoCode"].ToString() + Environment.NewLine;
                            this.label1.Text = this.label1.Text + "此标签产品为： " + ds.Tables[0].Rows[0]["Demandcode"].ToString() + "|" + ds.Tables[0].Rows[0]["cInvCode"].ToString() + "|" + ds.Tables[0].Rows[0]["cInvName"].ToString() + Environment.NewLine;
                            this.label1.Text = this.label1.Text + "此标签为： " + ds.Tables[0].Rows[0]["PackingUnit"].ToString()+ " 装" + Environment.NewLine;
                            this.label1.Text += "此标签数量为： " + ds.Tables[0].Rows[0]["Qty"].ToString() + "|剩余数量为：" + ds.Tables[0].Rows[0]["s_Qty"].ToString() + Environment.NewLine;
                            this.label1.Text += "此标签重量为： " + ds.Tables[0].Rows[0]["Weight"].ToString() + "|剩余重量为：" + ds.Tables[0].Rows[0]["s_Weight"].ToString() + Environment.NewLine;
                            this.label1.Text += "此标签内有 " + ds2.Tables[0].Rows[0][0].ToString() + " 个小包装" + Environment.NewLine;

                        }
                        else
                        {
                            MessageBox.Show("此条码不存在，请重新扫描");
                            this.textEdit1.Focus();
                            this.textEdit1.SelectAll();
                        }
                    }
                }

                // Runs after every confirmed click, whatever the lookup found. barcode holds a
                // code only when a row was found above, and otherwise keeps the empty string set
                // at the start of this click.
                Common.label_print lprint = new Common.label_print();

                // Whatever message the print call returns is shown to the user as it is.
                string msg = lprint.print_BT(this.barcode, 2);

                MessageBox.Show(msg);
            }
        }


        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components only on explicit disposal, then lets the
            // base form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a toolbar with the reprint and exit buttons, an input group with the
        /// barcode box and the carton check box, and a bordered result label anchored on all sides
        /// so it grows with the form. It also wires the KeyDown, Click and Load handlers that drive
        /// the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(S2002));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator(this.components);
            this.but_set = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.but_exit = new System.Windows.Forms.ToolStripButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            this.bindingNavigator1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.labelControl1.Location = new System.Drawing.Point(16, 38);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(32, 19);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "条码";
            // 
            // textEdit1
            // 
            this.textEdit1.Location = new System.Drawing.Point(86, 35);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.textEdit1.Properties.Appearance.Options.UseFont = true;
            this.textEdit1.Size = new System.Drawing.Size(351, 26);
            this.textEdit1.TabIndex = 2;
            this.textEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEdit1_KeyDown);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(5, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(720, 208);
            this.label1.TabIndex = 6;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Location = new System.Drawing.Point(0, 99);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(730, 231);
            this.groupControl1.TabIndex = 7;
            this.groupControl1.Text = "标签信息";
            // 
            // bindingNavigator1
            // 
            this.bindingNavigator1.AddNewItem = null;
            this.bindingNavigator1.CountItem = null;
            this.bindingNavigator1.DeleteItem = null;
            this.bindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.but_set,
            this.toolStripSeparator1,
            this.but_exit});
            this.bindingNavigator1.Location = new System.Drawing.Point(0, 0);
            this.bindingNavigator1.MoveFirstItem = null;
            this.bindingNavigator1.MoveLastItem = null;
            this.bindingNavigator1.MoveNextItem = null;
            this.bindingNavigator1.MovePreviousItem = null;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = null;
            this.bindingNavigator1.Size = new System.Drawing.Size(730, 25);
            this.bindingNavigator1.TabIndex = 9;
            this.bindingNavigator1.Text = "bindingNavigator1";
            // 
            // but_set
            // 
            this.but_set.Image = UIStock.Properties.Resources.print2;
            this.but_set.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.but_set.Name = "but_set";
            this.but_set.Size = new System.Drawing.Size(83, 22);
            this.but_set.Tag = "";
            this.but_set.Text = "补打（&P）";
            this.but_set.Click += new System.EventHandler(this.but_set_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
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
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.Controls.Add(this.checkEdit1);
            this.groupControl2.Controls.Add(this.textEdit1);
            this.groupControl2.Controls.Add(this.labelControl1);
            this.groupControl2.Location = new System.Drawing.Point(1, 28);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(729, 73);
            this.groupControl2.TabIndex = 10;
            this.groupControl2.Text = "补打信息";
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(492, 42);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "通过小包装查询外箱";
            this.checkEdit1.Size = new System.Drawing.Size(198, 19);
            this.checkEdit1.TabIndex = 4;
            // 
            // S2002
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(730, 342);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.bindingNavigator1);
            this.Controls.Add(this.groupControl1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "S2002";
            this.Text = "[S2002]标签补打";
            this.Load += new System.EventHandler(this.S2002_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            this.bindingNavigator1.ResumeLayout(false);
            this.bindingNavigator1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
