/*
 * Shows the stock rows still waiting to be put into storage ('待入库') for one work order and batch
 * as a master-detail grid. The constructor stores the work order and batch, and the Load event
 * calls bind. bind runs two queries over one open connection and fills dt2 (one row per outer
 * package) and dt3 (the single barcodes inside each package). It links the two tables by outer
 * barcode, and the designer's level node shows each package's rows in dgv2.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;

using DBUtility;
using Common;
using BLL;
using Model;

namespace UIStock
{
    public partial class _3001A : Form
    {
        string Mocode;
        string Batch;
        string connStr = ClassTools.ConnStr;

        /// <summary>
        /// The two values are used only by bind, which passes null as an empty string, so a null
        /// work order or batch matches no rows instead of failing.
        /// </summary>
        public _3001A(string _mocode, string _Batch)
        {
            InitializeComponent();
            Mocode = _mocode;
            Batch = _Batch;
        }

        private void _3001A_Load(object sender, EventArgs e)
        {
            this.bind();
        }

        public void bind()
        {
            // The outer barcode is mBarCode when it is not blank, otherwise BarCode, so a unit
            // with no outer box lists under its own barcode. The inner query groups by day, and
            // the outer query counts those groups as 箱内包装数. The filter keeps rows that have an
            // outer barcode or whose packing unit is not '箱'.
            string sql = "select 外包装条码,工令单号,需求分类号,客户编码,客户名称,存货编码,存货名称,\r\n" +
"批号,包装类型,SUM(数量) as 数量,SUM(重量) as 重量,生产日期,count(*) as 箱内包装数 from (\r\n"+
"SELECT case when rtrim(isnull(mBarCode,''))='' then BarCode else mBarCode end as 外包装条码,cWhName as 仓库,location as 货架,\r\n" +
"      [MoCode] as 工令单号,Demandcode as 需求分类号\r\n" +
"      ,a.cCusCode as 客户编码\r\n" +
"      ,b.cCusName as 客户名称      \r\n" +
"      ,a.[cInvCode] as 存货编码\r\n" +
"      ,c.cInvName as 存货名称\r\n" +
"      ,[Batch] as 批号,PackingUnit as 包装类型\r\n" +
"      ,SUM(qty) as 数量\r\n" +
"      ,SUM(Weight) as 重量,CONVERT(varchar(100), create_dt, 23) as 生产日期\r\n" +
"  FROM [Stock] as a  \r\n"+
"  left join dbo.Customer as b on a.cCusCode=b.cCusCode\r\n"+
"  left join dbo.Inventory as c on a.cInvCode=c.cInvCode\r\n"+
"left join Warehouse as d on a.cWhCode=d.cWhCode\r\n" +
"  where mocode=@mocode and Batch=@batch and status='待入库' and (isnull(mbarcode,'')!='' or PackingUnit!='箱')  \r\n" +
"GROUP BY mbarcode ,BarCode,cWhName,location,\r\n" +
"      [MoCode],Demandcode\r\n" +
"      ,a.cCusCode\r\n" +
"      ,b.cCusName      \r\n" +
"      ,a.[cInvCode]\r\n" +
"      ,c.cInvName\r\n" +
"      ,[Batch],PackingUnit,CONVERT(varchar(100), create_dt, 23)) as p\r\n" +
"      group by 外包装条码,仓库,货架,工令单号,需求分类号,客户编码,客户名称,存货编码,存货名称,\r\n" +
"批号,包装类型,生产日期\r\n"+
"  order by 工令单号 desc";
            // Lists every single row that has a non-blank outer barcode; a dt2 row keyed by a
            // plain BarCode therefore has no detail rows.
            string sql1 = "SELECT barcode as 条码,mbarcode as 外包装条码,\r\n" +
"      [MoCode] as 工令单号,Demandcode as 需求分类号\r\n" +
"      ,a.cCusCode as 客户编码\r\n" +
"      ,b.cCusName as 客户名称      \r\n" +
"      ,a.[cInvCode] as 存货编码\r\n" +
"      ,c.cInvName as 存货名称\r\n" +
"      ,[Batch] as 批号,PackingUnit as 包装类型\r\n" +
"      ,qty as 数量\r\n" +
"      ,Weight as 重量,create_dt as 生产日期\r\n" +
"  FROM [Stock] as a  \r\n" +
"  left join dbo.Customer as b on a.cCusCode=b.cCusCode\r\n" +
"  left join dbo.Inventory as c on a.cInvCode=c.cInvCode\r\n" +
"left join Warehouse as d on a.cWhCode=d.cWhCode\r\n" +
"  where mocode=@mocode and Batch=@batch and status='待入库' and isnull(mbarcode,'')!=''\r\n" +
"  order by MoCode desc";
            DataSet ds = new DataSet();
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    // The parameters are added once and serve both queries, because only
                    // CommandText changes between the two fills.
                    cmd.Parameters.AddWithValue("@mocode", Mocode ?? "");
                    cmd.Parameters.AddWithValue("@batch", Batch ?? "");
                    conn.Open();
                    cmd.CommandText = sql;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(ds, "dt2");
                    cmd.CommandText = sql1;
                    SqlDataAdapter da1 = new SqlDataAdapter(cmd);
                    da1.Fill(ds, "dt3");
                }
                catch (Exception ex)
                {
                    FormFunc.ShowErrorBox("错误:" + ex.Message);
                    // Returning here matters: after a failed fill dt2 or dt3 may not exist, and
                    // the relation code below would throw.
                    return;
                }
            }
            DataColumn[] parentDcs;
            DataColumn[] childDcs;

            parentDcs = new DataColumn[] { ds.Tables["dt2"].Columns["外包装条码"] };
            childDcs = new DataColumn[] { ds.Tables["dt3"].Columns["外包装条码"] };            
            // "明细" is the level's relation in the designer. An outer barcode appears once in dt2
            // for each production day, so the relation builds no constraints.
            ds.Relations.Add("明细", parentDcs, childDcs,false);

            // With the columns cleared, the main view builds its columns from dt2 when the data
            // source is set, so the summary lines below can find them by alias.
            dgv1.Columns.Clear();

            gridControl1.DataSource = ds.Tables[0];

            // These fill the footer that the designer turns on, with quantity shown as a whole
            // number and weight to four decimals.
            dgv1.Columns["数量"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            dgv1.Columns["数量"].SummaryItem.DisplayFormat = "{0:0}";
            dgv1.Columns["重量"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            dgv1.Columns["重量"].SummaryItem.DisplayFormat = "{0:0.0000}";
            dgv1.Columns["批号"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
            dgv1.Columns["批号"].SummaryItem.DisplayFormat = "{合计：}";
        }
    }
}
