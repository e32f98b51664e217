// Stand-in for the DevExpress grid (XtraGrid), which can't be had here. GridControl shows its main
// view's rows in a DataGridView with a footer row of the columns' summaries and, under the focused
// row, the rows of each level's DataRelation; ExportToXls writes the main view's rows with their
// captions to an .xls file through NPOI.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.XtraPrinting
{
    public enum TextExportMode { Value, Text }

    public class XlsExportOptions
    {
        public TextExportMode TextExportMode { get; set; }

        public XlsExportOptions(TextExportMode mode)
        {
            TextExportMode = mode;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridSummaryItem
    {
        private SummaryItemType summaryType = SummaryItemType.None;
        private string displayFormat = "";
        internal Action Changed;

        public SummaryItemType SummaryType
        {
            get { return summaryType; }
            set { summaryType = value; Changed?.Invoke(); }
        }

        public string DisplayFormat
        {
            get { return displayFormat; }
            set { displayFormat = value; Changed?.Invoke(); }
        }

        /// <summary>The footer text of this summary over the values of a column.</summary>
        internal string Text(IEnumerable<object> values)
        {
            List<object> present = values.Where(v => v != null && !(v is DBNull)).ToList();
            object value;
            switch (summaryType)
            {
                case SummaryItemType.Sum: value = present.Sum(v => Convert.ToDecimal(v)); break;
                case SummaryItemType.Min: value = present.Count == 0 ? null : present.Min(v => Convert.ToDecimal(v)); break;
                case SummaryItemType.Max: value = present.Count == 0 ? null : present.Max(v => Convert.ToDecimal(v)); break;
                case SummaryItemType.Average: value = present.Count == 0 ? null : (object)present.Average(v => Convert.ToDecimal(v)); break;
                case SummaryItemType.Count: value = values.Count(); break;
                default: return "";
            }
            string format = displayFormat == "" ? "{0}" : displayFormat;
            if (!format.Contains("{0"))
                return format.Trim('{', '}');
            return string.Format(format, value);
        }
    }

    public class GridColumn
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public GridSummaryItem SummaryItem { get; } = new GridSummaryItem();
    }

    public class GridColumnCollection : List<GridColumn>
    {
        internal Action Changed;

        public GridColumn this[string fieldName]
        {
            get { return Find(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)); }
        }

        public new void Add(GridColumn column)
        {
            base.Add(column);
            column.SummaryItem.Changed = Changed;
        }

        public new void Clear()
        {
            base.Clear();
            Changed?.Invoke();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class OptionsBehavior { public bool Editable { get; set; } = true; }
    public class OptionsClipboard { public Utils.DefaultBoolean CopyColumnHeaders { get; set; } }
    public class OptionsPrint { public bool PrintDetails { get; set; } }

    public class OptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class OptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowFooter { get; set; }
    }

    public class GridView : BaseView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public OptionsBehavior OptionsBehavior { get; } = new OptionsBehavior();
        public OptionsClipboard OptionsClipboard { get; } = new OptionsClipboard();
        public OptionsPrint OptionsPrint { get; } = new OptionsPrint();
        public OptionsSelection OptionsSelection { get; } = new OptionsSelection();
        public OptionsView OptionsView { get; } = new OptionsView();
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        /// <summary>Sets a DataGridView to show this view's rows as its options say.</summary>
        internal void Apply(DataGridView grid)
        {
            // Only these three options are applied here. OptionsClipboard, OptionsPrint,
            // ShowGroupPanel, EnableAppearanceFocusedCell and FocusRectStyle are stored but change
            // nothing, unlike in DevExpress, where they change the grid's behavior and look.
            grid.ReadOnly = !OptionsBehavior.Editable;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            // CheckBoxRowSelect becomes plain full-row selection here, without the check box
            // column that DevExpress adds.
            grid.SelectionMode = OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect
                ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>
    /// Only a holder of values here: bands are never drawn, unlike the header bands of the
    /// DevExpress banded grid.
    /// </summary>
    public class GridBand
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridLevelNodeCollection : List<GridLevelNode>
    {
    }

    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridLevelTree
    {
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class ViewRepositoryCollection : List<BaseView>
    {
    }

    public class GridControl : UserControl, ISupportInitialize
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly DataGridView footer = new DataGridView();
        private readonly Panel details = new Panel();
        private readonly List<KeyValuePair<GridLevelNode, DataGridView>> levels = new List<KeyValuePair<GridLevelNode, DataGridView>>();
        private BaseView mainView;
        private object dataSource;

        public GridControl()
        {
            foreach (DataGridView g in new[] { grid, footer })
            {
                g.AllowUserToAddRows = false;
                g.AllowUserToDeleteRows = false;
                g.RowHeadersVisible = false;
                g.AutoGenerateColumns = false;
            }
            grid.Dock = DockStyle.Fill;
            footer.Dock = DockStyle.Bottom;
            footer.ColumnHeadersVisible = false;
            footer.ReadOnly = true;
            footer.DefaultCellStyle.SelectionBackColor = footer.DefaultCellStyle.BackColor;
            footer.DefaultCellStyle.SelectionForeColor = footer.DefaultCellStyle.ForeColor;
            footer.ScrollBars = ScrollBars.None;
            footer.Height = 24;
            footer.Visible = false;
            details.Dock = DockStyle.Bottom;
            details.Visible = false;
            grid.CurrentCellChanged += (s, e) => ShowDetails(0);
            grid.ColumnWidthChanged += (s, e) => footer.Columns[e.Column.Index].Width = e.Column.Width;
            Controls.Add(grid);
            Controls.Add(footer);
            Controls.Add(details);
        }

        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                View.Columns.Changed = RefreshFooter;
            }
        }

        private GridView View => (GridView)mainView;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Populate();
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>
        /// Only a DataTable is shown. A DataView or list leaves the grid empty here, while the
        /// DevExpress GridControl binds those too.
        /// </summary>
        private DataTable Table => dataSource as DataTable;

        /// <summary>Shows the main table under the main view's columns, made from the table when it has none.</summary>
        private void Populate()
        {
            levels.Clear();
            details.Controls.Clear();
            grid.DataSource = null;
            grid.Columns.Clear();
            footer.Rows.Clear();
            footer.Columns.Clear();
            if (Table == null)
                return;
            if (View.Columns.Count == 0)
            {
                foreach (DataColumn c in Table.Columns)
                    View.Columns.Add(new GridColumn { FieldName = c.ColumnName, Caption = c.ColumnName });
            }
            foreach (GridColumn c in View.Columns)
            {
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = c.FieldName, DataPropertyName = c.FieldName, HeaderText = c.Caption });
                footer.Columns.Add(c.FieldName, c.Caption);
            }
            grid.DataSource = Table;
            View.Apply(grid);
            BuildLevels();
            RefreshFooter();
        }

        private void RefreshFooter()
        {
            footer.Visible = View.OptionsView.ShowFooter && footer.Columns.Count > 0;
            if (!footer.Visible)
                return;
            if (footer.Rows.Count == 0)
                footer.Rows.Add();
            foreach (GridColumn c in View.Columns)
            {
                if (footer.Columns.Contains(c.FieldName))
                    footer.Rows[0].Cells[c.FieldName].Value = c.SummaryItem.Text(Table.AsEnumerable().Select(r => r[c.FieldName]));
            }
        }

        /// <summary>One grid for each level of the level tree whose relation the data holds; Populate has cleared the old ones.</summary>
        private void BuildLevels()
        {
            var pending = new Queue<GridLevelNode>(LevelTree.Nodes);
            while (pending.Count > 0)
            {
                GridLevelNode node = pending.Dequeue();
                if (Table.DataSet == null || !Table.DataSet.Relations.Contains(node.RelationName))
                    continue;
                var level = new DataGridView { Dock = DockStyle.Top, Height = 120, AllowUserToAddRows = false, RowHeadersVisible = false };
                (node.LevelTemplate as GridView)?.Apply(level);
                int index = levels.Count;
                level.CurrentCellChanged += (s, e) => ShowDetails(index + 1);
                levels.Add(new KeyValuePair<GridLevelNode, DataGridView>(node, level));
                details.Controls.Add(level);
                level.BringToFront();
                foreach (GridLevelNode child in node.Nodes)
                    pending.Enqueue(child);
            }
            details.Height = levels.Count * 120;
            details.Visible = levels.Count > 0;
            ShowDetails(0);
        }

        /// <summary>Fills the levels from the given one on with the children of their parent's focused row.</summary>
        private void ShowDetails(int from)
        {
            for (int i = from; i < levels.Count; i++)
            {
                DataRelation relation = Table?.DataSet?.Relations[levels[i].Key.RelationName];
                if (relation == null)
                    continue;
                DataGridView parent = relation.ParentTable == Table ? grid : levels.Select(l => l.Value).FirstOrDefault(g => (g.DataSource as DataView)?.Table == relation.ParentTable);
                DataRowView row = parent?.CurrentRow?.DataBoundItem as DataRowView;
                levels[i].Value.DataSource = row == null ? null : row.CreateChildView(relation);
            }
        }

        /// <summary>Writes the main view's rows, under their captions, to an .xls file.</summary>
        public void ExportToXls(string filePath)
        {
            IWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < View.Columns.Count; c++)
                header.CreateCell(c).SetCellValue(View.Columns[c].Caption);
            int r = 1;
            foreach (DataGridViewRow row in grid.Rows)
            {
                IRow line = sheet.CreateRow(r++);
                for (int c = 0; c < View.Columns.Count; c++)
                {
                    object value = ((DataRowView)row.DataBoundItem)[View.Columns[c].FieldName];
                    ICell cell = line.CreateCell(c);
                    if (value is DBNull) continue;
                    if (value is decimal || value is int || value is long || value is double)
                        cell.SetCellValue(Convert.ToDouble(value));
                    else if (value is DateTime)
                        cell.SetCellValue(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss"));
                    else
                        cell.SetCellValue(Convert.ToString(value));
                }
            }
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                book.Write(fs);
        }
    }
}
