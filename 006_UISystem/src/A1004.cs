/*
 * Edits program records one at a time through sys_programBLL, showing each record in text boxes,
 * date pickers, three radio buttons and a type combo. programModel.code acts as the shared cursor:
 * navigation, browse, find and save set it, showView loads the row for that code, and ApplyRights
 * then sets the toolbar. Add, copy and edit unlock the fields and set vAct, and save uses vAct to
 * choose between Add and Update before reloading the view. Enter in a text box or combo moves
 * focus like Tab, and Escape closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Model;
using BLL;
using Common;
using System.Linq;

namespace UISystem
{
    /// <summary>
    ///  系统程序
    /// </summary>
    public partial class A1004 : BaseForm.FormBase
    {
        /// <summary>
        /// The designer part's Dispose disposes this container only when it is non-null.
        /// </summary>
        private IContainer components = null;

        private sys_programBLL programBLL;
        /// <summary>
        /// Current record key; only its code is read by showView, so every path that changes the
        /// shown record ends by setting code and calling showView.
        /// </summary>
        private sys_programModel programModel;
        private sys_prog_typeModel progtypeModel;
        /// <summary>
        /// Holds "ADD" or "EDIT"; until add, copy or edit sets it, a save click matches neither
        /// branch and writes nothing.
        /// </summary>
        private string vAct;

        /// <summary>
        /// InitializeComponent must run first so the controls exist; the record itself is not
        /// loaded until the Load event calls NavigatorRecord and showView.
        /// </summary>
        public A1004()
        {
            InitializeComponent();
            programBLL = new sys_programBLL();

            programModel = new sys_programModel();
            progtypeModel = new sys_prog_typeModel();
        }

        /// <summary>
        /// Enter is rewritten to Tab only while a TextBox or ComboBox has focus, so it moves focus
        /// along the tab order instead of being handled as Enter; other controls get Enter
        /// unchanged.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            //判断是否按下了回车，并且当前的控件焦点不单单在文本框和多行文本框中
            if (this.ActiveControl is TextBox || this.ActiveControl is ComboBox)
            {
                if (keyData == System.Windows.Forms.Keys.Return)
                    keyData = Keys.Tab;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Also reused by but_back_Click and by delete as a full reset to the first record.
        /// </summary>
        private void A1004_Load(object sender, EventArgs e)
        {
            NavigatorRecord(NavigatorButtonEnum.TOP, true);
            showView();
        }

        //显示数据
        private void showView()
        {
            // Looks the row up by the cursor code; if no row comes back, the fields keep whatever
            // they showed before and only ApplyRights runs.
            DataTable dt = programBLL.GetModeles(programModel.code);

            if (dt.Rows.Count > 0)
            {
                // Viewing mode: text boxes become read-only, and the combo and date pickers are
                // disabled by setDate(false).
                setTxt(true);
                setDate(false);
                // The list is bound before SelectedValue is set on the combo, so the stored type
                // code can match an item.
                SetComboDataSource();
                txt_code.Text = dt.Rows[0]["code"].ToString();
                txt_descr.Text = dt.Rows[0]["descr"].ToString();
                txt_namespace.Text = dt.Rows[0]["namespace_"].ToString();
                txt_applyby.Text = dt.Rows[0]["apply_by"].ToString();
                ComboBox1.SelectedValue = CommFunc.ConvertDBNullToString(dt.Rows[0]["type"]);
                txt_remark.Text = dt.Rows[0]["remark"].ToString();
                txt_design.Text = dt.Rows[0]["design_by"].ToString();
                txt_prodesign.Text = dt.Rows[0]["test_by"].ToString();
                txt_write.Text = dt.Rows[0]["assign_to"].ToString();
                txt_update.Text = dt.Rows[0]["lupd_by"].ToString();
                dt_mon_start.Value = CommFunc.ConvertDBNullToDateTime(dt.Rows[0]["mon_start_dt"]);
                dt_test.Value = CommFunc.ConvertDBNullToDateTime(dt.Rows[0]["test_dt"]);
                dt_complete.Value = CommFunc.ConvertDBNullToDateTime(dt.Rows[0]["complete_dt"]);
                dt_design_ok.Value = CommFunc.ConvertDBNullToDateTime(dt.Rows[0]["design_ok"]);
                string form_report = dt.Rows[0]["form_report"].ToString();
                // An empty form_report leaves the radio buttons in their previous checked and
                // enabled state.
                if (!string.IsNullOrEmpty(form_report))
                {
                    rad_Form.Checked = false;
                    rad_Report.Checked = false;
                    rad_ReportMonitor.Checked = false;
                    
                    // All three radios and the combo are locked whenever form_report has a value;
                    // "1" checks Form, "2" Report, "3" Report Monitor, and any other value leaves
                    // none checked.
                    rad_ReportMonitor.Enabled = false;
                    rad_Report.Enabled = false;
                    rad_Form.Enabled = false;
                    ComboBox1.Enabled = false;
                    if (form_report == "1")
                    {
                        rad_Form.Checked = true;
                        rad_Report.Enabled = false;
                        rad_ReportMonitor.Enabled = false;
                    }
                    if (form_report == "2")
                    {
                        rad_Report.Checked = true;
                        rad_Form.Enabled = false;
                        rad_ReportMonitor.Enabled = false;
                    }
                    if (form_report == "3")
                    {
                        rad_Report.Enabled = false;
                        rad_Form.Enabled = false;
                        rad_ReportMonitor.Checked = true;
                    }
                }
            }

            // Runs whether or not a row was found, so the toolbar always matches the current
            // record count.
            ApplyRights();
        }

        //导航键
        private void NavigatorRecord(NavigatorButtonEnum buttonEnum, bool isInit)
        {
            // With no record there the key is empty, so an empty table opens ready to add.
            programModel = programBLL.GetNavigatorKeyValue(buttonEnum, programModel) ?? new sys_programModel { code = "" };
        }

        /// <summary>
        ///  首筆
        /// </summary>
        private void bindingNavigatorMoveFirstItem_Click(object sender, EventArgs e)
        {
            // Each arrow click moves the key and then redraws; the redraw, through ApplyRights,
            // also decides which arrows stay enabled at the new position.
            NavigatorRecord(NavigatorButtonEnum.TOP, false);
            showView();
        }

        /// <summary>
        ///  上筆
        /// </summary>
        private void bindingNavigatorMovePreviousItem_Click(object sender, EventArgs e)
        {
            NavigatorRecord(NavigatorButtonEnum.PREV, false);
            showView();
        }

       

        /// <summary>
        ///  下筆
        /// </summary>
        private void bindingNavigatorMoveNextItem_Click(object sender, EventArgs e)
        {
            NavigatorRecord(NavigatorButtonEnum.NEXT, false);
            showView();
        }

        /// <summary>
        ///  尾筆
        /// </summary>
        private void bindingNavigatorMoveLastItem_Click(object sender, EventArgs e)
        {
            NavigatorRecord(NavigatorButtonEnum.BOTTOM, false);
            showView();
        }

        /// <summary>
        ///  浏览
        /// </summary>
        private void but_look_Click(object sender, EventArgs e)
        {
            // Finds the index of the row whose trimmed code equals the cursor code so the browse
            // dialog can open on it; if several match, the loop keeps the last, and if none match,
            // RowCurr is never set.
            DataTable tbl1 = programBLL.GetBrowseTable(programModel);
            var rowCur = from s in tbl1.AsEnumerable()
                         where (s["code"].ToString().Trim().Equals(programModel.code.Trim()))
                         select new
                         {
                             RowCurr = tbl1.Rows.IndexOf(s)
                         };
            A1002B frm = new A1002B();
            foreach (var q in rowCur)
            {
                frm.RowCurr = q.RowCurr;
            }
            frm.dt = tbl1;
            frm.brStr = "code=编码:100,descr=程序名称:150,design_by=设计人:100,Apply_by=申请人:100";
            frm.ShowDialog();

            // The index the dialog returns is used directly as a row of tbl1; only the code copied
            // here affects the reload, because showView queries by code alone.
            int Itemrow = frm.dtItem;
            DataRow r = tbl1.Rows[Itemrow];
            programModel.code = CommFunc.ConvertDBNullToString(r["code"]);
            programModel.descr = CommFunc.ConvertDBNullToString(r["descr"]);
            programModel.design_by = CommFunc.ConvertDBNullToString(r["design_by"]);
            programModel.apply_by = CommFunc.ConvertDBNullToString(r["apply_by"]);
            showView();
        }

        /// <summary>
        ///  查找
        /// </summary>
        private void but_find_Click(object sender, EventArgs e)
        {
            // The dialog starts with the shown code, and nothing changes unless it closes with OK.
            A1004B findForm = new A1004B();
            findForm.code = this.txt_code.Text.Trim();
            if (findForm.ShowDialog() == DialogResult.OK)
            {

                programModel.code = findForm.code;

                showView(); //顯示查找出的記錄內容
                // Enables every toolbar button, including arrows ApplyRights disabled at the first
                // or last record.
                setbutton(true);

                // Set after showView, which already turned these off through ApplyRights.
                but_back.Enabled = false;
                but_save.Enabled = false;
            }

        }
        /// <summary>
        /// Wraps codeValue; record loading reads programModel.code, not this property.
        /// </summary>
        public string code { get => codeValue; set => codeValue = value; }
        private string codeValue;

        //新增纪录   
        private void but_Add_Click(object sender, EventArgs e)
        {
            // Compares the first two characters of the button text, which the designer sets to
            // "增加"; Substring needs at least two characters.
            if (but_Add.Text.Trim().Substring(0, 2) == "增加")
            {          //增加状态
                txt_code.Text = "";
                txt_descr.Text = "";
                txt_applyby.Text = "";
                txt_namespace.Text = "";
                txt_prodesign.Text = "";
                txt_remark.Text = "";
                txt_update.Text = "";
                txt_write.Text = "";
                txt_design.Text = "";
                // Index -1 clears the combo selection; the four date pickers are not reset and
                // keep the last record's dates.
                ComboBox1.SelectedIndex = -1;
                rad_Form.Checked = false;
                rad_Report.Checked = false;
                rad_ReportMonitor.Checked = false;
                rad_ReportMonitor.Enabled = true;
                rad_Report.Enabled = true;
                rad_Form.Enabled = true;
                but_save.Text = "保存";
                but_back.Text = "放弃";
                setTxt(false);
                setDate(true);
                vAct = "ADD";
                txt_code.Focus();
            }
            // The code box was just cleared, so the cursor key becomes an empty string while
            // adding.
            programModel.code = txt_code.Text.Trim();
            // Locks the whole toolbar, then reopens only save and back, so the user must save or
            // abandon before navigating.
            setbutton(false);
            but_save.Enabled = true;
            but_back.Enabled = true;
            
        }


        //刪除纪录   
        private void but_del_Click(object sender, EventArgs e)
        {

            // On OK the row is deleted by the cursor code; on cancel the record is redrawn and
            // save and back are closed again.
            if (MessageBox.Show("确定删除此用户吗?", "系统提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)              //刪除
            {
                programBLL.Delete(programModel.code);
                // Moves forward when a next record exists; otherwise it reloads from the first.
                if (bindingNavigatorMoveNextItem.Enabled == true)
                {
                    bindingNavigatorMoveNextItem_Click(sender, e);
                }
                else
                {
                    A1004_Load(sender, e);
                }
                FormFunc.ShowInfoBox("刪除成功!");
            }
            else
            {
                showView();
                but_back.Enabled = false;
                but_save.Enabled = false;
            }

        }

        private void but_edit_Click(object sender, EventArgs e)
        {
            // Same shape as add but keeps the shown values.
            if (but_edit.Text.Trim().Substring(0, 2) == "修改")
            {             //修改状态
                but_save.Text = "保存";
                but_back.Text = "放弃";
                setTxt(false);
                setDate(true); //把控件部份解锁
                
                // Must follow setTxt(false), which has just made the code box writable; the code
                // is the record key and stays fixed while editing.
                txt_code.ReadOnly = true;//编号不可以更改
                rad_ReportMonitor.Enabled = true;
                rad_Report.Enabled = true;
                rad_Form.Enabled = true;
                vAct = "EDIT";
                txt_code.Focus();
            }
            programModel.code = txt_code.Text.Trim();
            setbutton(false);
            but_save.Enabled = true;
            but_back.Enabled = true;
        }

        /// <summary>
        /// All text is read before vAct is checked, so both branches use the same snapshot.
        /// </summary>
        private void but_save_Click(object sender, EventArgs e)
        {
            //要将数据保存到数据库中的变量
            string code = txt_code.Text;
            string descr = txt_descr.Text;
            string namespace_ = txt_namespace.Text;
            string apply_by = txt_applyby.Text;
            string remark = txt_remark.Text;
            string design_by = txt_design.Text;
            string test_by = txt_prodesign.Text;
            string lupd_by = txt_update.Text;
            string assign_to = txt_write.Text;

            if (vAct == "ADD")
            {
                programModel.code = code;
                // Only an exactly empty string is refused; a code of spaces passes this check.
                if (txt_code.Text == "")
                {
                    FormFunc.ShowInfoBox("编码不能为空!");
                    txt_code.Focus();
                    return;
                }
                programModel.descr = descr;
                if (txt_descr.Text == "")
                {
                    FormFunc.ShowInfoBox("名称不能为空!");
                    txt_descr.Focus();
                    return;
                }
                programModel.namespace_ = namespace_;
                programModel.apply_by = apply_by;
                programModel.remark = remark;
                programModel.design_by = design_by;
                programModel.assign_to = assign_to;
                programModel.test_by = test_by;
                programModel.lupd_by = lupd_by;

                // One radio must be checked; the chosen one maps to 1 (Form), 2 (Report) or 3
                // (Report Monitor), the same numbers showView reads back.
                if (rad_Form.Checked)
                {
                    programModel.form_report = 1;
                }
                else if (rad_Report.Checked)
                {
                    programModel.form_report = 2;
                }
                else if (rad_ReportMonitor.Checked)
                {
                    programModel.form_report = 3;
                }
                else
                {
                    FormFunc.ShowInfoBox("form_report不能為空");
                    return;
                }
                programModel.type =CommFunc.ConvertDBNullToString(ComboBox1.SelectedValue);
                // .Date drops the time of day; untouched pickers carry the 1900-01-01 designer
                // default.
                programModel.design_ok = dt_design_ok.Value.Date;
                programModel.complete_dt = dt_complete.Value.Date;
                programModel.test_dt = dt_test.Value.Date;
                programModel.mon_start_dt = dt_mon_start.Value.Date;
                programBLL.Add(programModel);
                FormFunc.ShowInfoBox("添加成功！");
                // The model was given the untrimmed text; the reload uses the trimmed code, so
                // with "AB " typed the model is stored as "AB " but the lookup uses "AB".
                programModel.code = txt_code.Text.Trim();
                showView();

            }
            if (vAct == "EDIT")
            {
                // No empty-code check here, because the code box is read-only in edit mode.
                programModel.code = code;
                programModel.descr = descr;
                if (txt_descr.Text == "")
                {
                    FormFunc.ShowInfoBox("名称不能为空!");
                    txt_descr.Focus();
                    return;
                }
                // The toolbar is locked once the name is valid, so a refused save stays editable.
                setbutton(false);
                programModel.namespace_ = namespace_;
                programModel.apply_by = apply_by;
                programModel.remark = remark;
                programModel.design_by = design_by;
                programModel.assign_to = assign_to;
                programModel.test_by = test_by;
                programModel.lupd_by = lupd_by;
                // Separate ifs, not else-if; if no radio is checked, form_report keeps the value
                // already in the model.
                if (rad_Form.Checked)
                {
                    programModel.form_report = 1;
                }
                if (rad_Report.Checked)
                {
                    programModel.form_report = 2;
                }
                if (rad_ReportMonitor.Checked)
                {
                    programModel.form_report = 3;
                }
                programModel.type = CommFunc.ConvertDBNullToString(ComboBox1.SelectedValue);
                programModel.design_ok = dt_design_ok.Value.Date;
                programModel.complete_dt = dt_complete.Value.Date;
                programModel.test_dt = dt_test.Value.Date;
                programModel.mon_start_dt = dt_mon_start.Value.Date;

                programBLL.Update(programModel);
                FormFunc.ShowInfoBox("修改成功！");

                programModel.code = txt_code.Text.Trim();
                showView();
            }
        }

        private void but_back_Click(object sender, EventArgs e)
        {
            // Abandoning discards unsaved input and returns to the first record, not to the one
            // being edited.
            A1004_Load(sender, e);
        }
        private void but_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //***************

        private void setbutton(bool enabled)
        {
            this.bindingNavigatorMoveFirstItem.Enabled = enabled;
            this.bindingNavigatorMoveLastItem.Enabled = enabled;
            this.bindingNavigatorMoveNextItem.Enabled = enabled;
            this.bindingNavigatorMovePreviousItem.Enabled = enabled;
            this.but_look.Enabled = enabled;
            this.but_find.Enabled = enabled;
            this.but_Add.Enabled = enabled;
            this.but_del.Enabled = enabled;
            this.but_edit.Enabled = enabled;
            this.but_save.Enabled = enabled;
            this.but_back.Enabled = enabled;
            this.but_exit.Enabled = enabled;
        }
        /// <summary>
        /// Only the nine text boxes; the radios are enabled and disabled separately by each caller.
        /// </summary>
        private void setTxt(bool readOnly)
        {
            this.txt_code.ReadOnly = readOnly;
            this.txt_descr.ReadOnly = readOnly;
            this.txt_namespace.ReadOnly = readOnly;
            this.txt_applyby.ReadOnly = readOnly;
            this.txt_remark.ReadOnly = readOnly;
            this.txt_design.ReadOnly = readOnly;
            this.txt_prodesign.ReadOnly = readOnly;
            this.txt_write.ReadOnly = readOnly;
            this.txt_update.ReadOnly = readOnly;
        }
        /// <summary>
        /// Toggles the type combo and all four date pickers together.
        /// </summary>
        private void setDate(bool enabled)
        {
            this.ComboBox1.Enabled = enabled;
            this.dt_design_ok.Enabled = enabled;
            this.dt_mon_start.Enabled = enabled;
            this.dt_test.Enabled = enabled;
            this.dt_complete.Enabled = enabled;
        }
        /// <summary>
        ///  导航条设置
        /// </summary>
        private void ApplyRights()
        {


            // First sets the default of viewing with nothing pending, so every path leaves save
            // and back closed unless the table is empty.
            setbutton(true);
            this.but_back.Enabled = false;
            this.but_save.Enabled = false;


            // Counts by the code in the text box, not programModel.code; the branch below only
            // tests whether the count is zero.
            int recordCount = programBLL.GetRecordCount(this.txt_code.Text);  //計算總筆數
            if (recordCount == 0)                                                         //沒有輸入任何資料
            {
                // A count of 0 leaves only save and back usable, the same state add mode uses.
                this.setbutton(false);
                this.but_save.Enabled = true;
                this.but_back.Enabled = true;
            }
            else                                                                        //已經抓到資料可以進行判斷
            {

                this.setbutton(true);                                             //當筆數大於0開啟所有按妞
                this.but_save.Enabled = false;
                this.but_back.Enabled = false;

                // A null neighbour marks an edge: on the first record PREV returns null, so the
                // first and previous arrows go off, and NEXT does the same for the last record.
                sys_programModel prevModel = programBLL.GetNavigatorKeyValue(NavigatorButtonEnum.PREV, programModel);
                if (prevModel == null)
                {
                    this.bindingNavigatorMoveFirstItem.Enabled = false;
                    this.bindingNavigatorMovePreviousItem.Enabled = false;
                }
                sys_programModel nextModel = programBLL.GetNavigatorKeyValue(NavigatorButtonEnum.NEXT, programModel);
                if (nextModel == null)
                {
                    this.bindingNavigatorMoveNextItem.Enabled = false;
                    this.bindingNavigatorMoveLastItem.Enabled = false;
                }
            }
        }

        private void A1004_KeyUp(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so Escape reaches this handler even while a child
            // control has focus.
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }

        private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void SetComboDataSource()
        {//combobox1资料来源
            // Rebuilt on every showView; the combo shows descr and keeps code as its value, in two
            // columns 40 and 180 wide.
            ComboBox1.DataSource = programBLL.GetptdescrList();
            ComboBox1.DisplayMember = "descr";
            ComboBox1.ValueMember = "code";
            ComboBox1.ColumnWidths = "40,180";

        }

        /// <summary>
        /// Starts an add that keeps the shown values as a template, unlike but_Add_Click, which
        /// clears them first.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            rad_Form.Checked = false;
            rad_Report.Checked = false;
            rad_ReportMonitor.Checked = false;
            rad_ReportMonitor.Enabled = true;
            rad_Report.Enabled = true;
            rad_Form.Enabled = true;
            but_save.Text = "保存";
            but_back.Text = "放弃";


            setTxt(false);
            setDate(true);
            vAct = "ADD";
            txt_code.Focus();

            // The cursor takes the shown record's code, which stays in the editable code box until
            // the user changes it.
            programModel.code = txt_code.Text.Trim();
            setbutton(false);
            but_save.Enabled = true;
            but_back.Enabled = true;
        }
    }
}
