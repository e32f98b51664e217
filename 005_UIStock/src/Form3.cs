/*
 * Lets the user schedule a one-time run of an external downloader: they pick a minute in the
 * date-time picker, tick any of the four check boxes, and arm the schedule with the start button,
 * which toggles the static flag setautodownload. Timer1 is enabled during InitializeComponent, so
 * Timer1_Tick keeps comparing the current time, as text to the minute, with the picker's text. On
 * a match while armed, it launches the program once for each ticked box with a different argument,
 * then disarms. Arming, checking and resetting all go through the button caption and
 * setautodownload.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace UIStock
{
	[DesignerGenerated]
	public class Form3 : Form
	{
		private IContainer components;

		[AccessedThroughProperty("DateTimePicker1")]
		private DateTimePicker _DateTimePicker1;

		[AccessedThroughProperty("PictureBox1")]
		private PictureBox _PictureBox1;

		[AccessedThroughProperty("Panel1")]
		private Panel _Panel1;

		[AccessedThroughProperty("BTstartTimerdownload")]
		private Button _BTstartTimerdownload;

		[AccessedThroughProperty("BTFmTimerExit")]
		private Button _BTFmTimerExit;

		[AccessedThroughProperty("Label1")]
		private Label _Label1;

		[AccessedThroughProperty("CKBshanghaistock")]
		private CheckBox _CKBshanghaistock;

		[AccessedThroughProperty("CKBShenzhenstock")]
		private CheckBox _CKBShenzhenstock;

		[AccessedThroughProperty("CKBKechuangstock")]
		private CheckBox _CKBKechuangstock;

		[AccessedThroughProperty("CKBchuangyestock")]
		private CheckBox _CKBchuangyestock;

		[AccessedThroughProperty("Timer1")]
		private Timer _Timer1;

		/// <summary>
		/// Static, so every Form3 instance shares one armed state; it is set by the start button
		/// and cleared by Timer1_Tick after a scheduled run.
		/// </summary>
		public static bool setautodownload;

		public Form3()
		{
			Load += Form3_Load;
			InitializeComponent();
		}

		[DebuggerNonUserCode]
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

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Form3));
			DateTimePicker1 = new DateTimePicker();
			PictureBox1 = new PictureBox();
			Panel1 = new Panel();
			CKBshanghaistock = new CheckBox();
			CKBShenzhenstock = new CheckBox();
			CKBKechuangstock = new CheckBox();
			CKBchuangyestock = new CheckBox();
			BTstartTimerdownload = new Button();
			BTFmTimerExit = new Button();
			Label1 = new Label();
			Timer1 = new Timer(components);
			((ISupportInitialize)PictureBox1).BeginInit();
			Panel1.SuspendLayout();
			SuspendLayout();
			DateTimePicker1.CustomFormat = "yyyy-MM-dd HH:mm";
			DateTimePicker1.Location = new Point(24, 56);
			DateTimePicker1.Name = "DateTimePicker1";
			DateTimePicker1.Size = new Size(200, 23);
			DateTimePicker1.TabIndex = 0;
			PictureBox1.Image = My.Resources.Resources.timerdownloadform;
			PictureBox1.Location = new Point(24, 92);
			PictureBox1.Name = "PictureBox1";
			PictureBox1.Size = new Size(200, 152);
			PictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
			PictureBox1.TabIndex = 1;
			PictureBox1.TabStop = false;
			Panel1.BorderStyle = BorderStyle.Fixed3D;
			Panel1.Controls.Add(CKBshanghaistock);
			Panel1.Controls.Add(CKBShenzhenstock);
			Panel1.Controls.Add(CKBKechuangstock);
			Panel1.Controls.Add(CKBchuangyestock);
			Panel1.Location = new Point(253, 28);
			Panel1.Name = "Panel1";
			Panel1.Size = new Size(329, 261);
			Panel1.TabIndex = 2;
			CKBshanghaistock.AutoSize = true;
			CKBshanghaistock.Font = new Font("幼圆", 10.5f, FontStyle.Bold, GraphicsUnit.Point);
			CKBshanghaistock.Location = new Point(69, 202);
			CKBshanghaistock.Name = "CKBshanghaistock";
			CKBshanghaistock.Size = new Size(176, 18);
			CKBshanghaistock.TabIndex = 3;
			CKBshanghaistock.Text = "沪市股票数据定时下载";
			CKBshanghaistock.UseVisualStyleBackColor = true;
			CKBShenzhenstock.AutoSize = true;
			CKBShenzhenstock.Font = new Font("幼圆", 10.5f, FontStyle.Bold, GraphicsUnit.Point);
			CKBShenzhenstock.Location = new Point(69, 145);
			CKBShenzhenstock.Name = "CKBShenzhenstock";
			CKBShenzhenstock.Size = new Size(176, 18);
			CKBShenzhenstock.TabIndex = 2;
			CKBShenzhenstock.Text = "深市股票数据定时下载";
			CKBShenzhenstock.UseVisualStyleBackColor = true;
			CKBKechuangstock.AutoSize = true;
			CKBKechuangstock.Font = new Font("幼圆", 10.5f, FontStyle.Bold, GraphicsUnit.Point);
			CKBKechuangstock.Location = new Point(69, 86);
			CKBKechuangstock.Name = "CKBKechuangstock";
			CKBKechuangstock.Size = new Size(191, 18);
			CKBKechuangstock.TabIndex = 1;
			CKBKechuangstock.Text = "科创板股票数据定时下载";
			CKBKechuangstock.UseVisualStyleBackColor = true;
			CKBchuangyestock.AutoSize = true;
			CKBchuangyestock.Font = new Font("幼圆", 10.5f, FontStyle.Bold, GraphicsUnit.Point);
			CKBchuangyestock.Location = new Point(69, 35);
			CKBchuangyestock.Name = "CKBchuangyestock";
			CKBchuangyestock.Size = new Size(191, 18);
			CKBchuangyestock.TabIndex = 0;
			CKBchuangyestock.Text = "创业板股票数据定时下载";
			CKBchuangyestock.UseVisualStyleBackColor = true;
			BTstartTimerdownload.FlatStyle = FlatStyle.Popup;
			BTstartTimerdownload.Font = new Font("隶书", 12f, FontStyle.Bold, GraphicsUnit.Point);
			BTstartTimerdownload.Location = new Point(50, 250);
			BTstartTimerdownload.Name = "BTstartTimerdownload";
			BTstartTimerdownload.Size = new Size(145, 39);
			BTstartTimerdownload.TabIndex = 3;
			BTstartTimerdownload.Text = "启动定时下载";
			BTstartTimerdownload.UseVisualStyleBackColor = true;
			BTFmTimerExit.FlatStyle = FlatStyle.Popup;
			BTFmTimerExit.Font = new Font("隶书", 12f, FontStyle.Bold, GraphicsUnit.Point);
			BTFmTimerExit.Location = new Point(234, 323);
			BTFmTimerExit.Name = "BTFmTimerExit";
			BTFmTimerExit.Size = new Size(141, 37);
			BTFmTimerExit.TabIndex = 4;
			BTFmTimerExit.Text = "退出定时下载";
			BTFmTimerExit.UseVisualStyleBackColor = true;
			Label1.AutoSize = true;
			Label1.Font = new Font("楷体", 10.5f, FontStyle.Bold, GraphicsUnit.Point);
			Label1.Location = new Point(22, 28);
			Label1.Name = "Label1";
			Label1.Size = new Size(172, 14);
			Label1.TabIndex = 5;
			Label1.Text = "设置定时下载日期和时间";
			Timer1.Enabled = true;
			base.AutoScaleDimensions = new SizeF(7f, 17f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(604, 372);
			base.Controls.Add(Label1);
			base.Controls.Add(BTFmTimerExit);
			base.Controls.Add(BTstartTimerdownload);
			base.Controls.Add(Panel1);
			base.Controls.Add(PictureBox1);
			base.Controls.Add(DateTimePicker1);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.Name = "Form3";
			Text = "定时下载股票数据";
			((ISupportInitialize)PictureBox1).EndInit();
			Panel1.ResumeLayout(false);
			Panel1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		internal virtual DateTimePicker DateTimePicker1
		{
			get
			{
				return _DateTimePicker1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_DateTimePicker1 = value;
			}
		}

		internal virtual PictureBox PictureBox1
		{
			get
			{
				return _PictureBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_PictureBox1 = value;
			}
		}

		internal virtual Panel Panel1
		{
			get
			{
				return _Panel1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Panel1 = value;
			}
		}

		internal virtual Button BTstartTimerdownload
		{
			get
			{
				return _BTstartTimerdownload;
			}
			// Moves the Click handler from the old button to the new one, so replacing the button
			// never leaves two subscriptions or a stale one.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_BTstartTimerdownload != null)
				{
					_BTstartTimerdownload.Click -= BTstartTimerdownload_Click;
				}
				_BTstartTimerdownload = value;
				if (_BTstartTimerdownload != null)
				{
					_BTstartTimerdownload.Click += BTstartTimerdownload_Click;
				}
			}
		}

		internal virtual Button BTFmTimerExit
		{
			get
			{
				return _BTFmTimerExit;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_BTFmTimerExit != null)
				{
					_BTFmTimerExit.Click -= BTFmTimerExit_Click;
				}
				_BTFmTimerExit = value;
				if (_BTFmTimerExit != null)
				{
					_BTFmTimerExit.Click += BTFmTimerExit_Click;
				}
			}
		}

		internal virtual Label Label1
		{
			get
			{
				return _Label1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label1 = value;
			}
		}

		internal virtual CheckBox CKBshanghaistock
		{
			get
			{
				return _CKBshanghaistock;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_CKBshanghaistock = value;
			}
		}

		internal virtual CheckBox CKBShenzhenstock
		{
			get
			{
				return _CKBShenzhenstock;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_CKBShenzhenstock = value;
			}
		}

		internal virtual CheckBox CKBKechuangstock
		{
			get
			{
				return _CKBKechuangstock;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_CKBKechuangstock = value;
			}
		}

		internal virtual CheckBox CKBchuangyestock
		{
			get
			{
				return _CKBchuangyestock;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_CKBchuangyestock = value;
			}
		}

		internal virtual Timer Timer1
		{
			get
			{
				return _Timer1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Same pattern as the button: Timer1_Tick stays attached only to the current
				// timer. No Interval is set, so the WinForms default of 100 ms applies.
				if (_Timer1 != null)
				{
					_Timer1.Tick -= Timer1_Tick;
				}
				_Timer1 = value;
				if (_Timer1 != null)
				{
					_Timer1.Tick += Timer1_Tick;
				}
			}
		}

		private void Form3_Load(object sender, EventArgs e)
		{
			// InitializeComponent sets only CustomFormat; Format must also be Custom, or
			// DateTimePicker1.Text uses the default long date format and never equals the string
			// built in Timer1_Tick.
			DateTimePicker1.Format = DateTimePickerFormat.Custom;
			DateTimePicker1.CustomFormat = "yyyy-MM-dd HH:mm";
		}

		private void BTFmTimerExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		public void BTstartTimerdownload_Click(object sender, EventArgs e)
		{
			// The caption doubles as the armed state. If the text is neither caption, neither
			// branch runs and setautodownload is left unchanged.
			if (BTstartTimerdownload.Text == "启动定时下载")
			{
				BTstartTimerdownload.Text = "取消定时下载";
				setautodownload = true;
			}
			else if (BTstartTimerdownload.Text == "取消定时下载")
			{
				BTstartTimerdownload.Text = "启动定时下载";
				setautodownload = false;
			}
		}

		private void Timer1_Tick(object sender, EventArgs e)
		{
			// Both sides are strings in the same "yyyy-MM-dd HH:mm" form, so seconds are ignored.
			// For example, a picker set to 2024-05-06 09:30 matches every tick from 09:30:00 to
			// 09:30:59.
			string strXHStockTime = Strings.Format(DateAndTime.Now, "yyyy-MM-dd HH:mm");
			string strStockTime = DateTimePicker1.Text;
			if (setautodownload && strStockTime == strXHStockTime)
			{
				// Each ticked box starts one process, and the Sleep after it blocks the UI thread
				// for one second. With all four boxes ticked, the form stops responding for about
				// four seconds before the flag is cleared.
				if (CKBchuangyestock.Checked)
				{
					Interaction.Shell(@"IMallstockdata.exe -c", AppWinStyle.NormalFocus);
					Thread.Sleep(1000);
				}
				if (CKBKechuangstock.Checked)
				{
					Interaction.Shell(@"IMallstockdata.exe -k", AppWinStyle.MinimizedFocus);
					Thread.Sleep(1000);
				}
				if (CKBShenzhenstock.Checked)
				{
					Interaction.Shell(@"IMallstockdata.exe -z", AppWinStyle.MaximizedFocus);
					Thread.Sleep(1000);
				}
				if (CKBshanghaistock.Checked)
				{
					Interaction.Shell(@"IMallstockdata.exe -s", AppWinStyle.NormalNoFocus);
					Thread.Sleep(1000);
				}
				// Clearing the flag here keeps the later ticks in the same matching minute from
				// starting the downloader again; the caption offers to arm it again.
				setautodownload = false;
				BTstartTimerdownload.Text = "启动定时下载";
			}
		}
	}
}
