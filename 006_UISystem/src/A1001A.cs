/*
 * Edits the read, write, delete and approve rights of one role. Load_data reads the role's
 * sys_role row into table xy_r1, then every program in sys_program, left-joined to that role's
 * sys_role_prog rows, into xy_r2, and binds the grid to it. Atrue_Click rewrites the role's
 * sys_role_prog rows from xy_r2 in one transaction, then closes the form. The public role field
 * has to be set before the form loads, because the first query filters on it. The DataSet ds is
 * shared by load and save and carries the tables between them under fixed names.
 */
using BLL;
using Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace UISystem
{
    public partial class A1001A : Form
    {
        public A1001A()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Role code to edit, set by whoever opens the form; the save also writes it into every
        /// inserted row.
        /// </summary>
        public string role;
        string connStr = DBUtility.ClassTools.ConnStr;
        /// <summary>
        /// Holds xy_r1 (the role row), xy_r2 (program rights) and, when xy_r2 comes back empty,
        /// xy_r3, for the whole life of the form.
        /// </summary>
        DataSet ds = new DataSet();
        private void A1001A_Load(object sender, EventArgs e)
        {
            Load_data();
        }
        private void Load_data()
        {
           

            using (SqlConnection conn = new SqlConnection(connStr))
            {
                try
                {

                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    cmd.CommandText = "select * from sys_role where role_code=@role_code ";  //先读主档 
                    cmd.Parameters.AddWithValue("@role_code", role);
                    conn.Open();
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(ds, "xy_r1");

                    // ord_id is 0 when any of the four rights is set and 1 otherwise, so granted
                    // programs sort first and then by prog_id. For example, a program with only
                    // read_ = 1 gets ord_id 0. A program with no sys_role_prog row gets isnull
                    // zeros and ord_id 1.
                    cmd.CommandText = @"select ltrim(rtrim(A.code)) as prog_id,
                                            A.descr,isnull(B.read_,0) as read_,
                                            isnull(B.write_,0) as write_,
                                            isnull(B.delete_,0) as delete_,
                                            isnull(B.approve,0) as approve,
                                            case when isnull(b.read_,0)+isnull(b.write_,0)+isnull(b.delete_,0)+isnull(b.approve,0)>0 then 0 else 1 end  as ord_id                                            
                                            from sys_program A 
                                            left outer join  sys_role_prog B ON B.role_code=@prog_role and A.code=B.prog_id order by ord_id , prog_id"; //列出所有程式比对方案内容
                    // Rows[0] throws when no sys_role row matched; the catch below then shows the
                    // message and returns before anything is bound.
                    cmd.Parameters.AddWithValue("@prog_role", ds.Tables["xy_r1"].Rows[0]["role_code"].ToString().Trim());

                    // Mono's check box cells show only bool values, so the rights are filled in
                    // as true/false, after prog_id and descr as the save expects.
                    if (!ds.Tables.Contains("xy_r2"))
                    {
                        DataTable rights = ds.Tables.Add("xy_r2");
                        rights.Columns.Add("prog_id");
                        rights.Columns.Add("descr");
                        foreach (string right in new[] { "read_", "write_", "delete_", "approve" }) rights.Columns.Add(right, typeof(bool));
                    }
                    // Fill adds ord_id as an extra column after approve, because it was not
                    // declared above; it does not disturb indexes 0 to 5 used by the save.
                    da.Fill(ds, "xy_r2");
                    // With no program rows at all, a second list of every program with all rights
                    // at 0 goes into xy_r3 for display instead.
                    if (ds.Tables["xy_r2"].Rows.Count == 0)
                    {
                        cmd.CommandText = @"select ltrim(rtrim(A.code)) as prog_id,
                                            A.descr,0 as read_,0 as write_,0 as delete_,0 as approve
                                            from sys_program A left outer join sys_role_prog B 
                                            on  A.code=B.prog_id order by prog_id";
                        da.Fill(ds, "xy_r3");
                    }
                }
                catch (Exception ex)
                {
                    Common.FormFunc.ShowErrorBox("Load_data错误:" + ex.Message);
                    return;
                }
            }

            if (ds.Tables["xy_r1"].Rows.Count > 0)
            {
                txt_role_code.Text = ds.Tables["xy_r1"].Rows[0]["role_code"].ToString().Trim();
                txt_remark.Text = ds.Tables["xy_r1"].Rows[0]["remark"].ToString().Trim();
                // A role that was found is shown but cannot be edited here; only its rights can.
                txt_role_code.ReadOnly = true;
                txt_remark.ReadOnly = true;
            }
            else
            {
                txt_role_code.Text = "";
                txt_remark.Text = "";
            }


            // Unbinding first lets the column mappings be reset. With AutoGenerateColumns off,
            // only the six designer columns appear, each matched to a result column by
            // DataPropertyName.
            dgv1.DataSource = null;
            dgv1.AutoGenerateColumns = false;
            dgv1.AllowUserToAddRows = false;
            dgv1.Columns["code"].DataPropertyName = "prog_id";
            dgv1.Columns["descr"].DataPropertyName = "descr";
            dgv1.Columns["read_"].DataPropertyName = "read_";
            dgv1.Columns["write_"].DataPropertyName = "write_";
            dgv1.Columns["delete_"].DataPropertyName = "delete_";
            dgv1.Columns["approve"].DataPropertyName = "approve";
            if (ds.Tables["xy_r2"].Rows.Count == 0)
            {
                dgv1.DataSource = ds.Tables["xy_r3"];
            }
            else
            {
                dgv1.DataSource = ds.Tables["xy_r2"];
            }
            // Program code and name are locked, so only the four check box columns can be changed.
            dgv1.Columns["code"].ReadOnly = true;
            dgv1.Columns["descr"].ReadOnly = true;
        }

        private void A1001A_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape closes without saving; grid edits are lost.
            if (e.KeyData == Keys.Escape)
            {
                Close();
            }
        }
 
        private void Atrue_Click(object sender, EventArgs e)
        {
    
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                try
                {
                    // Rights are replaced wholesale in one transaction: all of the role's rows are
                    // deleted, then one row is inserted per program with any flag set. A failure
                    // leaves the transaction uncommitted, and closing the connection rolls it back.
                    string sql = "delete from sys_role_prog where role_code=@role_code";
                    SqlCommand cmd = new SqlCommand(sql, conn);
                    // The delete takes the role code from the loaded sys_role row, trimmed.
                    cmd.Parameters.AddWithValue("@role_code", ds.Tables["xy_r1"].Rows[0]["role_code"].ToString().Trim());
                    conn.Open();
                    cmd.Transaction = conn.BeginTransaction();
                    cmd.ExecuteNonQuery();

                    // Dropping descr shifts the columns so indexes 0-4 are prog_id, read_, write_,
                    // delete_, approve. The insert names no columns and relies on sys_role_prog
                    // having that order after the role. A save that failed has dropped it already.
                    if (ds.Tables["xy_r2"].Columns.Contains("descr"))
                        ds.Tables["xy_r2"].Columns.Remove("descr");
                    // Only programs with at least one flag set are inserted, so a program whose
                    // four boxes are all cleared ends up with no row, and therefore no rights,
                    // after the delete.
                    var rows = ds.Tables["xy_r2"].Select("read_<>0 or write_<>0 or delete_<>0 or approve<>0");
                    for (int i = 0; i < rows.Length; i++)
                    {
                        cmd.CommandText = "insert into sys_role_prog values (@role,@prog_id,@read_,@write_,@delete_,@approve)";
                        // Clearing is needed on every pass because the command still holds
                        // @role_code from the delete and the previous row's values.
                        cmd.Parameters.Clear();
                        // The inserted role comes from the public role field, not from xy_r1.
                        cmd.Parameters.AddWithValue("@role", role ?? "");
                        cmd.Parameters.AddWithValue("@prog_id", rows[i][0]);
                        cmd.Parameters.AddWithValue("@read_", rows[i][1]);
                        cmd.Parameters.AddWithValue("@write_", rows[i][2]);
                        cmd.Parameters.AddWithValue("@delete_", rows[i][3]);
                        cmd.Parameters.AddWithValue("@approve", rows[i][4]);
                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            // Rethrowing sends the failure to the outer catch, so Commit is
                            // skipped.
                            throw new Exception(ex.Message,ex);
                        }
                    }
                    cmd.Transaction.Commit();

                    //表示更新成功
                    this.Close();
                }
                catch (Exception ex)
                {
                    Common.FormFunc.ShowErrorBox("保存错误:" + ex.Message+ex.StackTrace);
                    return;
                }
                finally
                {
                    conn.Close();
                }
                // Reached only after a commit, since the catch returns; it reloads into the same
                // DataSet.
                Load_data();
            }
        }

        /// <summary>
        /// Cancel writes nothing, so unsaved check box changes are discarded.
        /// </summary>
        private void Aclose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
