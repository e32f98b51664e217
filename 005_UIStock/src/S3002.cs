/*
 * Queries in-stock records from the Stock table and shows them in a master-detail grid, filtered
 * by the values typed or picked in the condition box. On load, com_bind fills the warehouse and
 * inventory pickers, whose codes later become query parameters. The detail button runs bind, which
 * loads a package level and a per-barcode level and links them with the relation "明细". The summary
 * button runs a three-level version with a top level per warehouse, demand code, item and batch
 * that adds allocated, scanned and available quantities. Each query rebuilds the grid columns and
 * footer totals, and the toolbar also offers Excel export and close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Common;
using DevExpress.XtraEditors;

namespace UIStock
{
    public partial class S3002 : BaseForm.FormBase
    {
        /// <summary>
        /// Connection string read once in the constructor; bind and the summary handler open their
        /// own connections with it, while com_bind goes through DbHelperSQL instead.
        /// </summary>
        private string connStr;
        public S3002()
        {
            InitializeComponent();
            connStr = DBUtility.ClassTools.ConnStr;
        }

        private void S3002cs_Load(object sender, EventArgs e)
        {
            // The pickers must be filled before any query runs, because the filter code reads
            // their EditValue codes.
            com_bind();
        }

        /// <summary>
        /// Each lookup shows a name but holds a code as EditValue, so the queries filter on 仓库编码
        /// and 存货编码 rather than on the names the user sees.
        /// </summary>
        public void com_bind()
        {
            DataSet dstwh = DBUtility.DbHelperSQL.Query("select * from v_Warehouse order by 仓库编码");

            lookUpEdit1.Properties.DisplayMember = "仓库名称";
            lookUpEdit1.Properties.ValueMember = "仓库编码";
            lookUpEdit1.Properties.DataSource = dstwh.Tables[0];

            // The column aliases must match the DisplayMember and ValueMember strings set below,
            // or the lookup cannot resolve names and codes.
            DataSet dstcinvcode = DBUtility.DbHelperSQL.Query("select cInvCode as 存货编码,cInvName as 存货名称 " +
                              "from Inventory");
            searchLookUpEdit1.Properties.DisplayMember = "存货名称";
            searchLookUpEdit1.Properties.ValueMember = "存货编码";
            searchLookUpEdit1.Properties.DataSource = dstcinvcode.Tables[0];
        }

        private void gridControl1_Click(object sender, EventArgs e)
        {

        }

        public void bind()
        {
            string strwhere = "";
            List<SqlParameter> parms = new List<SqlParameter>();
            // Text is tested for blank, but for the lookup it is the displayed name, so the
            // parameter takes EditValue, which holds the warehouse code.
            if (lookUpEdit1.Text.Trim() != "")
            {
                strwhere = strwhere + " and a.cWhCode=@cWhCode";
                parms.Add(new SqlParameter("@cWhCode", lookUpEdit1.EditValue.ToString()));
            }
            if (searchLookUpEdit2.Text.Trim() != "")
            {
                strwhere = strwhere + " and a.Demandcode=@Demandcode";
                parms.Add(new SqlParameter("@Demandcode", searchLookUpEdit2.EditValue.ToString()));
            }
            if (searchLookUpEdit1.Text.Trim() != "")
            {
                strwhere = strwhere + " and a.cInvCode=@cInvCode";
                parms.Add(new SqlParameter("@cInvCode", searchLookUpEdit1.EditValue.ToString()));
            }
            if (MoCode.Text.Trim() != "")
            {
                strwhere = strwhere + " and a.MoCode=@MoCode";
                parms.Add(new SqlParameter("@MoCode", MoCode.Text.Trim()));
            }

            // One parameter is used twice, so a scanned code matches a record by its own barcode
            // or by its outer package barcode.
            if (barcode.Text.Trim() != "")
            {
                strwhere = strwhere + " and (a.barcode=@barcode or a.mbarcode=@barcode)";
                parms.Add(new SqlParameter("@barcode", barcode.Text.Trim()));
            }
            if (location.Text.Trim() != "")
            {
                strwhere = strwhere + " and a.location=@location";
                parms.Add(new SqlParameter("@location", location.Text.Trim()));
            }

            // The inner query sums quantity and weight per raw barcode pair and per day; the outer
            // query regroups on 外包装条码, which falls back to BarCode when mBarCode is blank, so the
            // items in one package collapse into one row. create_dt is cut to yyyy-mm-dd by style
            // 23, so records from the same day merge. Example: two records under package P1 made
            // on the same day with quantities 5 and 3 give one row with 数量 8.
            string sql = "select 外包装条码,仓库,货架,工令单号,需求分类号,客户编码,客户名称,存货编码,存货名称,\r\n" +
            "批号,包装类型,SUM(数量) as 数量,SUM(重量) as 重量,生产日期 from (\r\n" +
            "SELECT case when rtrim(isnull(mBarCode,''))='' then BarCode else mBarCode end as 外包装条码,cWhName as 仓库,location as 货架,\r\n" +
            "      [MoCode] as 工令单号,Demandcode as 需求分类号\r\n" +
            "      ,a.cCusCode as 客户编码\r\n" +
            "      ,b.cCusName as 客户名称      \r\n" +
            "      ,a.[cInvCode] as 存货编码\r\n" +
            "      ,c.cInvName as 存货名称\r\n" +
            "      ,[Batch] as 批号,PackingUnit as 包装类型\r\n" +
            "      ,SUM(s_qty) as 数量\r\n" +
            "      ,SUM(s_Weight) as 重量,CONVERT(varchar(100), create_dt, 23) as 生产日期\r\n" +
            "  FROM [Stock] as a  \r\n" +
            "  left join dbo.Customer as b on a.cCusCode=b.cCusCode\r\n" +
            "  left join dbo.Inventory as c on a.cInvCode=c.cInvCode\r\n" +
            "left join Warehouse as d on a.cWhCode=d.cWhCode\r\n" +
            "  where status='已入库' and (isnull(mbarcode,'')!='' or PackingUnit!='箱') " + strwhere + "\r\n" +
            "GROUP BY mbarcode ,BarCode,cWhName,location,\r\n" +
            "      [MoCode],Demandcode\r\n" +
            "      ,a.cCusCode\r\n" +
            "      ,b.cCusName      \r\n" +
            "      ,a.[cInvCode]\r\n" +
            "      ,c.cInvName\r\n" +
            "      ,[Batch],PackingUnit,CONVERT(varchar(100), create_dt, 23)) as p\r\n" +
            "      group by 外包装条码,仓库,货架,工令单号,需求分类号,客户编码,客户名称,存货编码,存货名称,\r\n" +
            "批号,包装类型,生产日期\r\n" +
            "  order by 工令单号 desc";
            // Child rows: one per stock record that has an outer barcode, ungrouped, with the same
            // filter appended.
            string sql1 = "SELECT barcode as 条码,mbarcode as 外包装条码,cWhName as 仓库,location as 货架,\r\n" +
            "      [MoCode] as 工令单号,Demandcode as 需求分类号\r\n" +
            "      ,a.cCusCode as 客户编码\r\n" +
            "      ,b.cCusName as 客户名称      \r\n" +
            "      ,a.[cInvCode] as 存货编码\r\n" +
            "      ,c.cInvName as 存货名称\r\n" +
            "      ,[Batch] as 批号,PackingUnit as 包装类型\r\n" +
            "      ,s_qty as 数量\r\n" +
            "      ,s_Weight as 重量,create_dt as 生产日期\r\n" +
            "  FROM [Stock] as a  \r\n" +
            "  left join dbo.Customer as b on a.cCusCode=b.cCusCode\r\n" +
            "  left join dbo.Inventory as c on a.cInvCode=c.cInvCode\r\n" +
            "left join Warehouse as d on a.cWhCode=d.cWhCode\r\n" +
            "  where status='已入库' and isnull(mbarcode,'')!='' " + strwhere + "\r\n" +
            "  order by MoCode desc";
            DataSet ds = new DataSet();
            // The connection is opened once and stays open for both fills; the using block closes
            // it even when a fill fails.
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    // The parameters are attached once to a single command and reused for every
                    // query text, which works because each text appends the same strwhere.
                    cmd.Parameters.AddRange(parms.ToArray());
                    cmd.CommandText = sql;
                    conn.Open();
                    SqlDataAdapter dataAdapt = new SqlDataAdapter(cmd);
                    dataAdapt.Fill(ds, "dt1");
                    cmd.CommandText = sql1;
                    SqlDataAdapter dataAdapt1 = new SqlDataAdapter(cmd);
                    dataAdapt1.Fill(ds, "dt2");
                }
                catch (Exception ex)
                {
                    // On failure the method returns before touching the grid, so the previous
                    // result stays on screen.
                    FormFunc.ShowErrorBox("错误:" + ex.Message);
                    return;
                }
            }
            // Both tables carry 仓库 as the warehouse name, not the code, so parent and child rows
            // are matched by name.
            DataColumn[] columns = new DataColumn[] { 
                ds.Tables["dt1"].Columns["仓库"],
                ds.Tables["dt1"].Columns["外包装条码"],
                ds.Tables["dt1"].Columns["货架"]};
            DataColumn[] columns1 = new DataColumn[]{
                ds.Tables["dt2"].Columns["仓库"],
                ds.Tables["dt2"].Columns["外包装条码"],
                ds.Tables["dt2"].Columns["货架"]};
                    // Relation "明细" matches the name of the first child level in the designer
                    // tree, so the grid shows dt2 under each dt1 package row. Parent keys are
                    // warehouse, package barcode and shelf; a package made over several days has a
                    // dt1 row for each day, so the relation builds no constraints.
                    ds.Relations.Add("明细", columns, columns1, false);
            // Clearing the columns lets the grid build new ones from the new table's fields, so
            // the summary lines below can look columns up by their Chinese field names.
            dgv1.Columns.Clear();
            // Only dt1 is bound; the grid finds the child rows through the relation whose name
            // matches the designer's level node.
            gridControl1.DataSource = ds.Tables[0];
            dgv1.Columns["数量"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            dgv1.Columns["数量"].SummaryItem.DisplayFormat = "{0:0}";
            dgv1.Columns["重量"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            dgv1.Columns["重量"].SummaryItem.DisplayFormat = "{0:0.0000}";
            // A Count on 包装类型 puts the number of package rows in the footer as "合计：n".
            dgv1.Columns["包装类型"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            dgv1.Columns["包装类型"].SummaryItem.DisplayFormat = "合计：{0}";
        }

        /// <summary>
        /// Writes the grid, as currently shown, to the chosen .xls path and confirms with a
        /// message; nothing happens if the dialog is cancelled.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "导出Excel";
            dialog.Filter = "Excel文件(*.xls)|*.xls";
            DialogResult result = dialog.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                DevExpress.XtraPrinting.XlsExportOptions options = new DevExpress.XtraPrinting.XlsExportOptions(DevExpress.XtraPrinting.TextExportMode.Value);
                gridControl1.ExportToXls(dialog.FileName);
                DevExpress.XtraEditors.XtraMessageBox.Show("保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // Closing the form disposes the grid and its data through the designer's Dispose.
            this.Close();
        }

        private void lookUpEdit2_Leave(object sender, EventArgs e)
        {

        }

        private void lookUpEdit1_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Three-level query: dt1 totals per warehouse, demand code, item and batch; dt2 holds the
        /// package rows that bind also uses; dt3 holds the single barcodes. The filter is built
        /// exactly as in bind.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            string strwhere = "";
            List<SqlParameter> parms = new List<SqlParameter>();
            if (lookUpEdit1.Text.Trim() != "")
            {
                strwhere = strwhere + " and a.cWhCode=@cWhCode";
                parms.Add(new SqlParameter("@cWhCode", lookUpEdit1.EditValue.ToString()));
            }
            if (searchLookUpEdit2.Text.Trim() != "")
            {
                strwhere = strwhere + " and a.Demandcode=@Demandcode";
                parms.Add(new SqlParameter("@Demandcode", searchLookUpEdit2.EditValue.ToString()));
            }
            if (searchLookUpEdit1.Text.Trim() != "")
            {
                strwhere = strwhere + " and a.cInvCode=@cInvCode";
                parms.Add(new SqlParameter("@cInvCode", searchLookUpEdit1.EditValue.ToString()));
            }
            if (MoCode.Text.Trim() != "")
            {
                strwhere = strwhere + " and a.MoCode=@MoCode";
                parms.Add(new SqlParameter("@MoCode", MoCode.Text.Trim()));
            }

            if (barcode.Text.Trim() != "")
            {
                strwhere = strwhere + " and (a.barcode=@barcode or a.mbarcode=@barcode)";
                parms.Add(new SqlParameter("@barcode", barcode.Text.Trim()));
            }
            if (location.Text.Trim() != "")
            {
                strwhere = strwhere + " and a.location=@location";
                parms.Add(new SqlParameter("@location", location.Text.Trim()));
            }

// Allocated quantity comes from v_Out_fp and scanned quantity from v_out_scan, both joined on
// warehouse code, demand code, item and batch; ISNULL turns a missing match into 0. 可用数量 is stock
// minus allocated, e.g. 100 in stock with 30 allocated gives 70, and with no allocation row gives
// 100. f_qty and s_qty are selected without aggregation, so they also appear in the GROUP BY.
string sql = "SELECT cWhName as 仓库,      \r\n       a.Demandcode as 需求分类号           \r\n      ,a.[cInvCode] as 存货编码\r\n      ,c.cInvName as 存货名称\r\n      ,a.[Batch] as 批号\r\n      ,sum(a.s_qty) as 数量\r\n    ,ISNULL(dbo.v_Out_fp.f_qty, 0) AS 已分配数量,\r\n    ISNULL(dbo.v_out_scan.s_qty, 0) AS 已扫描数量,\r\n    sum(a.s_qty) -ISNULL(dbo.v_Out_fp.f_qty, 0) as 可用数量\r\n    ,sum(s_Weight) as 重量\r\n        \r\n  FROM [Stock] as a  \r\n  left join dbo.Customer as b on a.cCusCode=b.cCusCode\r\n  left join dbo.Inventory as c on a.cInvCode=c.cInvCode\r\nleft join Warehouse as d on a.cWhCode=d.cWhCode\r\n" +
" LEFT OUTER JOIN\r\ndbo.v_Out_fp ON dbo.v_Out_fp.cWhCode = a.cWhCode AND dbo.v_Out_fp.Demandcode = a.Demandcode AND \r\ndbo.v_Out_fp.cInvCode = a.cInvCode AND dbo.v_Out_fp.FpBatch = a.Batch \r\nLEFT OUTER JOIN\r\ndbo.v_out_scan ON a.cWhCode = dbo.v_out_scan.cWhCode AND a.Demandcode = dbo.v_out_scan.MDemandcode AND \r\na.cInvCode = dbo.v_out_scan.McInvCode AND a.Batch = dbo.v_out_scan.Batch\r\n" +
"  where status='已入库' and (isnull(mbarcode,'')!='' or PackingUnit!='箱')" + strwhere +"\r\n" +
            "group by cWhName,a.Demandcode       \r\n      ,a.[cInvCode] \r\n      ,c.cInvName \r\n      ,a.[Batch],dbo.v_Out_fp.f_qty,dbo.v_out_scan.s_qty";

            // Same package-level query as bind's first query; here it forms the middle level.
            string sql1 = "select 外包装条码,仓库,货架,工令单号,需求分类号,客户编码,客户名称,存货编码,存货名称,\r\n" +
"批号,包装类型,SUM(数量) as 数量,SUM(重量) as 重量,生产日期 from (\r\n" +
"SELECT case when rtrim(isnull(mBarCode,''))='' then BarCode else mBarCode end as 外包装条码,cWhName as 仓库,location as 货架,\r\n" +
"      [MoCode] as 工令单号,Demandcode as 需求分类号\r\n" +
"      ,a.cCusCode as 客户编码\r\n" +
"      ,b.cCusName as 客户名称      \r\n" +
"      ,a.[cInvCode] as 存货编码\r\n" +
"      ,c.cInvName as 存货名称\r\n" +
"      ,[Batch] as 批号,PackingUnit as 包装类型\r\n" +
"      ,SUM(s_qty) as 数量\r\n" +
"      ,SUM(s_Weight) as 重量,CONVERT(varchar(100), create_dt, 23) as 生产日期\r\n" +
"  FROM [Stock] as a  \r\n" +
"  left join dbo.Customer as b on a.cCusCode=b.cCusCode\r\n" +
"  left join dbo.Inventory as c on a.cInvCode=c.cInvCode\r\n" +
"left join Warehouse as d on a.cWhCode=d.cWhCode\r\n" +
"  where status='已入库' and (isnull(mbarcode,'')!='' or PackingUnit!='箱') " + strwhere + "\r\n" +
"GROUP BY mbarcode ,BarCode,cWhName,location,\r\n" +
"      [MoCode],Demandcode\r\n" +
"      ,a.cCusCode\r\n" +
"      ,b.cCusName      \r\n" +
"      ,a.[cInvCode]\r\n" +
"      ,c.cInvName\r\n" +
"      ,[Batch],PackingUnit,CONVERT(varchar(100), create_dt, 23)) as p\r\n" +
"      group by 外包装条码,仓库,货架,工令单号,需求分类号,客户编码,客户名称,存货编码,存货名称,\r\n" +
"批号,包装类型,生产日期\r\n" +
"  order by 工令单号 desc";
            // Same per-barcode query as bind's second query; here it forms the bottom level.
            string sql2 = "SELECT barcode as 条码,mbarcode as 外包装条码,cWhName as 仓库,location as 货架,\r\n" +
"      [MoCode] as 工令单号,Demandcode as 需求分类号\r\n" +
"      ,a.cCusCode as 客户编码\r\n" +
"      ,b.cCusName as 客户名称      \r\n" +
"      ,a.[cInvCode] as 存货编码\r\n" +
"      ,c.cInvName as 存货名称\r\n" +
"      ,[Batch] as 批号,PackingUnit as 包装类型\r\n" +
"      ,s_qty as 数量\r\n" +
"      ,s_Weight as 重量,create_dt as 生产日期\r\n" +
"  FROM [Stock] as a  \r\n" +
"  left join dbo.Customer as b on a.cCusCode=b.cCusCode\r\n" +
"  left join dbo.Inventory as c on a.cInvCode=c.cInvCode\r\n" +
"left join Warehouse as d on a.cWhCode=d.cWhCode\r\n" +
"  where status='已入库' and isnull(mbarcode,'')!='' " + strwhere + "\r\n" +
"  order by MoCode desc";
            DataSet ds = new DataSet();
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    cmd.Parameters.AddRange(parms.ToArray());
                    cmd.CommandText = sql;
                    conn.Open();
                    SqlDataAdapter dataAdapt = new SqlDataAdapter(cmd);
                    dataAdapt.Fill(ds, "dt1");
                    cmd.CommandText = sql1;
                    SqlDataAdapter dataAdapt1 = new SqlDataAdapter(cmd);
                    dataAdapt1.Fill(ds, "dt2");
                    // The third fill reuses the open connection, the command and its parameter
                    // set.
                    cmd.CommandText = sql2;
                    SqlDataAdapter dataAdapt2 = new SqlDataAdapter(cmd);
                    dataAdapt2.Fill(ds, "dt3");
                }
                catch (Exception ex)
                {
                    FormFunc.ShowErrorBox("错误:" + ex.Message);
                    return;
                }
            }
            // Parent keys of the top level; dt2 has columns with the same names because its query
            // uses the same aliases.
            DataColumn[] columns = new DataColumn[] { 
                ds.Tables["dt1"].Columns["仓库"],
                ds.Tables["dt1"].Columns["需求分类号"],
                ds.Tables["dt1"].Columns["存货编码"],
                ds.Tables["dt1"].Columns["批号"]
            };

            DataColumn[] columns1 = new DataColumn[]{
                  ds.Tables["dt2"].Columns["仓库"],
                  ds.Tables["dt2"].Columns["需求分类号"],
                ds.Tables["dt2"].Columns["存货编码"],
                ds.Tables["dt2"].Columns["批号"]
            };
            // This constructor creates constraints: the four dt1 columns must be unique, and every
            // dt2 row must find a dt1 parent, or Add throws outside the try block. Both queries
            // use the same status, packing and user filters, which is what lets each dt2 row find
            // its parent.
            DataRelation relation = new DataRelation("明细", columns, columns1);
            ds.Relations.Add(relation);
            // Middle-level key for the "详情" relation; the name matches the designer's nested level
            // under "明细", so dt3 rows show inside each package row.
            DataColumn[] columns2 = new DataColumn[] { 
                ds.Tables["dt2"].Columns["仓库"],
                ds.Tables["dt2"].Columns["外包装条码"],
                ds.Tables["dt2"].Columns["货架"]};

            DataColumn[] columns3 = new DataColumn[]{
                ds.Tables["dt3"].Columns["仓库"],
                ds.Tables["dt3"].Columns["外包装条码"],
                ds.Tables["dt3"].Columns["货架"]
            };
            // The "详情" relation links a package row in dt2 to its single barcodes in dt3. dt2
            // falls back to BarCode when mBarCode is blank. dt3 only has rows with a non-blank
            // mbarcode, so a package with no outer barcode gets no detail rows. A package made
            // over several days or batches has several dt2 rows, so the relation builds no
            // constraints.
            ds.Relations.Add("详情", columns2, columns3, false);
            // Columns are rebuilt for dt1's fields, which differ from bind's, before the footer
            // totals are set by name.
            dgv1.Columns.Clear();
            gridControl1.DataSource = ds.Tables[0];
            dgv1.Columns["数量"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            dgv1.Columns["数量"].SummaryItem.DisplayFormat = "{0:0}";
            dgv1.Columns["已分配数量"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            dgv1.Columns["已分配数量"].SummaryItem.DisplayFormat = "{0:0}";
            dgv1.Columns["已扫描数量"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            dgv1.Columns["已扫描数量"].SummaryItem.DisplayFormat = "{0:0}";
            dgv1.Columns["重量"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            dgv1.Columns["重量"].SummaryItem.DisplayFormat = "{0:0.0000}";
            // Count on 批号 shows how many item-batch rows the top level has.
            dgv1.Columns["批号"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            dgv1.Columns["批号"].SummaryItem.DisplayFormat = "合计：{0}";
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // The detail button runs the two-level query; the summary button has its own handler
            // above.
            bind();
        }
    }
}
