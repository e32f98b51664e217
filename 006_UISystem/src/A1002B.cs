/*
 * Generic browse window over the public DataTable dt, which the opener fills. brStr chooses,
 * titles and sizes the columns. hrStr sets the title and can override the width and height.
 * RowCurr picks the starting row. All must be set before the form loads. The grid is read-only; a
 * content double-click, Escape or a key character closes the form, and dtItem is left holding the
 * index of the last row entered.
 */
using BLL;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using Model;
using System.Data.OleDb;
using DBUtility;
using Common;

namespace UISystem
{
    public partial class A1002B : Form
    {
        /// <summary>
        /// Rows to display, supplied by the opener; the form only reads it.
        /// </summary>
        public DataTable dt = new DataTable();
        public A1002B()
        {
            InitializeComponent();
        }
        private int _dtItem;
        public int dtItem
        {
            set
            {
                _dtItem = value;
            }
            get
            {
                return _dtItem;
            }
        }
        private void A1002B_Load(object sender, EventArgs e)
        {
            dgv1.DataSource = null;
            dgv1.AllowUserToAddRows = false;
            dgv1.ReadOnly = true;
            dgv1.RowHeadersWidth = 25;
            dgv1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            // Without brStr, one column is generated for each column of dt.
            if (string.IsNullOrEmpty(brStr))
            {
                dgv1.AutoGenerateColumns = true;
                dgv1.DataSource = dt;
            }
            else
            {
                //brStr="col1=title1:100,col2=title2:300"
                try
                {
                    dgv1.AutoGenerateColumns = false;
                    // Each comma-separated entry splits on '=' and ':' into column, header and
                    // width. ColumnCount follows the entry count, but an entry without exactly
                    // three parts does not advance i. For "col1=title1:100,col2=title2:300" two
                    // columns are bound and cWidth becomes 400.
                    string[] tmpSplit = brStr.Trim().Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    dgv1.ColumnCount = tmpSplit.Length;
                    int i = 0, cWidth = 0, flWidth = 0;
                    foreach (string s in tmpSplit)
                    {
                        string[] cSubSplit = s.Trim().Split(new Char[] { '=', ':' }, StringSplitOptions.RemoveEmptyEntries);
                        if (cSubSplit.Length == 3)
                        {
                            dgv1.Columns[i].DataPropertyName = cSubSplit[0].Trim();
                            dgv1.Columns[i].HeaderText = cSubSplit[1].Trim();
                            // A width that is not a number throws, and the catch below rethrows
                            // it.
                            dgv1.Columns[i].Width = int.Parse(cSubSplit[2].Trim());
                            dgv1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                            cWidth += int.Parse(cSubSplit[2].Trim());
                            i++;
                        }
                    }
                    dgv1.DataSource = dt;
                    // Part 0 of hrStr is not used; part 1 is the title, part 2 replaces the summed
                    // column width, and part 3 sets the form height. For example,
                    // "x=Title:500:300" gives the title "Title", cWidth 500 and flWidth 300.
                    if (!string.IsNullOrEmpty(hrStr))
                    {
                        string[] fhrSplit = hrStr.Trim().Split(new Char[] { '=', ':' }, StringSplitOptions.RemoveEmptyEntries);
                        if (fhrSplit.Length == 2)
                        {
                            this.Text = fhrSplit[1];
                        }
                        if (fhrSplit.Length == 3)
                        {
                            this.Text = fhrSplit[1];
                            cWidth = int.Parse(fhrSplit[2].Trim());
                        }
                        if (fhrSplit.Length == 4)
                        {
                            this.Text = fhrSplit[1];
                            cWidth = int.Parse(fhrSplit[2].Trim());
                            flWidth = int.Parse(fhrSplit[3].Trim());
                        }
                    }
                    // Width is cWidth plus 27 for the form and plus 20 for the grid, and the grid
                    // is 26 shorter than the form. For example, cWidth 400 gives a 427-wide form
                    // and a 420-wide grid. Height stays as designed unless part 3 of hrStr is
                    // given.
                    if (flWidth == 0)
                    {
                        this.Size = new System.Drawing.Size(cWidth + 27, this.Size.Height);
                        dgv1.Size = new System.Drawing.Size(cWidth + 20, this.Size.Height - 26);
                    }
                    else
                    {
                        this.Size = new System.Drawing.Size(cWidth + 27, flWidth);
                        dgv1.Size = new System.Drawing.Size(cWidth + 20, flWidth - 26);
                    }
                    // Places the form at half the spare width and height of the working area. With
                    // a 1920-wide area and a 427-wide form, spare is 1493 and x is 746. When the
                    // form is larger than the area, the spare is taken as 20, placing it at 10.
                    Rectangle screenBounds = Screen.GetWorkingArea(this);
                    int zWidth = 0;
                    int zHeight = 0;
                    zWidth = screenBounds.Width - this.Width;
                    zHeight = screenBounds.Height - this.Height;
                    if (zWidth < 0)
                    {
                        zWidth = 20;
                    }
                    if (zHeight < 0)
                    {
                        zHeight = 20;
                    }
                    this.Location = new System.Drawing.Point(zWidth / 2, zHeight / 2);
                    // A RowCurr past the rows, as in an empty table, leaves the current cell alone.
                    if (RowCurr < dgv1.Rows.Count)
                        dgv1.CurrentCell = dgv1.Rows[RowCurr].Cells[0];
                }
                catch (Exception ex)
                {
                    // Only the message is carried into the new exception, which leaves Load.
                    throw new Exception(ex.Message);
                }
            }
            dgv1.Focus();
        }

        /// <summary>
        /// Index of the row made current on load; it is read only when brStr is set.
        /// </summary>
        private int _RowCurr = 0;
        public int RowCurr
        {
            set
            {
                _RowCurr = value;
            }
            get
            {
                return _RowCurr;
            }

        }
        /// <summary>
        /// brStr and hrStr are the column and header layouts parsed in Load.
        /// </summary>
        public string brStr, hrStr;
        private void dgv1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            dtItem = e.RowIndex;
        }

        /// <summary>
        /// Closing here leaves dtItem at the row just entered.
        /// </summary>
        private void dgv1_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Close();
        }

        private void dgv1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)29)
            {
                Close();
            }
        }

        private void dgv1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                Close();
            }
        }
    }
}
