/*
 * Each download button and its matching menu item start an external downloader with a one-letter
 * switch for one market. The two "all" actions start four such processes in a row. Click handlers
 * are hooked up by the designer property setters when InitializeComponent assigns each control, so
 * the constructor must call it. The exit items close the form, the settings item shows another
 * form, and the help items show modal message boxes.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UIStock.My;

namespace UIStock
{
	public partial class Form1 : BaseForm.FormBase
	{
		public Form1()
		{
			// Load is subscribed before InitializeComponent runs, and Form1_Load itself does
			// nothing.
			Load += Form1_Load;
			InitializeComponent();
		}

		private void 下载ToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void BtExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void Btcystockdata_Click(object sender, EventArgs e)
		{
			// The executable name is relative, so it must be found from the working directory or
			// the search path. The returned process ID is ignored.
			Interaction.Shell("IMallstockdata.exe -c", AppWinStyle.NormalFocus);
		}

		private void Btkechstockdata_Click(object sender, EventArgs e)
		{
			// These four switches (-c, -k, -z, -s) are repeated in the matching menu handlers, so
			// a change to one must be copied to its twin.
			Interaction.Shell("IMallstockdata.exe -k", AppWinStyle.NormalFocus);
		}

		private void Btszstockdata_Click(object sender, EventArgs e)
		{
			Interaction.Shell("IMallstockdata.exe -z", AppWinStyle.NormalFocus);
		}

		private void Btshstockdata_Click(object sender, EventArgs e)
		{
			Interaction.Shell("IMallstockdata.exe -s", AppWinStyle.NormalFocus);
		}

		private void 下载创业板股票数据ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Interaction.Shell("IMallstockdata.exe -c", AppWinStyle.NormalFocus);
		}

		private void 下载深市股票数据ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Interaction.Shell("IMallstockdata.exe -z", AppWinStyle.NormalFocus);
		}

		private void 下载沪市股票数据ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Interaction.Shell("IMallstockdata.exe -s", AppWinStyle.NormalFocus);
		}

		private void 系统参数说明ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// ApplicationModal blocks input to this application until the usage notes are
			// dismissed.
			Interaction.MsgBox("中国股票数据下载软件参数说明：所有的文件都需要放置在同\r\n" + "一个文件下面才能让程序正确的运行。下载的股票数据就会以\r\n" + "csv文件格式分别保存在相应的文件里面。csv文件可以直接的\r\n" + "导入到Ms SQL或者MySql，Mongodb等等SQL数据库里面。\r\n" + "csv文件在每一次重新下载时都会被清零，所以请拷贝你需要的\r\n" + "csv文件到你备份的地方，然后重新下载。下载的数据从中国股\r\n" + "市建立的1991年04月03号开始到你运行程序的那一天为止。由于\r\n" + "数据量比较大，超过了Excel文件的最大行数，需要导入到SQL\r\n" + "数据库才能完整的显示。其中深市和沪市分为了两个数据文件。\r\n" + "下载的科创板的数据文件的名称为KeChstockdata.csv\r\n" + "下载的创业板的数据文件的名称为CYstockdata.csv\r\n" + "下载的深市的数据文件的名称为SZstockdata1.CSV和SZstockdata2.csv\r\n" + "下载的沪市的数据文件的名称为SHstockdata1.CSV和SHstockdata2.csv\r\n" + "本软件的运行环境为 .Net 5.0 framwork以及 Python 3.9。\r\n" + "本软件作者：李明。\r\n" + "本软件主页：https://blog.example/stock-tools\r\n", MsgBoxStyle.ApplicationModal, "关于参数设置");
		}

		private void Btallstockdata_Click(object sender, EventArgs e)
		{
			// Shell does not wait by default, so all four downloads run at the same time rather
			// than one after another.
			Interaction.Shell("IMallstockdata.exe -c", AppWinStyle.NormalFocus);
			Interaction.Shell("IMallstockdata.exe -k", AppWinStyle.NormalFocus);
			Interaction.Shell("IMallstockdata.exe -z", AppWinStyle.NormalFocus);
			Interaction.Shell("IMallstockdata.exe -s", AppWinStyle.NormalFocus);
		}

		private void 关于ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Interaction.MsgBox("本软件为免费软件，可以自由传播", MsgBoxStyle.ApplicationModal, "关于本软件");
		}

		private void 下载可创板股票数据ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Interaction.Shell("IMallstockdata.exe -k", AppWinStyle.NormalFocus);
		}

		private void Form1_Load(object sender, EventArgs e)
		{
		}

		private void 下载全部股票数据ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// This does the same as the "all" button handler, so keep the two in step.
			Interaction.Shell("IMallstockdata.exe -c", AppWinStyle.NormalFocus);
			Interaction.Shell("IMallstockdata.exe -k", AppWinStyle.NormalFocus);
			Interaction.Shell("IMallstockdata.exe -z", AppWinStyle.NormalFocus);
			Interaction.Shell("IMallstockdata.exe -s", AppWinStyle.NormalFocus);
		}

		private void 文件ToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}

		private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void 设置ToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// This uses the My.Forms default instance, so repeated clicks show the same Form3
			// rather than opening new ones.
			MyProject.Forms.Form3.Show();
		}
	}
}
