/*
 * Prints stock labels through the BarTender engine for one scanned barcode and reports the outcome
 * as a returned message string. print_BT builds a Stock query whose shape depends on type and
 * applies the reprint limit. When the packing unit needs it, it turns quantities into packing
 * breakdown text from BaseSet. It then looks up the latest storage location, opens a template and
 * prints one label per result row. The dno field is read only by the type 3 query, so it must be
 * set before such a call. Values go into SQL by string concatenation, with quotes doubled through
 * SqlText.
 */
using System;
using System.Linq;
using DBUtility;
using System.Windows.Forms;
using System.Data;
using Seagull.BarTender.Print;

namespace Common
{
    public class label_print
    {
        /// <summary>
        /// Started and stopped inside each print_BT call, and only after all database checks have
        /// passed.
        /// </summary>
        Engine btEngine = new Engine();
        /// <summary>
        /// Templates are looked up here as &lt;cCusCode&gt;.btw, with the general template as
        /// fallback.
        /// </summary>
        public string CodePath = AppDomain.CurrentDomain.BaseDirectory + "打印模板//";

        LabelFormatDocument btFormat;

        /// <summary>
        /// With the default empty string, the type 3 sums match only MT_Out rows whose dno is ''.
        /// </summary>
        public string dno = "";

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal, e.g. O'Neil becomes
        /// O''Neil; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns one of the message strings below for the expected outcomes; errors raised
        /// outside the try block, such as from the queries or from opening the template, propagate
        /// to the caller.
        /// </summary>
        public string print_BT(string barcode, int type)//barcode 箱内条码，type 0 新打印 2 补打 3 MT_3中的打印
        {
            string wp = "";
            // Type 1 also selects the rows whose mBarCode is the scanned barcode, so the scanned
            // code's own row prints along with every row that points to it as mBarCode.
            if (type == 1)
            {
                wp = " or mBarCode='" + SqlText(barcode) + "'";
            }
            string sqlStr = "";
            // Type 3 puts two parts before the common query. The first is the row whose BarCode is
            // the scanned code's mBarCode, with its qty and weight reduced by what lines in '未提交'
            // MT_Out documents hold for every barcode sharing that mBarCode. The second is a row
            // for the scanned code with BarCode blanked, whose qty and weight are the totals of
            // this code's lines in document dno. UNION ALL keeps all rows, and the final ORDER BY
            // create_dt sorts the combined result.
            if (type == 3)
            {
                sqlStr = @"SELECT [BarCode]
                  ,[mBarCode]
                  ,[MoCode]
                  ,a.[Demandcode]
                  ,a.[cCusCode]
                  ,c.cCusName
                  ,d.[cCusInvCode]
                  ,d.cCusInvName
                  ,a.[cInvCode]
                  ,b.cInvName
                  ,isnull([Batch],'') as Batch            
                  ,(case when " + type + @"=3 then isnull([s_Qty],qty)-(select isnull(sum(s_qty),0)+isnull(sum(bp_qty),0) from MT_Out as a left join MT_Out_Detail as b on a.dno=b.dno where a.status='未提交' and b.barcode in (select barcode from stock where mbarcode=(select top 1 mbarcode from Stock where barcode='" + SqlText(barcode) + @"'))) else isnull([s_Qty],qty) end) as qty
                  ,(case when " + type + @"=3 then isnull([s_Weight],Weight)-(select isnull(sum([s_Weight]),0)+isnull(sum([bp_Weight]),0) from MT_Out as a left join MT_Out_Detail as b on a.dno=b.dno where a.status='未提交' AND b.barcode in (select barcode from stock where mbarcode=(select top 1 mbarcode from Stock where barcode='" + SqlText(barcode) + @"') )) else isnull([s_Weight],Weight) end) as [Weight]
                  ,[status]
                  ,[create_dt]
                  ,[create_by]
                  ,[zf_dt]
                  ,[zf_by]
                  ,[PackingUnit]
                  ,[weishu]
                  ,[location]
                  ,[print_qty] 
                  ,[cInvStd]  
              FROM [Stock] as a
              left join Inventory as b on a.cInvCode=b.cInvCode
              left join dbo.Customer as c on a.cCusCode=c.cCusCode
              left join dbo.CusInvContrapose as d on A.cCusCode=D.cCusCode AND A.cInvCode=D.cInvCode
              where BarCode in (select mbarcode from Stock where barcode='" + SqlText(barcode) + @"')  union all 
                SELECT '' as BarCode
                  ,mBarCode
                  ,[MoCode]
                  ,a.[Demandcode]
                  ,a.[cCusCode]
                  ,c.cCusName
                  ,d.[cCusInvCode]
                  ,d.cCusInvName
                  ,a.[cInvCode]
                  ,b.cInvName
                  ,isnull([Batch],'') as Batch            
                  ,(case when " + type + @"=3 then (select isnull(sum(s_qty),0)+isnull(sum(bp_qty),0) from MT_Out as a left join MT_Out_Detail as b on a.dno=b.dno where a.dno='" + SqlText(dno) + "' and b.barcode='" + SqlText(barcode) + @"') else isnull([s_Qty],qty) end) as qty
                  ,(case when " + type + @"=3 then (select isnull(sum([s_Weight]),0)+isnull(sum([bp_Weight]),0) from MT_Out as a left join MT_Out_Detail as b on a.dno=b.dno where a.dno='" + SqlText(dno) + "' AND b.barcode='" + SqlText(barcode) + @"') else isnull([s_Weight],Weight) end) as [Weight]
                  ,[status]
                  ,[create_dt]
                  ,[create_by]
                  ,[zf_dt]
                  ,[zf_by]
                  ,[PackingUnit]
                  ,[weishu]
                  ,[location]
                  ,[print_qty] 
                  ,[cInvStd]  
              FROM [Stock] as a
              left join Inventory as b on a.cInvCode=b.cInvCode
              left join dbo.Customer as c on a.cCusCode=c.cCusCode
              left join dbo.CusInvContrapose as d on A.cCusCode=D.cCusCode AND A.cInvCode=D.cInvCode
              where BarCode='" + SqlText(barcode) + @"' union all ";
            }
            // type is inlined as a number, so each CASE tests a constant. For type 3 the common
            // part prints the stored s_Qty (or qty when null) minus this barcode's lines in '未提交'
            // documents; e.g. 100 stored and 30 pending gives 70. Other types print the stored
            // amount.
            sqlStr = sqlStr + @"SELECT [BarCode]
                  ,[mBarCode]
                  ,[MoCode]
                  ,a.[Demandcode]
                  ,a.[cCusCode]
                  ,c.cCusName
                  ,d.[cCusInvCode]
                  ,d.cCusInvName
                  ,a.[cInvCode]
                  ,b.cInvName
                  ,isnull([Batch],'') as Batch            
                  ,(case when " + type + @"=3 then isnull([s_Qty],qty)-(select isnull(sum(s_qty),0)+isnull(sum(bp_qty),0) from MT_Out as a left join MT_Out_Detail as b on a.dno=b.dno where a.status='未提交' and b.barcode='" + SqlText(barcode) + @"') else isnull([s_Qty],qty) end) as qty
                  ,(case when " + type + @"=3 then isnull([s_Weight],Weight)-(select isnull(sum([s_Weight]),0)+isnull(sum([bp_Weight]),0) from MT_Out as a left join MT_Out_Detail as b on a.dno=b.dno where a.status='未提交' and b.barcode='" + SqlText(barcode) + @"' ) else isnull([s_Weight],Weight) end) as [Weight]
                  ,[status]
                  ,[create_dt]
                  ,[create_by]
                  ,[zf_dt]
                  ,[zf_by]
                  ,[PackingUnit]
                  ,[weishu]
                  ,[location]
                  ,[print_qty] 
                  ,[cInvStd]  
              FROM [Stock] as a
              left join Inventory as b on a.cInvCode=b.cInvCode
              left join dbo.Customer as c on a.cCusCode=c.cCusCode
              left join dbo.CusInvContrapose as d on A.cCusCode=D.cCusCode AND A.cInvCode=D.cInvCode
              where BarCode ='" + SqlText(barcode) + "'" + wp + " order by create_dt";
            DataSet ds = DbHelperSQL.Query(sqlStr);
            // The reprint check uses print_qty of the first row and print_qty_set of the first
            // ParameterSet row. For example, a limit of 3 with 3 earlier reprints returns the
            // refusal message. With no ParameterSet row the limit stays 0.
            if (type == 2 && ds.Tables[0].Rows.Count > 0)//补打
            {
                int qty = 0;
                int print_qty = CommFunc.ConvertDBNullToInt32(ds.Tables[0].Rows[0]["print_qty"].ToString());

                DataSet dsp = DbHelperSQL.Query("select * from ParameterSet");
                if (dsp.Tables[0].Rows.Count > 0)
                {
                    qty = CommFunc.ConvertDBNullToInt32(dsp.Tables[0].Rows[0]["print_qty_set"].ToString());
                }
                if (print_qty >= qty)
                {
                    return "补打次数超过允许补打的次数，不能补打！";
                }
            }

            // Every later step reads row 0, which after ORDER BY create_dt is the earliest created
            // row.
            if (ds.Tables[0].Rows.Count < 1)
            {
                return "没有可打印数据！";
            }
            string[] qty_str = new string[ds.Tables[0].Rows.Count];
            // Only units other than the three listed need a BaseSet breakdown; with one of those
            // units the label prints the plain qty, and qty_str stays unfilled.
            if (ds.Tables[0].Rows[0]["PackingUnit"].ToString().Trim() != "箱" && ds.Tables[0].Rows[0]["PackingUnit"].ToString().Trim() != "袋" && ds.Tables[0].Rows[0]["PackingUnit"].ToString().Trim() != "包装")
            {
                // BaseSet is matched on item and Demandcode first, then on an item row with empty
                // or null Demandcode. With neither, the method returns before the engine starts,
                // so nothing is printed.
                DataSet ds1 = DbHelperSQL.Query("SELECT * from BaseSet where cInvCode='" + SqlText(ds.Tables[0].Rows[0]["cInvCode"].ToString().Trim()) + "' and Demandcode='" + SqlText(ds.Tables[0].Rows[0]["Demandcode"].ToString().Trim()) + "'");
                if (ds1.Tables[0].Rows.Count == 0)
                {
                    ds1 = DbHelperSQL.Query("SELECT * from BaseSet where cInvCode='" + SqlText(ds.Tables[0].Rows[0]["cInvCode"].ToString().Trim()) + "' and isnull(Demandcode,'')=''");

                    if (ds1.Tables[0].Rows.Count == 0)
                    {
                        return "不存在包装信息！";
                    }
                }

                // BundleQty and PiecesQty are kept as text because they appear verbatim in the
                // label string; they are converted again for the arithmetic.
                string LayerQty = ds1.Tables[0].Rows[0]["LayerQty"].ToString();
                string LayerUnit = ds1.Tables[0].Rows[0]["LayerUnit"].ToString();
                string BundleQty = ds1.Tables[0].Rows[0]["BundleQty"].ToString();
                string BundleUnit = ds1.Tables[0].Rows[0]["BundleUnit"].ToString();
                string PiecesQty = ds1.Tables[0].Rows[0]["PiecesQty"].ToString();
                string PiecesUnit = ds1.Tables[0].Rows[0]["PiecesUnit"].ToString();

                // Each row gets the breakdown of its own qty. Example: qty 1000 with PiecesQty 20 and
                // BundleQty 8 gives 50 packs and 0 loose pieces, then 6 layers and 2 bundles left
                // over, so the label reads "6<LayerUnit>X8<BundleUnit>X20<PiecesUnit>+2<BundleUnit>=1000".
                // A PiecesQty or BundleQty of zero makes these divisions throw before printing starts.
                for (int r = 0; r < ds.Tables[0].Rows.Count; r++)
                {
                    int packNO = CommFunc.ConvertDBNullToInt32(ds.Tables[0].Rows[r]["qty"].ToString().Trim()) / CommFunc.ConvertDBNullToInt32(PiecesQty);//总包数
                    int packQty = CommFunc.ConvertDBNullToInt32(ds.Tables[0].Rows[r]["qty"].ToString().Trim()) % CommFunc.ConvertDBNullToInt32(PiecesQty);

                    int LayerNo = packNO / CommFunc.ConvertDBNullToInt32(ds1.Tables[0].Rows[0]["BundleQty"].ToString());//总层数
                    int BundleNo = packNO % CommFunc.ConvertDBNullToInt32(ds1.Tables[0].Rows[0]["BundleQty"].ToString());//层余数

                    string qty_str1 = "";
                    if (BundleNo != 0)
                    {
                        qty_str1 = "+" + BundleNo.ToString() + BundleUnit;
                    }
                    if (packQty != 0)
                    {
                        qty_str1 = qty_str1 + "+" + packQty.ToString() + PiecesUnit;
                    }
                    qty_str[r] = LayerNo.ToString() + LayerUnit + "X" + BundleQty + BundleUnit + "X" + PiecesQty + PiecesUnit + qty_str1 + "=" + ds.Tables[0].Rows[r]["qty"].ToString().Trim();
                }

            }

            // location is the newest non-empty location for this item and Demandcode from
            // MT_in_detail by scan_dt, else from stock by create_dt, else empty. The same value
            // goes on every label.
            string location = "";
            DataSet ds2 = DbHelperSQL.Query("select top 1 location from MT_in_detail where McInvCode='" + SqlText(ds.Tables[0].Rows[0]["cInvCode"].ToString().Trim()) + "' and MDemandcode='" + SqlText(ds.Tables[0].Rows[0]["Demandcode"].ToString().Trim()) + "' and isnull(location,'')<>'' order by scan_dt desc");
            if (ds2.Tables[0].Rows.Count == 0)
            {
                ds2 = DbHelperSQL.Query("select top 1 location from stock where cInvCode='" + SqlText(ds.Tables[0].Rows[0]["cInvCode"].ToString().Trim()) + "' and Demandcode='" + SqlText(ds.Tables[0].Rows[0]["Demandcode"].ToString().Trim()) + "' and isnull(location,'')<>'' order by create_dt desc");
            }
            if (ds2.Tables[0].Rows.Count > 0)
            {
                location = ds2.Tables[0].Rows[0][0].ToString();
            }

            btEngine.Start();
            // The template is chosen by the customer code of row 0, so one run uses one template
            // for all rows.
            if (System.IO.File.Exists(CodePath + ds.Tables[0].Rows[0]["cCusCode"].ToString().Trim() + ".btw"))// 判断本目录是否存在.btw 打印模板，存在则用，否则用通用.btw
            {
                btFormat = btEngine.Documents.Open(CodePath + ds.Tables[0].Rows[0]["cCusCode"].ToString().Trim() + ".btw");
            }
            else
            {
                btFormat = btEngine.Documents.Open(CodePath + @"通用.btw");

            }
            // An exception while filling or printing any label closes the document unsaved, stops
            // the engine and returns the failure message. Labels printed in earlier iterations
            // stay printed, and the reprint counter is not raised.
            try
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    btFormat.SubStrings["BarCode"].Value = ds.Tables[0].Rows[i]["BarCode"].ToString().Trim();
                    btFormat.SubStrings["mBarCode"].Value = ds.Tables[0].Rows[i]["mBarCode"].ToString().Trim();
                    btFormat.SubStrings["MoCode"].Value = ds.Tables[0].Rows[i]["MoCode"].ToString().Trim();
                    btFormat.SubStrings["Demandcode"].Value = ds.Tables[0].Rows[i]["Demandcode"].ToString().Trim();
                    btFormat.SubStrings["cCusCode"].Value = ds.Tables[0].Rows[i]["cCusCode"].ToString().Trim();
                    btFormat.SubStrings["cCusName"].Value = ds.Tables[0].Rows[i]["cCusName"].ToString().Trim();
                    btFormat.SubStrings["cCusInvCode"].Value = ds.Tables[0].Rows[i]["cCusInvCode"].ToString().Trim();
                    btFormat.SubStrings["cCusInvName"].Value = ds.Tables[0].Rows[i]["cCusInvName"].ToString().Trim();
                    btFormat.SubStrings["cInvCode"].Value = ds.Tables[0].Rows[i]["cInvCode"].ToString().Trim();
                    btFormat.SubStrings["cInvName"].Value = ds.Tables[0].Rows[i]["cInvName"].ToString().Trim();
                    btFormat.SubStrings["Batch"].Value = ds.Tables[0].Rows[i]["Batch"].ToString().Trim();
                    btFormat.SubStrings["cInvStd"].Value = ds.Tables[0].Rows[i]["cInvStd"].ToString().Trim();
                    btFormat.SubStrings["create_dt"].Value = CommFunc.ConvertDBNullToDateTime(ds.Tables[0].Rows[i]["create_dt"]).ToString("yyyy-MM-dd").Trim();
                    // The packing-unit check reads row 0 for every row, so all labels in one run
                    // share the first row's unit rule.
                    if (ds.Tables[0].Rows[0]["PackingUnit"].ToString().Trim() != "箱" && ds.Tables[0].Rows[0]["PackingUnit"].ToString().Trim() != "袋" && ds.Tables[0].Rows[0]["PackingUnit"].ToString().Trim() != "包装")
                    {
                        btFormat.SubStrings["Qty"].Value = qty_str[i];
                    }
                    else
                    {
                        btFormat.SubStrings["Qty"].Value = ds.Tables[0].Rows[i]["Qty"].ToString().Trim();
                    }

                    // The printed weight is derived from the row's qty divided by weishu, not
                    // taken from the Weight column; e.g. qty 1000 and weishu 4 give "250". Because
                    // this is double division, a weishu that converts to 0 yields an infinity or
                    // NaN text rather than an exception.
                    btFormat.SubStrings["Weight"].Value = (CommFunc.ConvertDBNullToDouble(ds.Tables[0].Rows[i]["Qty"].ToString().Trim()) / CommFunc.ConvertDBNullToDouble(ds.Tables[0].Rows[i]["weishu"].ToString().Trim())).ToString("0.####");
                    btFormat.SubStrings["location"].Value = location;
                    // Each row prints exactly one copy.
                    btFormat.PrintSetup.IdenticalCopiesOfLabel = 1;
                    btFormat.PrintSetup.NumberOfSerializedLabels = 1;

                    // ActiveDocument is the template opened above.
                    btEngine.ActiveDocument.Print();
                }
            }
            catch
            {
                btFormat.Close(SaveOptions.DoNotSaveChanges);
                btEngine.Stop();
                return "打印失败";
            }
            btFormat.Close(SaveOptions.DoNotSaveChanges);
            btEngine.Stop();

            // The counter goes up by one per successful reprint call, however many labels were
            // printed, and only on the Stock row of the scanned barcode.
            if (type == 2)//补打计数
            {
                string sqlStr1 = "update Stock set print_qty=isnull(print_qty,0)+1 where barcode='" + SqlText(barcode) + "'";
                DbHelperSQL.ExecuteSql(sqlStr1);
            }
            return "打印成功";
        }


    }

}
