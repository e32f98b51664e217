/*
 * Static helpers for the data layer: exchange-rate lookup, currency and unit conversion through
 * stored procedures, numbering and logging of prints, and adding header rows to moshpsch_h. The
 * three conversion helpers return the input unchanged when source and target codes match after
 * trimming. Otherwise they read a scale-8 output parameter from their procedure. The two
 * moshpsch_h methods run on a connection and transaction supplied by the caller. They take ledger,
 * product line and user from the static Model.SysComm values, so those must be set first.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using DBUtility;
using Model;
using Common;

namespace DAL
{
    public class CommDAL
    {
        public static string connStr = DBUtility.ClassTools.ConnStr;

        public CommDAL()
        { }

        /// <summary>
        /// Returns the rate from curr1 to the ledger's local currency, rounded to 4 places. It
        /// stays 1 when the currencies match, when no rate row exists in either direction, or when
        /// the divisor is zero.
        /// </summary>
        public static double GetExrate(string ledger1, string curr1)
        {
            double ExRate = 1;
            // Local currency used when the ledger has no row in the ledger table.
            String sys_cur = "HKD";
            string sql = "select local_cur from ledger where code=@ledger1";
            DataSet lds = DbHelperSQL.Query(sql, new SqlParameter("@ledger1", ledger1));
            if ((lds != null) && (lds.Tables[0].Rows.Count > 0))
            {
                sys_cur = CommFunc.ConvertDBNullToString(lds.Tables[0].Rows[0]["local_cur"]);
            }

            StringBuilder strSql = new StringBuilder();
            SqlParameter[] sqlParameter ={
                                            new SqlParameter("@cur1",curr1) ,
                                            new SqlParameter("@sys_cur",sys_cur)
                                        };
            // No rate is looked up when the trimmed curr1 already equals the local currency.
            if (curr1.Trim() != sys_cur)
            {
                strSql.Clear();
                // The direct pair is tried first: the curr1-to-local row with the latest eff_date
                // gives y_ratio/x_ratio. For example, x_ratio 1 and y_ratio 7.8 give 7.8.
                strSql.Append("select x_code,y_code,x_ratio,y_ratio from exrate where x_code=@cur1 and y_code=@sys_cur ");
                strSql.Append("and eff_date=(select max(eff_date) from exrate where x_code=@cur1 and y_code=@sys_cur) ");
                DataSet ds = DbHelperSQL.Query(strSql.ToString(), sqlParameter);
                if ((ds != null) && (ds.Tables[0].Rows.Count > 0))
                {
                    double Y_ratio = CommFunc.ConvertDBNullToDouble(ds.Tables[0].Rows[0]["y_ratio"]);
                    double X_ratio = CommFunc.ConvertDBNullToDouble(ds.Tables[0].Rows[0]["x_ratio"]);
                    if (X_ratio != 0)
                    {
                        ExRate = Math.Round(Y_ratio / X_ratio, 4);
                    }
                }
                else
                {
                    // When no direct row exists, the reverse pair is read and the ratio is
                    // inverted to x_ratio/y_ratio. For example, x_ratio 1 and y_ratio 0.1282 give
                    // 7.8003 after rounding.
                    strSql.Clear();
                    strSql.Append("select x_code,y_code,x_ratio,y_ratio from exrate where x_code=@sys_cur and y_code=@cur1 ");
                    strSql.Append("and eff_date=(select max(eff_date) from exrate where x_code=@sys_cur and y_code=@cur1) ");
                    DataSet ds1 = DbHelperSQL.Query(strSql.ToString(), sqlParameter);
                    if ((ds1 != null) && (ds1.Tables[0].Rows.Count > 0))
                    {
                        double Y_ratio = CommFunc.ConvertDBNullToDouble(ds1.Tables[0].Rows[0]["y_ratio"]);
                        double X_ratio = CommFunc.ConvertDBNullToDouble(ds1.Tables[0].Rows[0]["x_ratio"]);
                        if (Y_ratio != 0)
                        {
                            ExRate = Math.Round(X_ratio / Y_ratio, 4);
                        }
                    }
                }
            }
            return ExRate;
        }

        public static double GetCurrconv(string fm_curr, double fm_cost, string to_curr)
        {
            double to_cost = fm_cost;
            IDataParameter[] parameters1 ={

                    new SqlParameter("@fm_curr",SqlDbType.Char,5),							
	                new SqlParameter("@fm_cost",SqlDbType.Decimal,0),
	                new SqlParameter("@to_curr",SqlDbType.Char,5),							
	                new SqlParameter("@to_cost",SqlDbType.Decimal)									  
                };
            if (fm_curr.Trim().Equals(to_curr.Trim())) return to_cost;

            parameters1[0].Value = fm_curr;
            parameters1[1].Value = fm_cost;
            parameters1[2].Value = to_curr;
            // The output direction must be set before the call. The value is read back from the
            // same array after RunProcedure returns.
            parameters1[3].Direction = ParameterDirection.Output;
            ((SqlParameter)parameters1[3]).Scale = 8;

            int result;
            DbHelperSQL.RunProcedure("sp_currconv", parameters1, out result);

            to_cost = CommFunc.ConvertDBNullToDouble(parameters1[3].Value);

            return to_cost;
        }

        /// <summary>
        /// Converts fm_qty through sp_uomconv, passing mcode1, msize1 and msunit1 along. Unlike
        /// GetCurrconv, every string is trimmed before sending, and a null or DBNull output yields
        /// 0 rather than fm_qty.
        /// </summary>
        public static decimal GetUomconv(string mcode1, decimal msize1, string msunit1, string fm_unit, decimal fm_qty, string to_unit)
        {
            decimal to_qty = fm_qty;
            IDataParameter[] parameters1 ={
                new SqlParameter("@mcode1",SqlDbType.Char,20),							
	            new SqlParameter("@msize1",SqlDbType.Decimal,0),
	            new SqlParameter("@msunit1",SqlDbType.Char,5),							
	            new SqlParameter("@fm_unit",SqlDbType.Char,5),
	            new SqlParameter("@fm_qty",SqlDbType.Decimal,0),							
	            new SqlParameter("@to_unit",SqlDbType.Char,5),
	            new SqlParameter("@to_qty",SqlDbType.Decimal)									  
                };
            if (fm_unit.Trim().Equals(to_unit.Trim())) return to_qty;

            parameters1[0].Value = mcode1.Trim();
            parameters1[1].Value = msize1;
            parameters1[2].Value = msunit1.Trim();
            parameters1[3].Value = fm_unit.Trim();
            parameters1[4].Value = fm_qty;
            parameters1[5].Value = to_unit.Trim();
            parameters1[6].Direction = ParameterDirection.Output;
            ((SqlParameter)parameters1[6]).Scale = 8;

            int result;
            DbHelperSQL.RunProcedure("sp_uomconv", parameters1, out result);
            if (parameters1[6].Value == null || parameters1[6].Value == DBNull.Value)
                to_qty = 0;
            else
                to_qty = (decimal)parameters1[6].Value;

            return to_qty;
        }

        /// <summary>
        /// Follows the same pattern as GetUomconv without the item arguments, calling sp_baseconv.
        /// </summary>
        public static decimal GetBaseconv(string fm_unit, decimal fm_qty, string to_unit)
        {
            decimal to_qty = fm_qty;
            IDataParameter[] parameters1 ={
                new SqlParameter("@fm_unit",SqlDbType.Char,5),							
	            new SqlParameter("@fm_qty",SqlDbType.Decimal,0),		
	            new SqlParameter("@to_unit",SqlDbType.Char,5),
	            new SqlParameter("@to_qty",SqlDbType.Decimal)									  
                };
            if (fm_unit.Trim().Equals(to_unit.Trim())) return to_qty;

            parameters1[0].Value = fm_unit.Trim();
            parameters1[1].Value = fm_qty;
            parameters1[2].Value = to_unit.Trim();
            parameters1[3].Direction = ParameterDirection.Output;
            ((SqlParameter)parameters1[3]).Scale = 8;

            int result;
            DbHelperSQL.RunProcedure("sp_baseconv", parameters1, out result);
            // An empty output gives 0, so callers see 0 both for no result and for a real zero.
            if (parameters1[3].Value == null || parameters1[3].Value == DBNull.Value)
                to_qty = 0;
            else
                to_qty = (decimal)parameters1[3].Value;
            return to_qty;
        }

        /// <summary>
        /// Builds the next print number for model.form_id in the current year and inserts a
        /// print_log row with it. It returns that number, or an empty string when no row is
        /// inserted or the insert throws.
        /// </summary>
        public static string Addprint_log(print_logModel model)
        {
            // The prefix is form_id plus the last two digits of the year: form_id "PO" in 2025
            // gives "PO25". The LIKE pattern "PO25%" then finds the highest number stored under
            // that prefix. A string max acts as a numeric max only while all suffixes share one
            // width.
            DataSet ds = DbHelperSQL.Query("select max(print_no) from print_log where print_no like @print_no_prefix", new SqlParameter("@print_no_prefix", model.form_id + Convert.ToString(DateTime.Now.Year).Substring(Convert.ToString(DateTime.Now.Year).Length - 2, 2) + "%"));
            DataTable dt = ds.Tables[0];
            string print_no = "";
            // An empty result means max returned NULL, i.e. no number exists yet for this prefix,
            // and numbering starts at 00000001.
            if (dt.Rows[0][0].ToString() != "")
            {
                // Both length cases take the last 8 characters, add 1 and pad back to 8 digits:
                // "PO2500000041" gives "00000041", then 42, then "00000042". A non-numeric suffix
                // or one shorter than 8 characters throws here, outside the try, so the exception
                // reaches the caller.
                if ((model.form_id + Convert.ToString(DateTime.Now.Year).Substring(Convert.ToString(DateTime.Now.Year).Length - 2, 2)).Length <= 7)
                {
                    print_no = dt.Rows[0][0].ToString().Substring(dt.Rows[0][0].ToString().Length - 8, 8);
                    int print_no1 = Convert.ToInt32(print_no);
                    print_no1 = print_no1 + 1;
                    print_no = print_no1.ToString().PadLeft(8, '0');
                }
                if ((model.form_id + Convert.ToString(DateTime.Now.Year).Substring(Convert.ToString(DateTime.Now.Year).Length - 2, 2)).Length > 7)
                {
                    print_no = dt.Rows[0][0].ToString().Substring(dt.Rows[0][0].ToString().Length - 8, 8);
                    int print_no1 = Convert.ToInt32(print_no);
                    print_no1 = print_no1 + 1;
                    print_no = print_no1.ToString().PadLeft(8, '0');
                }
            }
            else
            {
                int no = 1;
                print_no = (no.ToString().PadLeft(8, '0'));
            }
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into print_log(");
                strSql.Append("ledger,pdt_line,form_id,report_id,descr,log_type,print_by,print_time,print_no)");
                strSql.Append(" values (");
                // print_time is filled by the database server's getdate().
                strSql.Append("@ledger,@pdt_line,@form_id,@report_id,@descr,@log_type,@print_by,getdate(),@print_no)");
                SqlParameter[] parameters = {
					new SqlParameter("@ledger", ""),
					new SqlParameter("@pdt_line", ""),
					new SqlParameter("@form_id", ""),
					new SqlParameter("@report_id", ""),
					new SqlParameter("@descr", ""),
					new SqlParameter("@log_type", ""),
					new SqlParameter("@print_by", ""),
					new SqlParameter("@print_time", SqlDbType.DateTime),
                    new SqlParameter("@print_no",model.form_id +Convert.ToString(DateTime.Now.Year).Substring(Convert.ToString(DateTime.Now.Year).Length-2,2)+print_no)
                                         };
                parameters[0].Value = model.ledger;
                parameters[1].Value = model.pdt_line;
                parameters[2].Value = model.form_id;
                parameters[3].Value = model.report_id;
                parameters[4].Value = model.descr;
                parameters[5].Value = model.log_type;
                parameters[6].Value = model.print_by;
                parameters[7].Value = DateTime.Now;

                int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return model.form_id +Convert.ToString(DateTime.Now.Year).Substring(Convert.ToString(DateTime.Now.Year).Length-2,2)+print_no;
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                // Any error during the insert is reported only as an empty return.
                return "";
            }
        }

        /// <summary>
        /// Wraps a trimmed column name in square brackets, doubling any ] so the name stays one
        /// identifier: "a]b" becomes "[a]]b]". The output is concatenated into SQL text by the
        /// methods below.
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + name.Trim().Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 檢查是否檔期中有該主被動料號，無則新增
        /// </summary>
        public static void InsertMoshpsch_h(string passName1, string passName2, string passValue, SqlConnection conn, SqlTransaction tran)
        {
            // Ledger, product line and user id come from the static SysComm values and are
            // trimmed, so each must be non-null or Trim throws.
            SqlParameter[] parameters ={
                new SqlParameter("@ledger",SqlDbType.Char,2),
                new SqlParameter("@pdt_line",SqlDbType.Char,3),
                new SqlParameter("@passValue",SqlDbType.VarChar,30),
                new SqlParameter("@uid",SqlDbType.Char,10)
                };
            parameters[0].Value = Model.SysComm.sys_ledger.Trim();
            parameters[1].Value = Model.SysComm.sys_pdtline.Trim();
            parameters[2].Value = passValue.Trim();
            parameters[3].Value = Model.SysComm.sys_uid.Trim();

            StringBuilder strSql = new StringBuilder();
            // The command joins the caller's connection and transaction, so both statements run
            // inside that transaction and conn must already be open. One parameter set serves both
            // the select and the insert.
            SqlCommand cmd = new SqlCommand(strSql.ToString(), conn, tran);
            cmd.Parameters.AddRange(parameters);

            strSql.Clear();
            // Counts headers for this ledger and product line where both named columns equal
            // passValue and start_time is NULL or empty.
            strSql.Append("select count(*)as cnt from moshpsch_h where ledger=@ledger and pdt_line=@pdt_line and ");
            strSql.Append(QuoteName(passName1) + "=@passValue and " + QuoteName(passName2) + "=@passValue and isnull(start_time,'')=''");

            cmd.CommandText = strSql.ToString();
            
            object obj = cmd.ExecuteScalar();
            // A NULL or zero count means no match, so one row is inserted with passValue in both
            // named columns. An existing matching row leaves the table unchanged.
            if (CommFunc.ConvertDBNullToInt32(obj) == 0)
            {
                strSql.Clear();
                strSql.Append("insert into moshpsch_h(ledger,pdt_line,"+QuoteName(passName1)+","+QuoteName(passName2)+",create_by,create_dt)");
                strSql.Append("values(@ledger,@pdt_line,@passValue,@passValue,@uid,getdate())");
                cmd.CommandText = strSql.ToString();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 檢查是否檔期中有該主被動料號，無則新增
        /// </summary>
        public static void InsertMoshpsch_h_Matcode(string matcode, decimal matsize, string matcolor, SqlConnection conn, SqlTransaction tran)
        {
            // Applies the same check-then-insert as InsertMoshpsch_h, but the key is fixed to the
            // paired matcode, matsize and matcolor columns, each pair given one value.
            SqlParameter[] parameters ={
                new SqlParameter("@ledger",SqlDbType.Char,2),
                new SqlParameter("@pdt_line",SqlDbType.Char,3),
                new SqlParameter("@matcode",SqlDbType.VarChar,30),
                new SqlParameter("@matsize",SqlDbType.Decimal),
                new SqlParameter("@matcolor",SqlDbType.VarChar,30),
                new SqlParameter("@uid",SqlDbType.Char,10)
                };
            parameters[0].Value = Model.SysComm.sys_ledger.Trim();
            parameters[1].Value = Model.SysComm.sys_pdtline.Trim();
            parameters[2].Value = matcode.Trim();
            parameters[3].Value = matsize;
            parameters[4].Value = matcolor.Trim();
            parameters[5].Value = Model.SysComm.sys_uid.Trim();

            StringBuilder strSql = new StringBuilder();
            SqlCommand cmd = new SqlCommand(strSql.ToString(), conn, tran);
            cmd.Parameters.AddRange(parameters);

            strSql.Clear();
            strSql.Append("select count(*)as cnt from moshpsch_h where ledger=@ledger and pdt_line=@pdt_line and ");
            strSql.Append("matcode1=@matcode and matcode2=@matcode and matsize1=@matsize and matsize2=@matsize ");
            strSql.Append(" and  matcolor1=@matcolor and matcolor2=@matcolor and isnull(start_time,'')=''");

            cmd.CommandText = strSql.ToString();

            // The insert runs only when no row with start_time NULL or empty matches all six
            // values for this ledger and product line.
            object obj = cmd.ExecuteScalar();
            if (CommFunc.ConvertDBNullToInt32(obj) == 0)
            {
                strSql.Clear();
                strSql.Append("insert into moshpsch_h(ledger,pdt_line,create_by,create_dt,matcode1,matcode2,matsize1,matsize2,matcolor1,matcolor2)");
                strSql.Append("values(@ledger,@pdt_line,@uid,getdate(),@matcode,@matcode,@matsize,@matsize,@matcolor,@matcolor)");
                cmd.CommandText = strSql.ToString();
                cmd.ExecuteNonQuery();
            }
        }
    }
}
