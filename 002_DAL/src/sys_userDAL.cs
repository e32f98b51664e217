/*
 * Reads and writes rows of the sys_user table and of several per-user link tables, building SQL
 * text and handing it with SqlParameter arrays to DbHelperSQL. Single-record methods bind uid as a
 * parameter, while the list, paging and count methods splice caller-supplied filter or order text
 * straight into the statement. Delete removes a user's rows from seven link tables and then the
 * user row in one ExecuteSqlTran batch. Connation lists product lines with a choose flag, and
 * save_pdt_line takes a table with those same columns and replaces the user's sys_user_pline rows
 * on its own connection and transaction. CopyUser chains GetModel and Add.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using DBUtility;
using Model;
using Common;
namespace DAL
{
	/// <summary>
	/// sys_userDAL
	/// </summary>
	public class sys_userDAL
	{
		public sys_userDAL()
		{}
        #region  BasicMethod
        /// <summary>
        /// Backs User_id and is set by the one-argument constructor; it is separate from _uidValue,
        /// so setting uid does not change User_id.
        /// </summary>
        private string _uid;
        /// <summary>
        /// Backs the uid property only.
        /// </summary>
        private object _uidValue;
        /// <summary>
        /// Read once per instance from ClassTools.ConnStr; in this class only save_pdt_line opens a
        /// connection with it, and every other method goes through DbHelperSQL.
        /// </summary>
        private string connStr = DBUtility.ClassTools.ConnStr;
        public object uid
        {
            get { return _uidValue; }
            set { _uidValue = value; }
        }
        /// <summary>
        ///User_ID
        /// </summary>
        /// 
        public sys_userDAL(string uId)
        {
            _uid = uId;
        }
        public string User_id
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
		public bool Exists(string uid)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from sys_user");
			strSql.Append(" where uid=@uid ");
			SqlParameter[] parameters = {
					new SqlParameter("@uid", SqlDbType.Char,10)			};
			parameters[0].Value = uid;

			// The boolean comes straight from DbHelperSQL.Exists run on this count query for the
			// given uid.
			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Model.sys_userModel model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into sys_user(");
			strSql.Append("uid,emp_no,name,passwd,dept,team,accp,def_dir,bup_dir,email,sign_image)");
            strSql.Append(" values (");
            strSql.Append("@uid,@emp_no,@name,@passwd,@dept,@team,@accp,@def_dir,@bup_dir,@email,@sign_image)");
			// Each parameter's position must match the index used in the assignments below;
			// @sign_image is Binary with no size given.
			SqlParameter[] parameters = {
					new SqlParameter("@uid", SqlDbType.Char,10),
					new SqlParameter("@emp_no", SqlDbType.Char,10),
					new SqlParameter("@name", SqlDbType.VarChar,30),
					new SqlParameter("@passwd", SqlDbType.Char,10),
					new SqlParameter("@dept", SqlDbType.Char,5),
					new SqlParameter("@team", SqlDbType.Char,5),
					new SqlParameter("@accp", SqlDbType.Int,4),
					new SqlParameter("@def_dir", SqlDbType.VarChar,30),
					new SqlParameter("@bup_dir", SqlDbType.VarChar,30),
					new SqlParameter("@email", SqlDbType.VarChar,80),
                    new SqlParameter("@sign_image", SqlDbType.Binary)};
			parameters[0].Value = model.uid;
			parameters[1].Value = model.emp_no;
			parameters[2].Value = model.name;
			parameters[3].Value = model.passwd;
			parameters[4].Value = model.dept;
			parameters[5].Value = model.team;
			parameters[6].Value = model.accp;
			parameters[7].Value = model.def_dir;
			parameters[8].Value = model.bup_dir;
			parameters[9].Value = model.email;
            parameters[10].Value = model.sign_image;

			// One inserted row gives rows = 1 and so true; any exception from ExecuteSql is not
			// caught here and reaches the caller.
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// 更新一条记录
		/// </summary>
		public bool Update(Model.sys_userModel model)
		{
			// Every column except uid is overwritten, so the caller must pass a fully filled model
			// or the missing fields are written as they stand.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update sys_user set ");
			strSql.Append("emp_no=@emp_no,");
			strSql.Append("name=@name,");
			strSql.Append("passwd=@passwd,");
			strSql.Append("dept=@dept,");
			strSql.Append("team=@team,");
			strSql.Append("accp=@accp,");
			strSql.Append("def_dir=@def_dir,");
			strSql.Append("bup_dir=@bup_dir,");
			strSql.Append("email=@email,");
            strSql.Append("sign_image=@sign_image");
			strSql.Append(" where uid=@uid ");
			// Here @uid is the last parameter (index 10), unlike Add where it is index 0, so the
			// assignments below follow this order.
			SqlParameter[] parameters = {
					new SqlParameter("@emp_no", SqlDbType.Char,10),
					new SqlParameter("@name", SqlDbType.VarChar,30),
					new SqlParameter("@passwd", SqlDbType.Char,10),
					new SqlParameter("@dept", SqlDbType.Char,5),
					new SqlParameter("@team", SqlDbType.Char,5),
					new SqlParameter("@accp", SqlDbType.Int,4),
					new SqlParameter("@def_dir", SqlDbType.VarChar,30),
					new SqlParameter("@bup_dir", SqlDbType.VarChar,30),
					new SqlParameter("@email", SqlDbType.VarChar,80),
                    new SqlParameter("@sign_image", SqlDbType.Binary),
					new SqlParameter("@uid", SqlDbType.Char,10)};
			parameters[0].Value = model.emp_no;
			parameters[1].Value = model.name;
			parameters[2].Value = model.passwd;
			parameters[3].Value = model.dept;
			parameters[4].Value = model.team;
			parameters[5].Value = model.accp;
			parameters[6].Value = model.def_dir;
			parameters[7].Value = model.bup_dir;
			parameters[8].Value = model.email;
            parameters[9].Value = model.sign_image;
			parameters[10].Value = model.uid;

			// A uid that matches no row updates 0 rows and returns false.
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 删除一条记录
		/// </summary>
		public bool Delete(string uid)
		{
			// Commands run in list order inside one transaction: the seven link tables first,
			// Sys_User last, so the user row goes only after its dependent rows.
			List<DBUtility.CommandInfo> cmdList=new List<DBUtility.CommandInfo>();
			int result=0;

			StringBuilder strSql2=new StringBuilder();
			strSql2.Append("delete from Sys_User_loca ");
			strSql2.Append(" where user_id=@user_id ");
			// Each command gets its own parameter array because an ADO.NET SqlParameter can belong
			// to only one parameter collection at a time.
			SqlParameter[] parameters2 = {
					new SqlParameter("@user_id", SqlDbType.Char,10)			};
			parameters2[0].Value = uid;
			cmdList.Add(new CommandInfo(strSql2.ToString(), parameters2));


			StringBuilder strSql3=new StringBuilder();
			strSql3.Append("delete from Sys_User_pteam ");
			strSql3.Append(" where user_id=@user_id ");
			SqlParameter[] parameters3 = {
					new SqlParameter("@user_id", SqlDbType.Char,10)			};
			parameters3[0].Value = uid;
			cmdList.Add(new CommandInfo(strSql3.ToString(), parameters3));

			StringBuilder strSql4=new StringBuilder();
			strSql4.Append("delete from Sys_User_steam ");
			strSql4.Append(" where user_id=@user_id ");
			SqlParameter[] parameters4 = {
					new SqlParameter("@user_id", SqlDbType.Char,10)			};
			parameters4[0].Value = uid;
			cmdList.Add(new CommandInfo(strSql4.ToString(), parameters4));


			StringBuilder strSql5=new StringBuilder();
			strSql5.Append("delete from Sys_User_pline ");
			strSql5.Append(" where user_id=@user_id ");
			SqlParameter[] parameters5 = {
					new SqlParameter("@user_id", SqlDbType.Char,10)			};
			parameters5[0].Value = uid;
			cmdList.Add(new CommandInfo(strSql5.ToString(), parameters5));

			StringBuilder strSql6=new StringBuilder();
			strSql6.Append("delete from Sys_User_menu ");
			strSql6.Append(" where user_id=@user_id ");
			SqlParameter[] parameters6 = {
					new SqlParameter("@user_id", SqlDbType.Char,10)			};
			parameters6[0].Value = uid;
			cmdList.Add(new CommandInfo(strSql6.ToString(), parameters6));


			StringBuilder strSql7=new StringBuilder();
			strSql7.Append("delete from Sys_User_prog ");
			strSql7.Append(" where user_id=@user_id ");
			SqlParameter[] parameters7 = {
					new SqlParameter("@user_id", SqlDbType.Char,10)			};
			parameters7[0].Value = uid;
			cmdList.Add(new CommandInfo(strSql7.ToString(), parameters7));


			StringBuilder strSql8=new StringBuilder();
			strSql8.Append("delete from Sys_User_role ");
			strSql8.Append(" where user_id=@user_id ");
			SqlParameter[] parameters8 = {
					new SqlParameter("@user_id", SqlDbType.Char,10)			};
			parameters8[0].Value = uid;
			cmdList.Add(new CommandInfo(strSql8.ToString(), parameters8));

			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sys_User ");
			strSql.Append(" where uid=@uid ");
			SqlParameter[] parameters = {
					new SqlParameter("@uid", SqlDbType.Char,10)			};
			parameters[0].Value = uid;
			cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

            // The list always holds eight commands here, so this guard always passes.
            if (cmdList.Count > 0)
            {
                // Success means ExecuteSqlTran did not throw, not that rows were removed: a uid
                // with no rows anywhere still returns true, while any exception is swallowed and
                // gives false.
                try
                {
                    DbHelperSQL.ExecuteSqlTran(cmdList);
                    result = 1;
                }
                catch (Exception)
                {
                    result = 0;
                }
            }
            if (result == 1)
            {
                return true;
            }
            else
            {
                return false;
            }



		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string uidlist )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from sys_user ");
			// uidlist is inserted verbatim between the parentheses, so the caller must pass
			// already quoted, comma-separated values, e.g. 'A001','A002' gives where uid in
			// ('A001','A002'); the link tables cleared by Delete are not touched here.
			strSql.Append(" where uid in ("+uidlist + ")  ");
			
			// True when at least one user row was deleted.
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString());
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.sys_userModel GetModel(string uid)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Unlike the list queries, this select includes sign_image, which DataRowToModel
			// requires.
			strSql.Append("select  top 1 uid,emp_no,name,passwd,dept,team,accp,def_dir,bup_dir,email,sign_image from sys_user ");
			strSql.Append(" where uid =@uid ");
			SqlParameter[] parameters = {
					new SqlParameter("@uid", SqlDbType.Char,10)			};
			parameters[0].Value = uid;

			Model.sys_userModel model=new Model.sys_userModel();
			DataSet ds=DbHelperSQL.Query(strSql.ToString(),parameters);
			// No matching row returns null; otherwise the first row is mapped by DataRowToModel.
			if(ds.Tables[0].Rows.Count>0)
			{
				return DataRowToModel(ds.Tables[0].Rows[0]);
			}
			else
			{
				return null;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.sys_userModel DataRowToModel(DataRow row)
		{
			// A null row yields a new model with its default field values.
			Model.sys_userModel model=new Model.sys_userModel();
			if (row != null)
			{
				// A database NULL arrives as DBNull.Value, which passes this test, and its
				// ToString is an empty string, so NULL text columns become "".
				if(row["uid"]!=null)
				{
					model.uid=row["uid"].ToString();
				}
				if(row["emp_no"]!=null)
				{
					model.emp_no=row["emp_no"].ToString();
				}
				if(row["name"]!=null)
				{
					model.name=row["name"].ToString();
				}
				if(row["passwd"]!=null)
				{
					model.passwd=row["passwd"].ToString();
				}
				if(row["dept"]!=null)
				{
					model.dept=row["dept"].ToString();
				}
				if(row["team"]!=null)
				{
					model.team=row["team"].ToString();
				}
				// The empty-string test keeps int.Parse from running on a DBNull value; accp then
				// keeps the model's default.
				if(row["accp"]!=null && row["accp"].ToString()!="")
				{
					model.accp=int.Parse(row["accp"].ToString());
				}
				if(row["def_dir"]!=null)
				{
					model.def_dir=row["def_dir"].ToString();
				}
				if(row["bup_dir"]!=null)
				{
					model.bup_dir=row["bup_dir"].ToString();
				}
				if(row["email"]!=null)
				{
					model.email=row["email"].ToString();
				}
                // Every column read here must exist in the row: rows from GetList or GetMain,
                // which omit sign_image, make the indexer throw.
                if (row["sign_image"] != null)
                {
                    // The as cast turns DBNull into null, so a NULL image gives a null sign_image.
                    model.sign_image = row["sign_image"] as byte[];
                }
			}
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// strWhere is appended as raw SQL after " where "; whitespace or empty means no
			// filter, and a null strWhere throws on Trim; sign_image is not selected.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select uid,emp_no,name,passwd,dept,team,accp,def_dir,bup_dir,email ");
			strSql.Append(" FROM sys_user");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by uid");
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// Top <= 0 omits TOP and returns all rows; Top = 5 yields "select  top 5 uid,...".
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" uid,emp_no,name,passwd,dept,team,accp,def_dir,bup_dir,email ");
			strSql.Append(" FROM sys_user ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is always appended, so it must be a non-empty column list, e.g. "name
			// desc".
			strSql.Append(" order by " + filedOrder);
			return DbHelperSQL.Query(strSql.ToString());
		}

		public int GetRecordCount(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(*) FROM sys_user ");
			// strWhere here is not a condition but the right-hand side of uid=, so it must be a
			// complete literal: "'A001'" gives where uid='A001'.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where uid="+strWhere);
			}
			object obj = DbHelperSQL.GetSingle(strSql.ToString());
			// A null scalar from GetSingle is reported as 0.
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			StringBuilder strSql=new StringBuilder();
			// Rows are numbered from 1 in the chosen order and the outer BETWEEN is inclusive, so
			// startIndex 11 and endIndex 20 return the second page of ten; the result carries a
			// Row column plus every sys_user column.
			strSql.Append("SELECT * FROM ( ");
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				// orderby is prefixed with "T.", so it must start with a sys_user column name,
				// e.g. "name desc" gives order by T.name desc.
				strSql.Append("order by T." + orderby );
			}
			else
			{
				strSql.Append("order by T.uid desc");
			}
			strSql.Append(")AS Row, T.*  from sys_user T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return DbHelperSQL.Query(strSql.ToString());
		}
        public DataTable Connation(string vkey)
        {
            try
            {
                SqlParameter[] parameters ={
                    new SqlParameter("@vkey", vkey),
                };
              // Every pdt_line row is returned; choose is 1 when the user vkey has a
              // sys_user_pline row with the same ledger and pdt_line, otherwise the left join
              // leaves user_id NULL, isnull maps it to '0' and choose is 0. Selected lines sort
              // first, then by ledger, and co_c comes from ledger when one matches.
              DataSet ds=  DbHelperSQL.Query("select (case  isnull(sp.user_id,'0')  when '0'  then 0  else  1 end) as choose,L.co_c,p.ledger,p.pdt_line,p.desc_c from pdt_line p left join sys_user_pline sp on sp.user_id=@vkey and p.ledger=sp.ledger and p.pdt_line=sp.pdt_line left join ledger L on p.ledger=L.code order by choose desc,p.ledger", parameters);
              return ds.Tables[0];
            }
            catch (Exception E)
            {
                // The caller receives a plain Exception whose message is the original message
                // followed by its stack trace.
                throw new Exception(E.Message + E.StackTrace);
            }
        }

        public Model.sys_userModel GetNavigatorKeyValue(Model.NavigatorButtonEnum buttonEnum, Model.sys_userModel curKeyModel1)
        {
            // Starts as an empty model, which is returned as is when buttonEnum matches no case.
            Model.sys_userModel keyModel = new Model.sys_userModel();
            string strSql = string.Empty;
            switch (buttonEnum)
            {
                // TOP takes the lowest uid, PREV the highest below the current uid, NEXT the
                // lowest above it and BOTTOM the highest; with uids A, B, C and current B, PREV
                // gives A and NEXT gives C.
                case NavigatorButtonEnum.TOP:
                    strSql = "select top 1 uid,emp_no,name,passwd,dept,team,accp,def_dir,bup_dir,email from sys_user ";
                    strSql += " order by uid";
                    break;
                case NavigatorButtonEnum.PREV:
                    strSql = "select top 1 uid,emp_no,name,passwd,dept,team,accp,def_dir,bup_dir,email from sys_user where " ;
                    strSql += "uid < @uid  ";
                    strSql += "order by uid desc";
                    break;
                case NavigatorButtonEnum.NEXT:
                    strSql = "select top 1 uid,emp_no,name,passwd,dept,team,accp,def_dir,bup_dir,email from sys_user where uid > @uid  ";
                    strSql += " order by uid";
                    break;
                case NavigatorButtonEnum.BOTTOM:
                    strSql = "select top 1 uid,emp_no,name,passwd,dept,team,accp,def_dir,bup_dir,email from sys_user";
                    strSql += " order by uid desc";
                    break;
                default:
                    break;
            }
            if (strSql != string.Empty)
            {
                // curKeyModel1 must be non-null for every matched button, because its uid is read
                // even for TOP and BOTTOM.
                SqlParameter[] parameters = 
                { new SqlParameter("@uid", curKeyModel1.uid) 
                };
                DataSet ds = DbHelperSQL.Query(strSql, parameters);
                // No row, e.g. NEXT from the highest uid, returns null rather than an empty model.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    // Fields are copied through the CommFunc conversion helpers; sign_image is not
                    // selected, so it is not set here.
                    keyModel.uid =Common.CommFunc.ConvertDBNullToString( dr["uid"]);
                    keyModel.emp_no = Common.CommFunc.ConvertDBNullToString(dr["emp_no"]);
                    keyModel.name = Common.CommFunc.ConvertDBNullToString(dr["name"]);                
                    keyModel.dept = Common.CommFunc.ConvertDBNullToString(dr["dept"]);
                    keyModel.passwd = Common.CommFunc.ConvertDBNullToString(dr["passwd"]);
                    keyModel.team = Common.CommFunc.ConvertDBNullToString(dr["team"]);               
                    keyModel.accp = Common.CommFunc.ConvertDBNullToInt32(dr["accp"]);
                    keyModel.def_dir = Common.CommFunc.ConvertDBNullToString(dr["def_dir"]);
                    keyModel.bup_dir = Common.CommFunc.ConvertDBNullToString(dr["bup_dir"]);
                    keyModel.email = Common.CommFunc.ConvertDBNullToString(dr["email"]);
                }
                else
                {
                    keyModel = null;
                }

            }
            return keyModel;
        }

        /// <summary>
        /// 获取指定编码是否装载
        /// </summary>
        public int GetCounts(string uid)
        {
            int cnts = 0;
            // count(*) always returns one row, so cnts is the number of users with this uid, 0
            // when none.
            string strSql = "select count(*) as cnts from sys_user where uid=@uid";
            SqlParameter[] parameters = 
                { new SqlParameter("@uid", uid) 
                };
            DataSet ds = DbHelperSQL.Query(strSql, parameters);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
               cnts = int.Parse(dr["cnts"].ToString());
               
            }
            return cnts;
        }
        public int save_pdt_line(DataTable dt, string vkey)
        {
            // Uses its own connection and transaction instead of DbHelperSQL so the delete and all
            // inserts commit together.
            System.Data.SqlClient.SqlConnection sqlConn = new SqlConnection(this.connStr);
            try
            {
            sqlConn.Open();
            System.Data.SqlClient.SqlTransaction trans = sqlConn.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
            System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand();
            sqlCmd.Connection = sqlConn;
            sqlCmd.Transaction = trans;
            // The three parameters are added once and reused by every command; @ledger and
            // @pdt_line start as "" and only their values change per insert.
            sqlCmd.Parameters.AddWithValue("@user_id", vkey);
            sqlCmd.Parameters.AddWithValue("@ledger", "");
            sqlCmd.Parameters.AddWithValue("@pdt_line", "");           
            // Clears every existing product line for the user first, so after commit the set holds
            // exactly the chosen rows.
            sqlCmd.CommandText = "delete from sys_user_pline where user_id=@user_id";
            sqlCmd.ExecuteNonQuery();
            int num = 0;

            foreach (DataRow dr in dt.Rows)
            {
                    // choose is compared as text, so Connation's integer 1 matches through
                    // ToString() giving "1"; a table passed here must have choose, ledger and
                    // pdt_line columns.
                    if (dr["choose"].ToString() == "1")
                    {
                        sqlCmd.CommandText = "insert into sys_user_pline(user_id,ledger,pdt_line)values(@user_id,@ledger,@pdt_line)";
                        sqlCmd.Parameters["@ledger"].Value = dr["ledger"].ToString();
                        sqlCmd.Parameters["@pdt_line"].Value = dr["pdt_line"].ToString();
                        sqlCmd.ExecuteNonQuery();
                        // Counts inserted rows; the return value is this count, not rows affected
                        // by the delete.
                        num ++;
                    }
                
            }

            // If any insert throws, Commit is skipped and the exception propagates; closing the
            // connection in finally rolls back the pending transaction, so the old rows remain.
            trans.Commit();
            return num;
            }
            finally
            {
                if (sqlConn != null)
                {
                    sqlConn.Dispose();
                }
                
            }
        }

     
        /// <summary>
        /// 获取select * from sys_user 字段列称（实体类形属性）结构
        /// </summary>
        /// <param name="curModel">实体对组数据</param>
        /// <returns>返回改实体类的实体结构</returns>
        public DataTable GetBrowseTable(Model.sys_userModel curModel)
        {
            // Returns every sys_user row and column, sign_image included, ordered by uid; curModel
            // must be non-null because its uid is read for the parameter.
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from sys_user"); 
            strSql.Append(" order by uid ");
            SqlParameter[] parameters = {
					new SqlParameter("@uid", curModel.uid)};	
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // A null DataSet leaves the new, empty DataTable as the result.
            if (ds != null)
            {
                dt = ds.Tables[0];
            }
            return dt;
        }
        /// <summary>
        ///  获得一个对象实体
        /// </summary>
        public DataTable GetFind(string uid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 uid,emp_no,name,passwd,dept,team,accp,def_dir,bup_dir,email from sys_user ");
            // Prefix match: "A0" becomes A0% and matches A001, A002 and so on; with no ORDER BY,
            // which match is returned among several is up to the server.
            strSql.Append(" where uid like @uid ");
            SqlParameter[] parameters = {
					new SqlParameter("@uid", SqlDbType.VarChar)			};
            parameters[0].Value = uid + "%";
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);

            // Null when nothing matches.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取查询首条数据列表，参数已在层结构函数中赋值情况
        /// </summary>
        public DataSet GetMain(string id, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 uid,emp_no,name,passwd,dept,team,accp,def_dir,bup_dir,email");
            strSql.Append(" FROM sys_user");
            // Navigation applies only when strWhere, the current uid, is non-empty; otherwise the
            // query has no filter or ordering and TOP 1 picks any row, and a null strWhere throws
            // on Trim.
            if (strWhere.Trim() != "")
            {
                // With id "NEXT" and strWhere "A002" the result is the lowest uid above A002;
                // "LAST" gives the highest uid and any unrecognised id gives the lowest.
                if (id == "NEXT")
                {
                    strSql.Append(" where uid > @uid");
                    strSql.Append(" order by  uid");
                }
                else if (id == "LAST")
                {
                    strSql.Append(" order by  uid DESC");
                }
                else if (id == "PREV")
                {
                    strSql.Append(" where uid < @uid");
                    strSql.Append(" order by  uid DESC");
                }
                else
                {
                    strSql.Append(" order by  uid");
                }
            }

            SqlParameter[] parameters = {
					new SqlParameter("@uid", SqlDbType.VarChar)			};
            parameters[0].Value = strWhere;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        public DataTable GetDepartment(string strwhere)
        {
            string strsql = "";
            // Null or empty returns all departments with untrimmed descriptions; otherwise only
            // the matching code with desc_c trimmed, both aliased desc_e.
            if (string.IsNullOrEmpty(strwhere))
            {
                strsql = "select code,desc_c as desc_e from department";
            }
            else
            {
                strsql = "select code,ltrim(rtrim(desc_c)) as desc_e from department where code=@code";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@code", SqlDbType.VarChar)			};
            // Null becomes DBNull.Value and an empty string is sent as is; the all-departments
            // query does not reference @code.
            parameters[0].Value = strwhere == null ? (object)DBNull.Value : strwhere;
            DataSet ds = DbHelperSQL.Query(strsql, parameters);
             
            // Returns null instead of an empty table when no department matches.
            if (ds.Tables[0].Rows.Count>0)
            {
                return ds.Tables[0];
            }
            else
            {
                return null;
            }
        }

        #endregion  BasicMethod

        public bool CopyUser(string sourceUid, string targetUid,string targetPasswd)
        {
            // All source fields, sign_image included, are carried over; only uid and passwd are
            // replaced before the insert.
            Model.sys_userModel model = GetModel(sourceUid);
            if (model == null)
            {
                // A missing source user gives false without inserting; otherwise the result is
                // Add's, and any exception from Add reaches the caller.
                return false;
            }
            model.uid = targetUid;
            model.passwd = targetPasswd;
            return Add(model);
            
        }
	}
}
