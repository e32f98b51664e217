namespace WMS
{
    partial class FormLeft
    {
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuAddBrother;
        private System.Windows.Forms.ToolStripMenuItem MenuEdit;
        private System.Windows.Forms.ToolStripMenuItem MenuDelete;
        private System.Windows.Forms.ToolStripMenuItem MenuAddChild;
        private System.Windows.Forms.ToolStripMenuItem MenuInsertBrother;
        private System.Windows.Forms.ToolStripMenuItem MenuDisplay;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLeft));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuAddBrother = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAddChild = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuInsertBrother = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.treeView1.ContextMenuStrip = this.contextMenuStrip1;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 1;
            this.treeView1.Size = new System.Drawing.Size(180, 460);
            this.treeView1.StateImageList = this.imageList1;
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect_1);
            this.treeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuAddBrother,
            this.MenuAddChild,
            this.MenuInsertBrother,
            this.MenuEdit,
            this.MenuDelete,
            this.MenuDisplay});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(165, 136);
            // 
            // MenuAddBrother
            // 
            this.MenuAddBrother.Name = "MenuAddBrother";
            this.MenuAddBrother.Size = new System.Drawing.Size(164, 22);
            this.MenuAddBrother.Text = "添加兄弟菜單(&A)";
            this.MenuAddBrother.Click += new System.EventHandler(this.MenuAddBrother_Click);
            // 
            // MenuAddChild
            // 
            this.MenuAddChild.Name = "MenuAddChild";
            this.MenuAddChild.Size = new System.Drawing.Size(164, 22);
            this.MenuAddChild.Text = "添加子菜單項(&C)";
            this.MenuAddChild.Click += new System.EventHandler(this.MenuAddChild_Click);
            // 
            // MenuInsertBrother
            // 
            this.MenuInsertBrother.Name = "MenuInsertBrother";
            this.MenuInsertBrother.Size = new System.Drawing.Size(164, 22);
            this.MenuInsertBrother.Text = "插入兄弟菜單(&I)";
            this.MenuInsertBrother.Click += new System.EventHandler(this.MenuInsertBrother_Click);
            // 
            // MenuEdit
            // 
            this.MenuEdit.Name = "MenuEdit";
            this.MenuEdit.Size = new System.Drawing.Size(164, 22);
            this.MenuEdit.Text = "修改菜單(&E)";
            this.MenuEdit.Click += new System.EventHandler(this.MenuEdit_Click);
            // 
            // MenuDelete
            // 
            this.MenuDelete.Name = "MenuDelete";
            this.MenuDelete.Size = new System.Drawing.Size(164, 22);
            this.MenuDelete.Text = "刪除菜單(&D)";
            this.MenuDelete.Click += new System.EventHandler(this.MenuDelete_Click);
            // 
            // MenuDisplay
            // 
            this.MenuDisplay.Name = "MenuDisplay";
            this.MenuDisplay.Size = new System.Drawing.Size(164, 22);
            this.MenuDisplay.Text = "顯示菜單項(S)";
            this.MenuDisplay.Click += new System.EventHandler(this.MenuDisplay_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "CLSDFOLD.ICO");
            this.imageList1.Images.SetKeyName(1, "OPENFOLD.ICO");
            this.imageList1.Images.SetKeyName(2, "File1.ico");
            // 
            // FormLeft
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(180, 460);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.Controls.Add(this.treeView1);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft;
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "FormLeft";
            this.Text = "菜单";
            this.Load += new System.EventHandler(this.FormLeft_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
