using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace UIStock
{
	[DesignerGenerated]
	public partial class Form1 : BaseForm.FormBase
	{
		//Form はコンポーネント一覧に後処理を実行するために dispose をオーバーライドします。
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		//Windows フォーム デザイナで必要です。
		private System.ComponentModel.IContainer components;

		//メモ: 以下のプロシージャは Windows フォーム デザイナで必要です。
		//Windows フォーム デザイナを使用して変更できます。  
		//コード エディタを使って変更しないでください。
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.Btcystockdata = new System.Windows.Forms.Button();
			this.Btkechstockdata = new System.Windows.Forms.Button();
			this.Btszstockdata = new System.Windows.Forms.Button();
			this.Btshstockdata = new System.Windows.Forms.Button();
			this.PictureBox1 = new System.Windows.Forms.PictureBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
			this.文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.设置ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.下载ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.下载创业板股票数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.下载可创板股票数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.下载深市股票数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.下载沪市股票数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.下载全部股票数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.系统参数说明ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.关于ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.BtExit = new System.Windows.Forms.Button();
			this.Btallstockdata = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)this.PictureBox1).BeginInit();
			this.MenuStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			//Btcystockdata
			//
			this.Btcystockdata.Cursor = System.Windows.Forms.Cursors.Default;
			this.Btcystockdata.Font = new System.Drawing.Font("隶书", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.Btcystockdata.Location = new System.Drawing.Point(79, 451);
			this.Btcystockdata.Name = "Btcystockdata";
			this.Btcystockdata.Size = new System.Drawing.Size(143, 32);
			this.Btcystockdata.TabIndex = 0;
			this.Btcystockdata.Text = "下载创业板股票数据";
			this.Btcystockdata.UseVisualStyleBackColor = true;
			//
			//Btkechstockdata
			//
			this.Btkechstockdata.Font = new System.Drawing.Font("隶书", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.Btkechstockdata.Location = new System.Drawing.Point(79, 489);
			this.Btkechstockdata.Name = "Btkechstockdata";
			this.Btkechstockdata.Size = new System.Drawing.Size(142, 31);
			this.Btkechstockdata.TabIndex = 1;
			this.Btkechstockdata.Text = "下载科创板股票数据";
			this.Btkechstockdata.UseVisualStyleBackColor = true;
			//
			//Btszstockdata
			//
			this.Btszstockdata.Font = new System.Drawing.Font("隶书", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.Btszstockdata.Location = new System.Drawing.Point(547, 490);
			this.Btszstockdata.Name = "Btszstockdata";
			this.Btszstockdata.Size = new System.Drawing.Size(136, 30);
			this.Btszstockdata.TabIndex = 2;
			this.Btszstockdata.Text = "下载深市股票数据";
			this.Btszstockdata.UseVisualStyleBackColor = true;
			//
			//Btshstockdata
			//
			this.Btshstockdata.Font = new System.Drawing.Font("隶书", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.Btshstockdata.Location = new System.Drawing.Point(547, 451);
			this.Btshstockdata.Name = "Btshstockdata";
			this.Btshstockdata.Size = new System.Drawing.Size(136, 32);
			this.Btshstockdata.TabIndex = 3;
			this.Btshstockdata.Text = "下载沪市股票数据";
			this.Btshstockdata.UseVisualStyleBackColor = true;
			//
			//PictureBox1
			//
			this.PictureBox1.Image = global::UIStock.My.Resources.Resources.stock3;
			this.PictureBox1.Location = new System.Drawing.Point(62, 64);
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.Size = new System.Drawing.Size(636, 360);
			this.PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.PictureBox1.TabIndex = 4;
			this.PictureBox1.TabStop = false;
			//
			//Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Font = new System.Drawing.Font("隶书", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.Label1.Location = new System.Drawing.Point(223, 23);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(260, 24);
			this.Label1.TabIndex = 5;
			this.Label1.Text = "中国股票数据下载系统";
			//
			//MenuStrip1
			//
			this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.文件ToolStripMenuItem,
				this.设置ToolStripMenuItem,
				this.下载ToolStripMenuItem,
				this.帮助ToolStripMenuItem
			});
			this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
			this.MenuStrip1.Name = "MenuStrip1";
			this.MenuStrip1.Size = new System.Drawing.Size(754, 25);
			this.MenuStrip1.TabIndex = 6;
			this.MenuStrip1.Text = "MenuStrip1";
			//
			//文件ToolStripMenuItem
			//
			this.文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.退出ToolStripMenuItem });
			this.文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
			this.文件ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
			this.文件ToolStripMenuItem.Text = "文件";
			//
			//退出ToolStripMenuItem
			//
			this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
			this.退出ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
			this.退出ToolStripMenuItem.Text = "退出";
			//
			//设置ToolStripMenuItem
			//
			this.设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.设置ToolStripMenuItem1 });
			this.设置ToolStripMenuItem.Name = "设置ToolStripMenuItem";
			this.设置ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
			this.设置ToolStripMenuItem.Text = "设置";
			//
			//设置ToolStripMenuItem1
			//
			this.设置ToolStripMenuItem1.Name = "设置ToolStripMenuItem1";
			this.设置ToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
			this.设置ToolStripMenuItem1.Text = "设置定时下载";
			//
			//下载ToolStripMenuItem
			//
			this.下载ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.下载创业板股票数据ToolStripMenuItem,
				this.下载可创板股票数据ToolStripMenuItem,
				this.下载深市股票数据ToolStripMenuItem,
				this.下载沪市股票数据ToolStripMenuItem,
				this.下载全部股票数据ToolStripMenuItem
			});
			this.下载ToolStripMenuItem.Name = "下载ToolStripMenuItem";
			this.下载ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
			this.下载ToolStripMenuItem.Text = "下载";
			//
			//下载创业板股票数据ToolStripMenuItem
			//
			this.下载创业板股票数据ToolStripMenuItem.Name = "下载创业板股票数据ToolStripMenuItem";
			this.下载创业板股票数据ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
			this.下载创业板股票数据ToolStripMenuItem.Text = "下载创业板股票数据";
			//
			//下载可创板股票数据ToolStripMenuItem
			//
			this.下载可创板股票数据ToolStripMenuItem.Name = "下载可创板股票数据ToolStripMenuItem";
			this.下载可创板股票数据ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
			this.下载可创板股票数据ToolStripMenuItem.Text = "下载科创板股票数据";
			//
			//下载深市股票数据ToolStripMenuItem
			//
			this.下载深市股票数据ToolStripMenuItem.Name = "下载深市股票数据ToolStripMenuItem";
			this.下载深市股票数据ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
			this.下载深市股票数据ToolStripMenuItem.Text = "下载深市股票数据";
			//
			//下载沪市股票数据ToolStripMenuItem
			//
			this.下载沪市股票数据ToolStripMenuItem.Name = "下载沪市股票数据ToolStripMenuItem";
			this.下载沪市股票数据ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
			this.下载沪市股票数据ToolStripMenuItem.Text = "下载沪市股票数据";
			//
			//下载全部股票数据ToolStripMenuItem
			//
			this.下载全部股票数据ToolStripMenuItem.Name = "下载全部股票数据ToolStripMenuItem";
			this.下载全部股票数据ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
			this.下载全部股票数据ToolStripMenuItem.Text = "下载全部股票数据";
			//
			//帮助ToolStripMenuItem
			//
			this.帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.系统参数说明ToolStripMenuItem,
				this.关于ToolStripMenuItem
			});
			this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
			this.帮助ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
			this.帮助ToolStripMenuItem.Text = "帮助";
			//
			//系统参数说明ToolStripMenuItem
			//
			this.系统参数说明ToolStripMenuItem.Name = "系统参数说明ToolStripMenuItem";
			this.系统参数说明ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.系统参数说明ToolStripMenuItem.Text = "系统参数说明";
			//
			//关于ToolStripMenuItem
			//
			this.关于ToolStripMenuItem.Name = "关于ToolStripMenuItem";
			this.关于ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.关于ToolStripMenuItem.Text = "关于";
			//
			//BtExit
			//
			this.BtExit.Font = new System.Drawing.Font("隶书", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.BtExit.Location = new System.Drawing.Point(347, 496);
			this.BtExit.Name = "BtExit";
			this.BtExit.Size = new System.Drawing.Size(89, 29);
			this.BtExit.TabIndex = 7;
			this.BtExit.Text = "退出系统";
			this.BtExit.UseVisualStyleBackColor = true;
			//
			//Btallstockdata
			//
			this.Btallstockdata.Cursor = System.Windows.Forms.Cursors.Default;
			this.Btallstockdata.Font = new System.Drawing.Font("隶书", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.Btallstockdata.Location = new System.Drawing.Point(319, 451);
			this.Btallstockdata.Name = "Btallstockdata";
			this.Btallstockdata.Size = new System.Drawing.Size(143, 32);
			this.Btallstockdata.TabIndex = 8;
			this.Btallstockdata.Text = "下载全部股票数据";
			this.Btallstockdata.UseVisualStyleBackColor = true;
			//
			//Form1
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(754, 532);
			this.Controls.Add(this.Btallstockdata);
			this.Controls.Add(this.BtExit);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.PictureBox1);
			this.Controls.Add(this.Btshstockdata);
			this.Controls.Add(this.Btszstockdata);
			this.Controls.Add(this.Btkechstockdata);
			this.Controls.Add(this.Btcystockdata);
			this.Controls.Add(this.MenuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
			this.MainMenuStrip = this.MenuStrip1;
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Text = "中国股票数据下载系统     Ver 2.0";
			((System.ComponentModel.ISupportInitialize)this.PictureBox1).EndInit();
			this.MenuStrip1.ResumeLayout(false);
			this.MenuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		internal virtual Button Btcystockdata
		{
			get { return _Btcystockdata; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(Btcystockdata_Click);
				if (_Btcystockdata != null)
				{
					_Btcystockdata.Click -= value_Click;
				}

				_Btcystockdata = value;
				if (_Btcystockdata != null)
				{
					_Btcystockdata.Click += value_Click;
				}
			}
		}
		private Button _Btcystockdata;

		internal virtual Button Btkechstockdata
		{
			get { return _Btkechstockdata; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(Btkechstockdata_Click);
				if (_Btkechstockdata != null)
				{
					_Btkechstockdata.Click -= value_Click;
				}

				_Btkechstockdata = value;
				if (_Btkechstockdata != null)
				{
					_Btkechstockdata.Click += value_Click;
				}
			}
		}
		private Button _Btkechstockdata;

		internal virtual Button Btszstockdata
		{
			get { return _Btszstockdata; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(Btszstockdata_Click);
				if (_Btszstockdata != null)
				{
					_Btszstockdata.Click -= value_Click;
				}

				_Btszstockdata = value;
				if (_Btszstockdata != null)
				{
					_Btszstockdata.Click += value_Click;
				}
			}
		}
		private Button _Btszstockdata;

		internal virtual Button Btshstockdata
		{
			get { return _Btshstockdata; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(Btshstockdata_Click);
				if (_Btshstockdata != null)
				{
					_Btshstockdata.Click -= value_Click;
				}

				_Btshstockdata = value;
				if (_Btshstockdata != null)
				{
					_Btshstockdata.Click += value_Click;
				}
			}
		}
		private Button _Btshstockdata;

		internal virtual PictureBox PictureBox1
		{
			get { return _PictureBox1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_PictureBox1 = value;
			}
		}
		private PictureBox _PictureBox1;

		internal virtual Label Label1
		{
			get { return _Label1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label1 = value;
			}
		}
		private Label _Label1;

		internal virtual MenuStrip MenuStrip1
		{
			get { return _MenuStrip1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_MenuStrip1 = value;
			}
		}
		private MenuStrip _MenuStrip1;

		internal virtual ToolStripMenuItem 文件ToolStripMenuItem
		{
			get { return _文件ToolStripMenuItem; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(文件ToolStripMenuItem_Click);
				if (_文件ToolStripMenuItem != null)
				{
					_文件ToolStripMenuItem.Click -= value_Click;
				}

				_文件ToolStripMenuItem = value;
				if (_文件ToolStripMenuItem != null)
				{
					_文件ToolStripMenuItem.Click += value_Click;
				}
			}
		}
		private ToolStripMenuItem _文件ToolStripMenuItem;

		internal virtual ToolStripMenuItem 设置ToolStripMenuItem
		{
			get { return _设置ToolStripMenuItem; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_设置ToolStripMenuItem = value;
			}
		}
		private ToolStripMenuItem _设置ToolStripMenuItem;

		internal virtual ToolStripMenuItem 下载ToolStripMenuItem
		{
			get { return _下载ToolStripMenuItem; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(下载ToolStripMenuItem_Click);
				if (_下载ToolStripMenuItem != null)
				{
					_下载ToolStripMenuItem.Click -= value_Click;
				}

				_下载ToolStripMenuItem = value;
				if (_下载ToolStripMenuItem != null)
				{
					_下载ToolStripMenuItem.Click += value_Click;
				}
			}
		}
		private ToolStripMenuItem _下载ToolStripMenuItem;

		internal virtual ToolStripMenuItem 退出ToolStripMenuItem
		{
			get { return _退出ToolStripMenuItem; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(退出ToolStripMenuItem_Click);
				if (_退出ToolStripMenuItem != null)
				{
					_退出ToolStripMenuItem.Click -= value_Click;
				}

				_退出ToolStripMenuItem = value;
				if (_退出ToolStripMenuItem != null)
				{
					_退出ToolStripMenuItem.Click += value_Click;
				}
			}
		}
		private ToolStripMenuItem _退出ToolStripMenuItem;

		internal virtual ToolStripMenuItem 下载创业板股票数据ToolStripMenuItem
		{
			get { return _下载创业板股票数据ToolStripMenuItem; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(下载创业板股票数据ToolStripMenuItem_Click);
				if (_下载创业板股票数据ToolStripMenuItem != null)
				{
					_下载创业板股票数据ToolStripMenuItem.Click -= value_Click;
				}

				_下载创业板股票数据ToolStripMenuItem = value;
				if (_下载创业板股票数据ToolStripMenuItem != null)
				{
					_下载创业板股票数据ToolStripMenuItem.Click += value_Click;
				}
			}
		}
		private ToolStripMenuItem _下载创业板股票数据ToolStripMenuItem;

		internal virtual ToolStripMenuItem 下载可创板股票数据ToolStripMenuItem
		{
			get { return _下载可创板股票数据ToolStripMenuItem; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(下载可创板股票数据ToolStripMenuItem_Click);
				if (_下载可创板股票数据ToolStripMenuItem != null)
				{
					_下载可创板股票数据ToolStripMenuItem.Click -= value_Click;
				}

				_下载可创板股票数据ToolStripMenuItem = value;
				if (_下载可创板股票数据ToolStripMenuItem != null)
				{
					_下载可创板股票数据ToolStripMenuItem.Click += value_Click;
				}
			}
		}
		private ToolStripMenuItem _下载可创板股票数据ToolStripMenuItem;

		internal virtual ToolStripMenuItem 下载深市股票数据ToolStripMenuItem
		{
			get { return _下载深市股票数据ToolStripMenuItem; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(下载深市股票数据ToolStripMenuItem_Click);
				if (_下载深市股票数据ToolStripMenuItem != null)
				{
					_下载深市股票数据ToolStripMenuItem.Click -= value_Click;
				}

				_下载深市股票数据ToolStripMenuItem = value;
				if (_下载深市股票数据ToolStripMenuItem != null)
				{
					_下载深市股票数据ToolStripMenuItem.Click += value_Click;
				}
			}
		}
		private ToolStripMenuItem _下载深市股票数据ToolStripMenuItem;

		internal virtual ToolStripMenuItem 下载沪市股票数据ToolStripMenuItem
		{
			get { return _下载沪市股票数据ToolStripMenuItem; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(下载沪市股票数据ToolStripMenuItem_Click);
				if (_下载沪市股票数据ToolStripMenuItem != null)
				{
					_下载沪市股票数据ToolStripMenuItem.Click -= value_Click;
				}

				_下载沪市股票数据ToolStripMenuItem = value;
				if (_下载沪市股票数据ToolStripMenuItem != null)
				{
					_下载沪市股票数据ToolStripMenuItem.Click += value_Click;
				}
			}
		}
		private ToolStripMenuItem _下载沪市股票数据ToolStripMenuItem;

		internal virtual ToolStripMenuItem 帮助ToolStripMenuItem
		{
			get { return _帮助ToolStripMenuItem; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_帮助ToolStripMenuItem = value;
			}
		}
		private ToolStripMenuItem _帮助ToolStripMenuItem;

		internal virtual ToolStripMenuItem 系统参数说明ToolStripMenuItem
		{
			get { return _系统参数说明ToolStripMenuItem; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(系统参数说明ToolStripMenuItem_Click);
				if (_系统参数说明ToolStripMenuItem != null)
				{
					_系统参数说明ToolStripMenuItem.Click -= value_Click;
				}

				_系统参数说明ToolStripMenuItem = value;
				if (_系统参数说明ToolStripMenuItem != null)
				{
					_系统参数说明ToolStripMenuItem.Click += value_Click;
				}
			}
		}
		private ToolStripMenuItem _系统参数说明ToolStripMenuItem;

		internal virtual ToolStripMenuItem 关于ToolStripMenuItem
		{
			get { return _关于ToolStripMenuItem; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(关于ToolStripMenuItem_Click);
				if (_关于ToolStripMenuItem != null)
				{
					_关于ToolStripMenuItem.Click -= value_Click;
				}

				_关于ToolStripMenuItem = value;
				if (_关于ToolStripMenuItem != null)
				{
					_关于ToolStripMenuItem.Click += value_Click;
				}
			}
		}
		private ToolStripMenuItem _关于ToolStripMenuItem;

		internal virtual Button BtExit
		{
			get { return _BtExit; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(BtExit_Click);
				if (_BtExit != null)
				{
					_BtExit.Click -= value_Click;
				}

				_BtExit = value;
				if (_BtExit != null)
				{
					_BtExit.Click += value_Click;
				}
			}
		}
		private Button _BtExit;

		internal virtual Button Btallstockdata
		{
			get { return _Btallstockdata; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(Btallstockdata_Click);
				if (_Btallstockdata != null)
				{
					_Btallstockdata.Click -= value_Click;
				}

				_Btallstockdata = value;
				if (_Btallstockdata != null)
				{
					_Btallstockdata.Click += value_Click;
				}
			}
		}
		private Button _Btallstockdata;

		internal virtual ToolStripMenuItem 下载全部股票数据ToolStripMenuItem
		{
			get { return _下载全部股票数据ToolStripMenuItem; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(下载全部股票数据ToolStripMenuItem_Click);
				if (_下载全部股票数据ToolStripMenuItem != null)
				{
					_下载全部股票数据ToolStripMenuItem.Click -= value_Click;
				}

				_下载全部股票数据ToolStripMenuItem = value;
				if (_下载全部股票数据ToolStripMenuItem != null)
				{
					_下载全部股票数据ToolStripMenuItem.Click += value_Click;
				}
			}
		}
		private ToolStripMenuItem _下载全部股票数据ToolStripMenuItem;

		internal virtual ToolStripMenuItem 设置ToolStripMenuItem1
		{
			get { return _设置ToolStripMenuItem1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(设置ToolStripMenuItem1_Click);
				if (_设置ToolStripMenuItem1 != null)
				{
					_设置ToolStripMenuItem1.Click -= value_Click;
				}

				_设置ToolStripMenuItem1 = value;
				if (_设置ToolStripMenuItem1 != null)
				{
					_设置ToolStripMenuItem1.Click += value_Click;
				}
			}
		}
		private ToolStripMenuItem _设置ToolStripMenuItem1;
	}
}
