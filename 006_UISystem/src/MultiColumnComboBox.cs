/*
 * Owner-drawn combo box whose items are expected to be DataRowView rows. ShownColumns pairs each
 * column name with a width, taking the names from ColumnNames or, when that is blank, from the
 * first item's table. OnDropDown widens the list to fit those widths, and OnDrawItem paints each
 * list row as side-by-side cells of those widths. A selection copies one column of the chosen row
 * into LinkedTextBox. The column list is rebuilt on every drop-down and every drawn item, so
 * property changes show at the next paint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MultiColumnComboBoxDemo
{
    /// <summary>
    /// 多列下拉框：列表中按 ColumnWidths 的寬度逐列顯示所綁定的行
    /// </summary>
    public class MultiColumnComboBox : ComboBox
    {
        public bool AutoComplete { get; set; }
        public bool AutoDropdown { get; set; }
        public Color BackColorEven { get; set; } = Color.White;
        public Color BackColorOdd { get; set; } = Color.White;
        /// <summary>要顯示的列名，以逗號分隔；為空時顯示全部列</summary>
        public string ColumnNames { get; set; } = "";
        public int ColumnWidthDefault { get; set; } = 75;
        /// <summary>各列寬度，以逗號分隔，例如 "40,180"</summary>
        public string ColumnWidths { get; set; } = "";
        /// <summary>選中時把該列的值寫入 LinkedTextBox</summary>
        public int LinkedColumnIndex { get; set; }
        public TextBox LinkedTextBox { get; set; }

        public MultiColumnComboBox()
        {
            // Without an owner-draw mode OnDrawItem is never called, and the items show as plain
            // text.
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        /// <summary>列表中顯示的列及其寬度</summary>
        private List<KeyValuePair<string, int>> ShownColumns()
        {
            var columns = new List<KeyValuePair<string, int>>();
            // Names come from the first item only, so all items are assumed to share its table.
            // With no items, or a first item that is not a DataRowView, no columns are shown.
            DataRowView first = Items.Count > 0 ? Items[0] as DataRowView : null;
            if (first == null)
                return columns;
            // Widths split on commas or semicolons with empty entries dropped, while names split
            // on commas only. So "40,,180" gives widths 40 and 180 to the first two names.
            string[] widths = ColumnWidths.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            IEnumerable<string> names = ColumnNames.Trim() == ""
                ? first.Row.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                : ColumnNames.Split(',').Select(n => n.Trim());
            int i = 0;
            foreach (string name in names)
            {
                int width;
                // A missing or non-numeric width falls back to ColumnWidthDefault: names
                // code,name,desc with widths "40,x" give 40, 75 and 75.
                if (i >= widths.Length || !int.TryParse(widths[i].Trim(), out width))
                    width = ColumnWidthDefault;
                columns.Add(new KeyValuePair<string, int>(name, width));
                i++;
            }
            return columns;
        }

        protected override void OnDropDown(EventArgs e)
        {
            int width = ShownColumns().Sum(c => c.Value);
            // Widths 40 and 180 with a 17-pixel scroll bar make 237. The list is never narrower
            // than the box, and with no columns its width is left as it was.
            if (width > 0)
                DropDownWidth = Math.Max(width + SystemInformation.VerticalScrollBarWidth, Width);
            base.OnDropDown(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            DataRowView row = Items[e.Index] as DataRowView;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            // Index 0 takes BackColorEven and index 1 BackColorOdd; a selected row uses the system
            // highlight instead.
            Color back = selected ? SystemColors.Highlight : (e.Index % 2 == 0 ? BackColorEven : BackColorOdd);
            using (Brush brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, e.Bounds);
            Color fore = selected ? SystemColors.HighlightText : ForeColor;
            // The edit part of the closed box, and any item that is not a row, is drawn as one
            // text from GetItemText.
            if (row == null || (e.State & DrawItemState.ComboBoxEdit) != 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds, fore, TextFormatFlags.Left);
                return;
            }
            int x = e.Bounds.Left;
            foreach (KeyValuePair<string, int> column in ShownColumns())
            {
                Rectangle cell = new Rectangle(x, e.Bounds.Top, column.Value, e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, Convert.ToString(row[column.Key]).Trim(), Font, cell, fore, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                x += column.Value;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            DataRowView row = SelectedItem as DataRowView;
            // LinkedColumnIndex counts all of the table's columns in table order, not just the
            // shown ones.
            if (LinkedTextBox != null && row != null && LinkedColumnIndex < row.Row.Table.Columns.Count)
                LinkedTextBox.Text = Convert.ToString(row[LinkedColumnIndex]);
            base.OnSelectedIndexChanged(e);
        }
    }
}
