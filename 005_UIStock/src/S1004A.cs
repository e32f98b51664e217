/*
 * Builds a fixed dialog of seventeen labeled DevExpress editors, fifteen TextEdit and two
 * ComboBoxEdit, laid out in two columns. OK and Cancel close it with the matching DialogResult.
 * The editors are public fields so the caller can fill them before showing the dialog and read
 * them after OK. The mode string only changes the title.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace UIStock
{
    /// <summary>
    /// 基礎信息的新增或修改對話框，S1004 讀寫其中的各欄位
    /// </summary>
    public class S1004A : Form
    {
        public TextEdit textEdit1 = new TextEdit();
        public TextEdit textEdit2 = new TextEdit();
        public TextEdit guige = new TextEdit();
        public TextEdit textEdit4 = new TextEdit();
        public TextEdit textEdit5 = new TextEdit();
        public TextEdit textEdit6 = new TextEdit();
        public TextEdit textEdit7 = new TextEdit();
        public TextEdit textEdit8 = new TextEdit();
        public ComboBoxEdit comboBoxEdit1 = new ComboBoxEdit();
        public ComboBoxEdit comboBoxEdit2 = new ComboBoxEdit();
        public TextEdit textEdit15 = new TextEdit();
        public TextEdit textEdit9 = new TextEdit();
        public TextEdit textEdit10 = new TextEdit();
        public TextEdit textEdit11 = new TextEdit();
        public TextEdit textEdit12 = new TextEdit();
        public TextEdit textEdit13 = new TextEdit();
        public TextEdit textEdit14 = new TextEdit();
        private Button OK = new Button();
        private Button Cancel = new Button();

        public S1004A(string mode)
        {
            // fields and captions are paired by index, so both arrays must keep the same order and
            // length.
            Control[] fields = { textEdit1, textEdit2, guige, textEdit4, textEdit5, textEdit6, textEdit7, textEdit8, comboBoxEdit1,
                comboBoxEdit2, textEdit15, textEdit9, textEdit10, textEdit11, textEdit12, textEdit13, textEdit14 };
            string[] captions = { "产品编码", "产品名称", "规格", "需求分类号", "围数", "标准数量/重量", "箱数", "备品数", "备品单位",
                "备品条件", "包装单位", "层级数量", "层级单位", "扎级数量", "扎级单位", "最小包装数量", "最小单位" };
            for (int i = 0; i < fields.Length; i++)
            {
                // Even indexes go to the left column at x = 12 and odd ones to the right at x =
                // 262. Each pair shares a row 28 pixels tall, so the last field (i = 16) sits on
                // the left at y = 236, above the buttons at 270.
                int x = 12 + (i % 2) * 250;
                int y = 12 + (i / 2) * 28;
                this.Controls.Add(new Label { Text = captions[i], Location = new Point(x, y + 3), Size = new Size(90, 20) });
                fields[i].Location = new Point(x + 95, y);
                fields[i].Size = new Size(140, 21);
                this.Controls.Add(fields[i]);
            }
            OK.Text = "确定";
            // Setting DialogResult lets the button close the dialog with that result without a
            // Click handler.
            OK.DialogResult = DialogResult.OK;
            OK.Location = new Point(170, 270);
            Cancel.Text = "取消";
            Cancel.DialogResult = DialogResult.Cancel;
            Cancel.Location = new Point(260, 270);
            this.Controls.Add(OK);
            this.Controls.Add(Cancel);
            this.AcceptButton = OK;
            this.CancelButton = Cancel;
            this.ClientSize = new Size(510, 305);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            // The mode text follows the form code in the title.
            this.Text = "[S1004A]" + mode;
        }
    }
}
