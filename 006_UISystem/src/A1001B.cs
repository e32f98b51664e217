/*
 * Role picker. It shows the rows returned by roleBLL.Conn(uid) in a read-only grid and preselects
 * the row whose first cell matches uid. On close it hands the selected role code back to the A1001
 * form that opened it. Double-click and Escape both close it, and FormClosed then sets a1001.vkey
 * and calls ShowRole before ApplyRights.
 */
using BLL;
using Model;
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DBUtility;
using System.Data;
using System.Data.SqlClient;

namespace UISystem
{
    public partial class A1001B : Form
    {
        sys_roleBLL roleBLL;
        sys_roleModel roleModel;
        private string vAct;
        string connStr = ClassTools.ConnStr;
        /// <summary>
        /// Used both as the argument to roleBLL.Conn and as the role code to preselect.
        /// </summary>
        public string uid;
        StringBuilder StrTextOld = new StringBuilder();
        DataSet ds = new DataSet();
        /// <summary>
        /// Owner form that receives the chosen role when this form closes.
        /// </summary>
        A1001 a1001;
        public A1001B(A1001 a1001)
        {
            InitializeComponent();
            roleModel = new Model.sys_roleModel();
            roleBLL = new BLL.sys_roleBLL();
            this.a1001 = a1001;
        }
        private string _uid
        {
            set
            {
                uid = value;
            }
            get
            {
                return uid;
            }
        }
        /// <summary>
        /// Set by RowEnter to the index of the row most recently entered.
        /// </summary>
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
        private void A1001B_Load(object sender, EventArgs e)
        {
            Get_data();
            Get_location();
        }
      
       
        private void Get_location()
        {
            for (int i = 0; i < liudgv1.Rows.Count; i++)
            {
                // Compares the first cell, role_code, with uid ignoring case; the first match is
                // selected and the search stops.
                if (liudgv1.Rows[i].Cells[0].Value.ToString().ToLower() == this._uid.ToLower())
                {
                    liudgv1.Rows[i].Selected = true;
                    break;
                }
            }
            return;
        }
        private void Get_data()
        {

            vAct = string.Empty;

            // Each call starts from an empty DataSet.
            ds.Relations.Clear();
            ds.Tables.Clear();

            DataTable r1 =  roleBLL.Conn(uid);             
            // A copy is added because a DataTable can belong to only one DataSet. It is then
            // renamed xy_read, whatever name Conn gave it.
            ds.Tables.Add(r1.Copy());
            ds.Tables[r1.TableName.Trim()].TableName = "xy_read";

            // Marks every row unchanged.
            ds.Tables["xy_read"].AcceptChanges(); 

            liudgv1.DataSource =null;    
            liudgv1.AutoGenerateColumns = false;
            liudgv1.AllowUserToAddRows = false;
            liudgv1.Columns["role_code"].DataPropertyName = "role_code";
            liudgv1.Columns["remark"].DataPropertyName = "remark";
            liudgv1.Columns["disabled_"].DataPropertyName = "disabled_";
            liudgv1.DataSource = ds.Tables["xy_read"];
            liudgv1.Columns["role_code"].ReadOnly = true;
            liudgv1.Columns["remark"].ReadOnly = true;
            liudgv1.Columns["disabled_"].ReadOnly = true;
            liudgv1.Focus(); 
        }

        private void A1001B_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                Close();
            }
        }

        private void liudgv1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Close();
        }

        private void liudgv1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            dtItem = e.RowIndex;
        }

        private void A1001B_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, Escape included; with no row selected it leaves the role as it was.
            if (liudgv1.SelectedRows.Count == 0)
                return;
            // Cell 0 is role_code, the value the owner form works from.
            a1001.vkey = liudgv1.SelectedRows[0].Cells[0].Value.ToString();
            a1001.ShowRole();
            a1001.ApplyRights();
        }
    }
}
