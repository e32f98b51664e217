/*
 * Dialog that finds a program by the start of its code. The caller puts a starting text in code,
 * and the Load handler copies it into the box. The find button loads the program browse table
 * through sys_programBLL and keeps the first row whose trimmed code begins with the trimmed input,
 * ignoring case. On a match, code is replaced and the dialog closes with OK. Otherwise a message
 * is shown and the dialog stays open, so the caller should read code only after an OK result.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BLL;
using Common;

namespace UISystem
{
    /// <summary>
    /// 查找程序：返回第一個編碼以所輸入內容開頭的程序
    /// </summary>
    public class A1004B : Form
    {
        private TextBox txt_code;
        private Button but_ok;
        private Button but_cancel;

        /// <summary>
        /// 打開時為查找的起始內容，確定後為找到的程序編碼
        /// </summary>
        public string code = "";

        public A1004B()
        {
            Label label = new Label { Text = "程序编码", Location = new System.Drawing.Point(12, 15), AutoSize = true };
            txt_code = new TextBox { Name = "txt_code", Location = new System.Drawing.Point(80, 12), Width = 160 };
            but_ok = new Button { Name = "but_ok", Text = "查找", Location = new System.Drawing.Point(80, 45) };
            but_cancel = new Button { Name = "but_cancel", Text = "取消", Location = new System.Drawing.Point(165, 45), DialogResult = DialogResult.Cancel };
            but_ok.Click += new EventHandler(but_ok_Click);
            this.Controls.AddRange(new Control[] { label, txt_code, but_ok, but_cancel });
            this.AcceptButton = but_ok;
            this.CancelButton = but_cancel;
            this.ClientSize = new System.Drawing.Size(260, 85);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "[A1004B]查找程序";
            // The text is copied on Load, not in the constructor, so a code set after construction
            // but before showing still reaches the box.
            this.Load += (sender, e) => txt_code.Text = code;
        }

        private void but_ok_Click(object sender, EventArgs e)
        {
            string key = txt_code.Text.Trim();
            // An empty key matches every code and gives the table's first row. The key "a10"
            // matches a code such as "A1004B".
            DataRow found = new sys_programBLL().GetBrowseTable(null).AsEnumerable()
                .FirstOrDefault(r => r["code"].ToString().Trim().StartsWith(key, StringComparison.OrdinalIgnoreCase));
            if (found == null)
            {
                FormFunc.ShowInfoBox("没有编码以 " + key + " 开头的程序！");
                txt_code.Focus();
                return;
            }
            code = found["code"].ToString().Trim();
            this.DialogResult = DialogResult.OK;
        }
    }
}
