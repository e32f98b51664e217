namespace UISystem
{
    partial class A1001A
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txt_remark = new System.Windows.Forms.TextBox();
            this.txt_role_code = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label = new System.Windows.Forms.Label();
            this.dgv1 = new System.Windows.Forms.DataGridView();
            this.Atrue = new System.Windows.Forms.Button();
            this.Aclose = new System.Windows.Forms.Button();
            this.code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.read_ = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.write_ = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.delete_ = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.approve = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupBox1.Controls.Add(this.txt_remark);
            this.groupBox1.Controls.Add(this.txt_role_code);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label);
            this.groupBox1.Location = new System.Drawing.Point(12, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(426, 62);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // txt_remark
            // 
            this.txt_remark.Location = new System.Drawing.Point(292, 34);
            this.txt_remark.Name = "txt_remark";
            this.txt_remark.Size = new System.Drawing.Size(100, 21);
            this.txt_remark.TabIndex = 3;
            // 
            // txt_role_code
            // 
            this.txt_role_code.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txt_role_code.Location = new System.Drawing.Point(28, 34);
            this.txt_role_code.Name = "txt_role_code";
            this.txt_role_code.Size = new System.Drawing.Size(100, 21);
            this.txt_role_code.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(290, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "角色说明";
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point(26, 18);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(53, 12);
            this.label.TabIndex = 0;
            this.label.Text = "角色编号";
            // 
            // dgv1
            // 
            this.dgv1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv1.BackgroundColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)), true);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.code,
            this.descr,
            this.read_,
            this.write_,
            this.delete_,
            this.approve});
            this.dgv1.GridColor = System.Drawing.SystemColors.Control;
            this.dgv1.Location = new System.Drawing.Point(12, 76);
            this.dgv1.Name = "dgv1";
            this.dgv1.RowHeadersWidth = 25;
            this.dgv1.RowTemplate.Height = 24;
            this.dgv1.Size = new System.Drawing.Size(426, 354);
            this.dgv1.TabIndex = 1;
            // 
            // Atrue
            // 
            this.Atrue.Location = new System.Drawing.Point(238, 436);
            this.Atrue.Name = "Atrue";
            this.Atrue.Size = new System.Drawing.Size(75, 23);
            this.Atrue.TabIndex = 2;
            this.Atrue.Text = "确定";
            this.Atrue.UseVisualStyleBackColor = true;
            this.Atrue.Click += new System.EventHandler(this.Atrue_Click);
            // 
            // Aclose
            // 
            this.Aclose.Location = new System.Drawing.Point(340, 436);
            this.Aclose.Name = "Aclose";
            this.Aclose.Size = new System.Drawing.Size(75, 23);
            this.Aclose.TabIndex = 3;
            this.Aclose.Text = "取消";
            this.Aclose.UseVisualStyleBackColor = true;
            this.Aclose.Click += new System.EventHandler(this.Aclose_Click);
            // 
            // code
            // 
            this.code.HeaderText = "程式";
            this.code.Name = "code";
            this.code.Width = 80;
            // 
            // descr
            // 
            this.descr.HeaderText = "程式名称";
            this.descr.Name = "descr";
            this.descr.Width = 200;
            // 
            // read_
            // 
            this.read_.HeaderText = "读";
            this.read_.Name = "read_";
            this.read_.Width = 25;
            // 
            // write_
            // 
            this.write_.HeaderText = "写";
            this.write_.Name = "write_";
            this.write_.Width = 25;
            // 
            // delete_
            // 
            this.delete_.HeaderText = "刪";
            this.delete_.Name = "delete_";
            this.delete_.Width = 25;
            // 
            // approve
            // 
            this.approve.HeaderText = "批";
            this.approve.Name = "approve";
            this.approve.Width = 25;
            // 
            // A1001A
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(451, 471);
            this.Controls.Add(this.Aclose);
            this.Controls.Add(this.Atrue);
            this.Controls.Add(this.dgv1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "A1001A";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "[A1001A]用户权限管理";
            this.Load += new System.EventHandler(this.A1001A_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.A1001A_KeyUp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txt_remark;
        private System.Windows.Forms.TextBox txt_role_code;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.DataGridView dgv1;
        private System.Windows.Forms.Button Atrue;
        private System.Windows.Forms.Button Aclose;
        private System.Windows.Forms.DataGridViewTextBoxColumn code;
        private System.Windows.Forms.DataGridViewTextBoxColumn descr;
        private System.Windows.Forms.DataGridViewCheckBoxColumn read_;
        private System.Windows.Forms.DataGridViewCheckBoxColumn write_;
        private System.Windows.Forms.DataGridViewCheckBoxColumn delete_;
        private System.Windows.Forms.DataGridViewCheckBoxColumn approve;
    }
}
