namespace UISystem
{
    partial class A1001B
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
            this.liudgv1 = new System.Windows.Forms.DataGridView();
            this.role_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.disabled_ = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.liudgv1)).BeginInit();
            this.SuspendLayout();
            // 
            // liudgv1
            // 
            this.liudgv1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.liudgv1.BackgroundColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.liudgv1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.liudgv1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.liudgv1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.role_code,
            this.remark,
            this.disabled_});
            this.liudgv1.Location = new System.Drawing.Point(1, 0);
            this.liudgv1.MultiSelect = false;
            this.liudgv1.Name = "liudgv1";
            this.liudgv1.ReadOnly = true;
            this.liudgv1.RowHeadersWidth = 25;
            this.liudgv1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.liudgv1.RowTemplate.Height = 24;
            this.liudgv1.RowTemplate.ReadOnly = true;
            this.liudgv1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.liudgv1.Size = new System.Drawing.Size(304, 408);
            this.liudgv1.TabIndex = 0;
            this.liudgv1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.liudgv1_CellDoubleClick);
            this.liudgv1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.liudgv1_RowEnter);
            // 
            // role_code
            // 
            this.role_code.HeaderText = "角色编号";
            this.role_code.Name = "role_code";
            this.role_code.ReadOnly = true;
            this.role_code.Width = 120;
            // 
            // remark
            // 
            this.remark.HeaderText = "角色说明";
            this.remark.Name = "remark";
            this.remark.ReadOnly = true;
            this.remark.Width = 120;
            // 
            // disabled_
            // 
            this.disabled_.HeaderText = "弃用";
            this.disabled_.Name = "disabled_";
            this.disabled_.ReadOnly = true;
            this.disabled_.Width = 35;
            // 
            // A1001B
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(305, 409);
            this.Controls.Add(this.liudgv1);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "A1001B";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "[A1001B]角色浏览";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.A1001B_FormClosed);
            this.Load += new System.EventHandler(this.A1001B_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.A1001B_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.liudgv1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView liudgv1;
        private System.Windows.Forms.DataGridViewTextBoxColumn role_code;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark;
        private System.Windows.Forms.DataGridViewCheckBoxColumn disabled_;
    }
}
