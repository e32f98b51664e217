namespace UISystem
{
    partial class A1004
    {
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(A1004));
            this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator();
            this.but_Add = new System.Windows.Forms.ToolStripButton();
            this.but_del = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.but_look = new System.Windows.Forms.ToolStripButton();
            this.but_find = new System.Windows.Forms.ToolStripButton();
            this.but_edit = new System.Windows.Forms.ToolStripButton();
            this.but_save = new System.Windows.Forms.ToolStripButton();
            this.but_back = new System.Windows.Forms.ToolStripButton();
            this.but_exit = new System.Windows.Forms.ToolStripButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_code = new System.Windows.Forms.TextBox();
            this.txt_descr = new System.Windows.Forms.TextBox();
            this.txt_applyby = new System.Windows.Forms.TextBox();
            this.rad_Report = new System.Windows.Forms.RadioButton();
            this.rad_Form = new System.Windows.Forms.RadioButton();
            this.rad_ReportMonitor = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txt_design = new System.Windows.Forms.TextBox();
            this.txt_prodesign = new System.Windows.Forms.TextBox();
            this.txt_write = new System.Windows.Forms.TextBox();
            this.txt_update = new System.Windows.Forms.TextBox();
            this.txt_remark = new System.Windows.Forms.TextBox();
            this.dt_design_ok = new System.Windows.Forms.DateTimePicker();
            this.dt_test = new System.Windows.Forms.DateTimePicker();
            this.dt_complete = new System.Windows.Forms.DateTimePicker();
            this.dt_mon_start = new System.Windows.Forms.DateTimePicker();
            this.ComboBox1 = new MultiColumnComboBoxDemo.MultiColumnComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txt_namespace = new System.Windows.Forms.TextBox();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            this.bindingNavigator1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingNavigator1
            // 
            this.bindingNavigator1.AddNewItem = this.but_Add;
            this.bindingNavigator1.CountItem = null;
            this.bindingNavigator1.DeleteItem = this.but_del;
            this.bindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.but_look,
            this.but_find,
            this.but_Add,
            this.but_edit,
            this.but_del,
            this.toolStripButton1,
            this.but_save,
            this.but_back,
            this.but_exit});
            this.bindingNavigator1.Location = new System.Drawing.Point(0, 0);
            this.bindingNavigator1.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bindingNavigator1.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bindingNavigator1.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bindingNavigator1.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = null;
            this.bindingNavigator1.Size = new System.Drawing.Size(627, 25);
            this.bindingNavigator1.TabIndex = 0;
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
            // but_del
            // 
            this.but_del.Image = ((System.Drawing.Image)(resources.GetObject("but_del.Image")));
            this.but_del.Name = "but_del";
            this.but_del.RightToLeftAutoMirrorImage = true;
            this.but_del.Size = new System.Drawing.Size(52, 22);
            this.but_del.Text = "删除";
            this.but_del.Click += new System.EventHandler(this.but_del_Click);
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveFirstItem.Text = "首筆";
            this.bindingNavigatorMoveFirstItem.Click += new System.EventHandler(this.bindingNavigatorMoveFirstItem_Click);
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMovePreviousItem.Text = "上筆";
            this.bindingNavigatorMovePreviousItem.Click += new System.EventHandler(this.bindingNavigatorMovePreviousItem_Click);
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveNextItem.Text = "下筆";
            this.bindingNavigatorMoveNextItem.Click += new System.EventHandler(this.bindingNavigatorMoveNextItem_Click);
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveLastItem.Text = "尾筆";
            this.bindingNavigatorMoveLastItem.Click += new System.EventHandler(this.bindingNavigatorMoveLastItem_Click);
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // but_look
            // 
            this.but_look.Image = ((System.Drawing.Image)(resources.GetObject("but_look.Image")));
            this.but_look.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.but_look.Name = "but_look";
            this.but_look.Size = new System.Drawing.Size(52, 22);
            this.but_look.Text = "浏览";
            this.but_look.Click += new System.EventHandler(this.but_look_Click);
            // 
            // but_find
            // 
            this.but_find.Image = ((System.Drawing.Image)(resources.GetObject("but_find.Image")));
            this.but_find.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.but_find.Name = "but_find";
            this.but_find.Size = new System.Drawing.Size(52, 22);
            this.but_find.Text = "查找";
            this.but_find.Click += new System.EventHandler(this.but_find_Click);
            // 
            // but_edit
            // 
            this.but_edit.Image = ((System.Drawing.Image)(resources.GetObject("but_edit.Image")));
            this.but_edit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.but_edit.Name = "but_edit";
            this.but_edit.Size = new System.Drawing.Size(52, 22);
            this.but_edit.Text = "修改";
            this.but_edit.Click += new System.EventHandler(this.but_edit_Click);
            // 
            // but_save
            // 
            this.but_save.Image = ((System.Drawing.Image)(resources.GetObject("but_save.Image")));
            this.but_save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.but_save.Name = "but_save";
            this.but_save.Size = new System.Drawing.Size(52, 22);
            this.but_save.Text = "保存";
            this.but_save.Click += new System.EventHandler(this.but_save_Click);
            // 
            // but_back
            // 
            this.but_back.Image = ((System.Drawing.Image)(resources.GetObject("but_back.Image")));
            this.but_back.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.but_back.Name = "but_back";
            this.but_back.Size = new System.Drawing.Size(52, 22);
            this.but_back.Text = "返回";
            this.but_back.Click += new System.EventHandler(this.but_back_Click);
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(45, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 111;
            this.label1.Text = "编码";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(129, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 112;
            this.label2.Text = "名称";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(401, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 114;
            this.label3.Text = "主要申请人";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(72, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 115;
            this.label4.Text = "程式分类";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(173, 159);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 116;
            this.label5.Text = "Report";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(299, 158);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 117;
            this.label6.Text = "Form";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(389, 160);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 12);
            this.label7.TabIndex = 118;
            this.label7.Text = "Report Monitor";
            // 
            // txt_code
            // 
            this.txt_code.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txt_code.Location = new System.Drawing.Point(35, 59);
            this.txt_code.Name = "txt_code";
            this.txt_code.Size = new System.Drawing.Size(95, 21);
            this.txt_code.TabIndex = 1;
            // 
            // txt_descr
            // 
            this.txt_descr.Location = new System.Drawing.Point(130, 59);
            this.txt_descr.Name = "txt_descr";
            this.txt_descr.Size = new System.Drawing.Size(140, 21);
            this.txt_descr.TabIndex = 2;
            // 
            // txt_applyby
            // 
            this.txt_applyby.Location = new System.Drawing.Point(400, 59);
            this.txt_applyby.Name = "txt_applyby";
            this.txt_applyby.Size = new System.Drawing.Size(95, 21);
            this.txt_applyby.TabIndex = 4;
            // 
            // rad_Report
            // 
            this.rad_Report.AutoSize = true;
            this.rad_Report.Location = new System.Drawing.Point(154, 159);
            this.rad_Report.Name = "rad_Report";
            this.rad_Report.Size = new System.Drawing.Size(14, 13);
            this.rad_Report.TabIndex = 6;
            this.rad_Report.TabStop = true;
            this.rad_Report.UseVisualStyleBackColor = true;
            // 
            // rad_Form
            // 
            this.rad_Form.AutoSize = true;
            this.rad_Form.Location = new System.Drawing.Point(280, 158);
            this.rad_Form.Name = "rad_Form";
            this.rad_Form.Size = new System.Drawing.Size(14, 13);
            this.rad_Form.TabIndex = 7;
            this.rad_Form.UseVisualStyleBackColor = true;
            // 
            // rad_ReportMonitor
            // 
            this.rad_ReportMonitor.AutoSize = true;
            this.rad_ReportMonitor.Location = new System.Drawing.Point(370, 160);
            this.rad_ReportMonitor.Name = "rad_ReportMonitor";
            this.rad_ReportMonitor.Size = new System.Drawing.Size(14, 13);
            this.rad_ReportMonitor.TabIndex = 8;
            this.rad_ReportMonitor.TabStop = true;
            this.rad_ReportMonitor.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(95, 200);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 125;
            this.label8.Text = "备注";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(38, 278);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 119;
            this.label9.Text = "设计人";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(36, 320);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 125;
            this.label10.Text = "程序设计人";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(164, 278);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 120;
            this.label11.Text = "设计完成日期";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(164, 320);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 12);
            this.label12.TabIndex = 126;
            this.label12.Text = "测试完成日期";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(288, 278);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 121;
            this.label13.Text = "程序编写人";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(288, 318);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 12);
            this.label14.TabIndex = 127;
            this.label14.Text = "最后更改人";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(415, 278);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 12);
            this.label15.TabIndex = 124;
            this.label15.Text = "编写完成日期";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(413, 320);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 128;
            this.label16.Text = "更改日期";
            // 
            // txt_design
            // 
            this.txt_design.Location = new System.Drawing.Point(40, 293);
            this.txt_design.Name = "txt_design";
            this.txt_design.Size = new System.Drawing.Size(90, 21);
            this.txt_design.TabIndex = 10;
            // 
            // txt_prodesign
            // 
            this.txt_prodesign.Location = new System.Drawing.Point(40, 335);
            this.txt_prodesign.Name = "txt_prodesign";
            this.txt_prodesign.Size = new System.Drawing.Size(90, 21);
            this.txt_prodesign.TabIndex = 14;
            // 
            // txt_write
            // 
            this.txt_write.Location = new System.Drawing.Point(290, 293);
            this.txt_write.Name = "txt_write";
            this.txt_write.Size = new System.Drawing.Size(90, 21);
            this.txt_write.TabIndex = 12;
            // 
            // txt_update
            // 
            this.txt_update.Location = new System.Drawing.Point(290, 335);
            this.txt_update.Name = "txt_update";
            this.txt_update.Size = new System.Drawing.Size(90, 21);
            this.txt_update.TabIndex = 16;
            // 
            // txt_remark
            // 
            this.txt_remark.Location = new System.Drawing.Point(131, 197);
            this.txt_remark.Multiline = true;
            this.txt_remark.Name = "txt_remark";
            this.txt_remark.Size = new System.Drawing.Size(364, 51);
            this.txt_remark.TabIndex = 9;
            // 
            // dt_design_ok
            // 
            this.dt_design_ok.CustomFormat = "yyyy-MM-dd";
            this.dt_design_ok.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_design_ok.Location = new System.Drawing.Point(165, 293);
            this.dt_design_ok.Name = "dt_design_ok";
            this.dt_design_ok.Size = new System.Drawing.Size(90, 21);
            this.dt_design_ok.TabIndex = 11;
            this.dt_design_ok.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // dt_test
            // 
            this.dt_test.CustomFormat = "yyyy-MM-dd";
            this.dt_test.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_test.Location = new System.Drawing.Point(164, 335);
            this.dt_test.Name = "dt_test";
            this.dt_test.Size = new System.Drawing.Size(90, 21);
            this.dt_test.TabIndex = 15;
            this.dt_test.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // dt_complete
            // 
            this.dt_complete.CustomFormat = "yyyy-MM-dd";
            this.dt_complete.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_complete.Location = new System.Drawing.Point(415, 293);
            this.dt_complete.Name = "dt_complete";
            this.dt_complete.Size = new System.Drawing.Size(90, 21);
            this.dt_complete.TabIndex = 13;
            this.dt_complete.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // dt_mon_start
            // 
            this.dt_mon_start.CustomFormat = "yyyy-MM-dd";
            this.dt_mon_start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_mon_start.Location = new System.Drawing.Point(416, 335);
            this.dt_mon_start.Name = "dt_mon_start";
            this.dt_mon_start.Size = new System.Drawing.Size(90, 21);
            this.dt_mon_start.TabIndex = 17;
            this.dt_mon_start.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // ComboBox1
            // 
            this.ComboBox1.AutoComplete = false;
            this.ComboBox1.AutoDropdown = false;
            this.ComboBox1.BackColorEven = System.Drawing.Color.White;
            this.ComboBox1.BackColorOdd = System.Drawing.Color.White;
            this.ComboBox1.ColumnNames = "";
            this.ComboBox1.ColumnWidthDefault = 75;
            this.ComboBox1.ColumnWidths = "";
            this.ComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.ComboBox1.FormattingEnabled = true;
            this.ComboBox1.LinkedColumnIndex = 0;
            this.ComboBox1.LinkedTextBox = null;
            this.ComboBox1.Location = new System.Drawing.Point(131, 110);
            this.ComboBox1.Name = "ComboBox1";
            this.ComboBox1.Size = new System.Drawing.Size(361, 22);
            this.ComboBox1.TabIndex = 5;
            this.ComboBox1.SelectedIndexChanged += new System.EventHandler(this.ComboBox1_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(269, 43);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 113;
            this.label17.Text = "命名空间";
            // 
            // txt_namespace
            // 
            this.txt_namespace.Location = new System.Drawing.Point(270, 59);
            this.txt_namespace.Name = "txt_namespace";
            this.txt_namespace.Size = new System.Drawing.Size(130, 21);
            this.txt_namespace.TabIndex = 3;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::UISystem.Properties.Resources.copy2;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(52, 22);
            this.toolStripButton1.Text = "复制";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // A1004
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(627, 508);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txt_code);
            this.Controls.Add(this.rad_Report);
            this.Controls.Add(this.txt_namespace);
            this.Controls.Add(this.rad_Form);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.rad_ReportMonitor);
            this.Controls.Add(this.ComboBox1);
            this.Controls.Add(this.dt_mon_start);
            this.Controls.Add(this.dt_complete);
            this.Controls.Add(this.dt_test);
            this.Controls.Add(this.dt_design_ok);
            this.Controls.Add(this.txt_remark);
            this.Controls.Add(this.txt_update);
            this.Controls.Add(this.txt_write);
            this.Controls.Add(this.txt_prodesign);
            this.Controls.Add(this.txt_design);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txt_applyby);
            this.Controls.Add(this.txt_descr);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bindingNavigator1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.KeyPreview = true;
            this.Name = "A1004";
            this.Text = "[A1004]系統程序集";
            this.Load += new System.EventHandler(this.A1004_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.A1004_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            this.bindingNavigator1.ResumeLayout(false);
            this.bindingNavigator1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.BindingNavigator bindingNavigator1;
        private System.Windows.Forms.ToolStripButton but_Add;
        private System.Windows.Forms.ToolStripButton but_del;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripButton but_look;
        private System.Windows.Forms.ToolStripButton but_find;
        private System.Windows.Forms.ToolStripButton but_edit;
        private System.Windows.Forms.ToolStripButton but_save;
        private System.Windows.Forms.ToolStripButton but_back;
        private System.Windows.Forms.ToolStripButton but_exit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txt_code;
        private System.Windows.Forms.TextBox txt_descr;
        private System.Windows.Forms.TextBox txt_applyby;
        private System.Windows.Forms.RadioButton rad_Report;
        private System.Windows.Forms.RadioButton rad_Form;
        private System.Windows.Forms.RadioButton rad_ReportMonitor;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txt_design;
        private System.Windows.Forms.TextBox txt_prodesign;
        private System.Windows.Forms.TextBox txt_write;
        private System.Windows.Forms.TextBox txt_update;
        private System.Windows.Forms.TextBox txt_remark;
        private System.Windows.Forms.DateTimePicker dt_design_ok;
        private System.Windows.Forms.DateTimePicker dt_test;
        private System.Windows.Forms.DateTimePicker dt_complete;
        private System.Windows.Forms.DateTimePicker dt_mon_start;
        private MultiColumnComboBoxDemo.MultiColumnComboBox ComboBox1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txt_namespace;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
    }
}
