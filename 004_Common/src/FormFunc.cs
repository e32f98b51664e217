/*
 * Static WinForms helpers shared across forms: colors and configured paths, a recursive switch
 * that sets each control's editability for a form state, standard message boxes, and key and
 * validation handlers for integer, decimal and date text boxes. SetControlInitialization passes
 * the form state, a byte from 0 to 3, down to one method per control type; other values leave
 * controls unchanged. A date text box holds a fixed ten-character yyyy-MM-dd value that is edited
 * in place. The key-press handlers overwrite one character at a time through
 * CommFunc.GetDateString, Delete is blocked, and Validating runs CommFunc.IsDate and keeps focus
 * in the box until the value is a real date.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Common.Excel;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;


namespace Common
{
    public abstract class FormFunc
    {
        #region 公用參數

        /// <summary>
        /// Grid columns whose DefaultCellStyle.BackColor equals this color stay read-only when a
        /// grid opens for editing in states 2 and 3. Color equality also compares whether a color
        /// is named, so a column must use this same named color, not an ARGB value that merely
        /// looks the same.
        /// </summary>
        public static Color sys_notEditColor = Color.Gainsboro;
        public static Color sys_doubleBackColor = Color.CornflowerBlue;
        public static Color sys_formBackColor = Color.FromArgb(234, 241, 246);
        public static Color sys_verBackColor = Color.FromArgb(252, 215, 215);

        /// <summary>
        /// These paths are read from appSettings once, when the class is first used. Later
        /// configuration changes are not picked up, and a missing key leaves the field null.
        /// </summary>
        public static string sys_SkinPath = getSkinPath();
        public static string sys_FormIconPath = getFormIconPath();
        public static string sys_CopyFile = GetCopyFile();
        public static string sys_QaFile = GetQAFile();

        public static DateTime sys_startDate = new DateTime(2013, 10, 1);
        
        /// <summary>
        /// These captions feed the message-box helpers below. They are public and writable, so
        /// changing one changes the caption of every later box.
        /// </summary>
        public static string InfoTitle = "系統提示";
        public static string ErrorTitle = "系統錯誤";
        public static string WarningTitle = "系統警告";
        #endregion

        #region public static methods
        public static string getSkinPath()
        {
            return ConfigurationManager.AppSettings["SkinPath"];
        }
        public static string getFormIconPath()
        {
            return ConfigurationManager.AppSettings["FormIconPath"];
        }
        public static string GetCopyFile()
        {
            return ConfigurationManager.AppSettings["CopyFile"];
        }
        public static string GetQAFile()
        {
            return ConfigurationManager.AppSettings["PdtQaPath"];
        }
        #region 窗體中所有可編輯控件初始化狀態值
        /// <summary>
        /// Compares two objects through reflection. Both must have the same runtime type, and their
        /// public properties are paired by index. Properties of value types, or of types whose
        /// names start with String, are compared with Equals; any other property is compared by
        /// calling this method again on the two values. The first mismatch ends the loop. A type
        /// with no public properties returns false even when both sides are the same object.
        /// </summary>
        private bool CompareType<T>(T oneT, T twoT)
        {
            // A null on one side only counts as not equal; two nulls are equal.
            if (oneT == null || twoT == null)
                return oneT == null && twoT == null;
            Boolean result = true;
            Type myType = oneT.GetType();
            Type myTwoType = twoT.GetType();
            //判断两个传入对象的类型是否相同，不相同则退出
            if (!myType.Equals(myTwoType))
            {
                return false;
            }
            PropertyInfo[] pOneArry = myType.GetProperties();
            PropertyInfo[] pTwoArry = myTwoType.GetProperties();
            //类型相同的情况下如果没有属性也退出
            if (pOneArry.Length <= 0 || pTwoArry.Length <= 0)
            {
                return false;
            }
            //判断两个传入类型属性的长度是否相同，不相同则退出
            if (!pOneArry.Length.Equals(pTwoArry.Length))
            {
                return false;
            }
            for (int i = 0; i < pOneArry.Length; i++)
            {
                string oneName = pOneArry[i].Name;
                string twoName = pTwoArry[i].Name;
                Object oneValue = pOneArry[i].GetValue(oneT, null);
                Object twoValue = pTwoArry[i].GetValue(twoT, null);
                //判断如果属性名称相同且属性是值类型
                if ((pOneArry[i].PropertyType.IsValueType || pOneArry[i].PropertyType.Name.StartsWith("String")) &&
                    (pTwoArry[i].PropertyType.IsValueType || pTwoArry[i].PropertyType.Name.StartsWith("String")))
                {
                    if (oneName.Equals(twoName))
                    {
                        if (oneValue == null)
                        {
                            if (twoValue != null)
                            {
                                result = false;
                                break;
                            }
                        }
                        else if (oneValue != null)
                        {
                            if (twoValue != null)
                            {
                                //属性值相等
                                if (!oneValue.Equals(twoValue))
                                {
                                    result = false;
                                    break;
                                }
                            }
                            else if (twoValue == null)
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        result = false;
                        break;
                    }
                }
                else
                {
                    //如果属性为非值类型递归调用
                    bool resultRecursive = CompareType(oneValue, twoValue);
                    if (resultRecursive == false)
                    {
                        result = resultRecursive;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 根據所傳入的值初始化窗體上控件狀態
        /// 2: 新增 ，
        /// 3: 修改 ，
        /// 0: 不管操作結果(取消 ，成功 ，失敗)，
        /// 1: 查詢
        /// </summary>
        /// <param name="Pc"></param>
        public static void SetControlInitialization(Control Pc, Byte formState)
        {
            // A control with children is treated as a container and searched recursively. A
            // DataGridView is the exception: it is set as a whole, so its own child controls are
            // not visited. Only controls without children reach the type tests below.
            if (Pc.Controls.Count > 0)
            {
                //窗體中填入DataGridView的時候
                if (Pc is DataGridView)
                {
                    SetControlInitializationDataGridView(Pc, formState);
                }
                else
                {
                    foreach (Control Pc2 in Pc.Controls)
                    {
                        SetControlInitialization(Pc2, formState);
                    }
                }
            }
            else
            {
                // CheckBox and RadioButton derive from ButtonBase, so they must be tested before
                // the ButtonBase branch; otherwise they would be enabled and disabled like plain
                // buttons. Controls of any other type are left alone.
                if (Pc is TextBoxBase)
                {
                    SetControlInitializationTextBoxBase(Pc, formState);
                }
                else if (Pc is ComboBox)
                {
                    SetControlInitializationComboBox(Pc, formState);
                }
                else if (Pc is CheckBox)
                {
                    SetControlInitializationCheckBox(Pc, formState);
                }
                else if (Pc is RadioButton)
                {
                    SetControlInitializationRadioButton(Pc, formState);
                }
                else if (Pc is ButtonBase)
                {
                    SetControlInitializationButtonBase(Pc, formState);
                }
                else if (Pc is ToolStrip)
                {
                    SetControlInitializationToolStrip(Pc, formState);
                }
            }
        }
        #region Initialization Methods
        /// <summary>
        /// States 0 and 1 lock the grid and hide the new-row line. States 2 and 3 act the same: the
        /// grid opens, each column takes read-only from its back color, and if no column is left
        /// editable the grid is locked again. That includes a grid with no columns. Example: three
        /// columns, two of them in sys_notEditColor, leave only the third editable and allow new
        /// rows.
        /// </summary>
        private static void SetControlInitializationDataGridView(Control c, Byte formState)
        {
            DataGridView dataGridView = c as DataGridView;
            bool isEdit = false;
            switch (formState)
            {
                case 0:
                    dataGridView.ReadOnly = true;
                    dataGridView.AllowUserToAddRows = false;
                    break;
                case 1:
                    dataGridView.ReadOnly = true;
                    dataGridView.AllowUserToAddRows = false;
                    break;
                case 2:
                    isEdit = false;
                    dataGridView.ReadOnly = false;
                    dataGridView.AllowUserToAddRows = true;
                    foreach (DataGridViewColumn column in dataGridView.Columns)
                    {
                        if (column.DefaultCellStyle.BackColor == sys_notEditColor)
                        {
                            column.ReadOnly = true;
                        }
                        else
                        {
                            column.ReadOnly = false;
                            isEdit = true;
                        }
                    }
                    if (!isEdit)
                    {
                        dataGridView.ReadOnly = true;
                        dataGridView.AllowUserToAddRows = false;
                    }
                    break;
                case 3:
                    isEdit = false;
                    dataGridView.ReadOnly = false;
                    dataGridView.AllowUserToAddRows = true;
                    foreach (DataGridViewColumn column in dataGridView.Columns)
                    {
                        if (column.DefaultCellStyle.BackColor == sys_notEditColor)
                        {
                            column.ReadOnly = true;
                        }
                        else
                        {
                            column.ReadOnly = false;
                            isEdit = true;
                        }
                    }
                    if (!isEdit)
                    {
                        dataGridView.ReadOnly = true;
                        dataGridView.AllowUserToAddRows = false;
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// States 0 and 2 clear the text: 0 locks the box and 2 opens it for new input. States 1
        /// and 3 keep the text: 1 locks it and 3 opens it for changes.
        /// </summary>
        private static void SetControlInitializationTextBoxBase(Control c, Byte formState)
        {
            TextBoxBase textBoxBase = c as TextBoxBase;
            switch (formState)
            {
                case 0:
                    textBoxBase.ReadOnly = true;
                    textBoxBase.Text = "";
                    break;
                case 1:
                    textBoxBase.ReadOnly = true;
                    break;
                case 2:
                    textBoxBase.ReadOnly = false;
                    textBoxBase.Text = "";
                    break;
                case 3:
                    textBoxBase.ReadOnly = false;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Follows the text-box pattern through Enabled. The clearing states 0 and 2 also reset Tag
        /// to null along with the text.
        /// </summary>
        private static void SetControlInitializationComboBox(Control c, Byte formState)
        {
            ComboBox comboBox = c as ComboBox;
            switch (formState)
            {
                case 0:
                    comboBox.Enabled = false;
                    comboBox.Tag = null;
                    comboBox.Text = "";
                    break;
                case 1:
                    comboBox.Enabled = false;
                    break;
                case 2:
                    comboBox.Enabled = true;
                    comboBox.Tag = null;
                    comboBox.Text = "";
                    break;
                case 3:
                    comboBox.Enabled = true;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// With AutoCheck false the user cannot toggle the box, while code can still set Checked.
        /// States 0 and 2 also uncheck it.
        /// </summary>
        private static void SetControlInitializationCheckBox(Control c, Byte formState)
        {
            CheckBox checkBox = c as CheckBox;
            switch (formState)
            {
                case 0:
                    checkBox.Checked = false;
                    checkBox.AutoCheck = false;
                    break;
                case 1:
                    checkBox.AutoCheck = false;
                    break;
                case 2:
                    checkBox.Checked = false;
                    checkBox.AutoCheck = true;
                    break;
                case 3:
                    checkBox.AutoCheck = true;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Follows the same rules as the check boxes.
        /// </summary>
        private static void SetControlInitializationRadioButton(Control c, Byte formState)
        {
            RadioButton radioButton = c as RadioButton;
            switch (formState)
            {
                case 0:
                    radioButton.Checked = false;
                    radioButton.AutoCheck = false;
                    break;
                case 1:
                    radioButton.AutoCheck = false;
                    break;
                case 2:
                    radioButton.Checked = false;
                    radioButton.AutoCheck = true;
                    break;
                case 3:
                    radioButton.AutoCheck = true;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The inverse of the input controls: buttons are enabled in states 0 and 1 and disabled in
        /// states 2 and 3, the states in which inputs are open.
        /// </summary>
        private static void SetControlInitializationButtonBase(Control c, Byte formState)
        {
            ButtonBase buttonBase = c as ButtonBase;
            switch (formState)
            {
                case 0:
                    buttonBase.Enabled = true;
                    break;
                case 1:
                    buttonBase.Enabled = true;
                    break;
                case 2:
                    buttonBase.Enabled = false;
                    break;
                case 3:
                    buttonBase.Enabled = false;
                    break;
                default:
                    break;
            }
        }
        private static void SetControlInitializationToolStrip(Control c, Byte formState)
        {
            ToolStrip toolStrip = c as ToolStrip;
            foreach (ToolStripItem tsb in toolStrip.Items)
            {
                switch (formState)
                {
                    case 0:
                        tsb.Enabled = true;
                        break;
                    case 1:
                        tsb.Enabled = true;
                        break;
                    case 2:
                        tsb.Enabled = false;
                        break;
                    case 3:
                        tsb.Enabled = false;
                        break;
                    default:
                        break;
                }
                // This runs after the switch, so an item named toolButtonExit is enabled in every
                // state, including values outside 0 to 3.
                if (tsb.Name.Trim().Equals("toolButtonExit"))
                {
                    tsb.Enabled = true;
                }
            }
        }
        #endregion
        #endregion

        #region 提示信息
        /// <summary>
        /// Each helper pairs its caption field with a matching icon and offers only an OK button.
        /// </summary>
        public static void ShowErrorBox(string msg)
        {
            MessageBox.Show(msg, ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        public static void ShowInfoBox(string msg)
        {
            MessageBox.Show(msg, InfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        public static void ShowWarningBox(string msg)
        {
            MessageBox.Show(msg, WarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// The question helpers reuse InfoTitle and return the DialogResult the user picked.
        /// </summary>
        public static DialogResult ShowQuestionBoxByYesNo(string msg)
        {
            return MessageBox.Show(msg, InfoTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        public static DialogResult ShowQuestionBoxByYesNoCancel(string msg)
        {
            return MessageBox.Show(msg, InfoTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        #endregion

        #region Valid 事件
        /// <summary>
        /// As a KeyPress handler this lets only ASCII 48 to 57 and backspace through, so minus
        /// signs, spaces and points cannot be typed.
        /// </summary>
        public static void OnKeyPressByIntType(object sender, KeyPressEventArgs e)
        {
            //除數字和Backspace鍵,都過濾掉
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                e.Handled = true;
        }
        /// <summary>
        /// Digits, backspace and 46 (the point) pass. A point is refused once the trimmed text
        /// already contains one, judged on the whole text: 12.5 plus a point stays 12.5, even if
        /// the selection covers the existing point.
        /// </summary>
        public static void OnKeyPressByDecimalType(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                e.Handled = true;
            if (e.KeyChar == 46)//小数点
            {
                string text = ((Control)sender).Text.Trim();
                if (text.Contains('.'))
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Ctrl+V replaces the whole text with the parsed value, and only when the clipboard text
        /// parses as a decimal: 007.50 becomes 7.50, and abc is not written by this handler. Ctrl+C
        /// copies a non-empty selection. The sender must be a TextBoxBase.
        /// </summary>
        public static void OnKeyDownByDecimal(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {

                var txtbox = sender as TextBoxBase;
                if (e.KeyCode == Keys.V)
                {
                    IDataObject iData = Clipboard.GetDataObject();
                    if (iData.GetDataPresent(DataFormats.Text))
                    {
                        string str = (String)iData.GetData(DataFormats.Text);
                        decimal s = 0;
                        if (decimal.TryParse(str, out s))
                        {
                            txtbox.Text = s.ToString();
                        }
                    }
                }
                else if (e.KeyCode == Keys.C)
                {
                    if (txtbox.SelectedText != "")
                    {
                        Clipboard.SetData(DataFormats.Text, txtbox.SelectedText);
                    }
                }
            }
        }
        /// <summary>
        /// The integer twin of OnKeyDownByDecimal: 007 pastes as 7, while 1.5 fails int.TryParse
        /// and is not written.
        /// </summary>
        public static void OnKeyDownByInt(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                var txtbox = sender as TextBoxBase;
                if (e.KeyCode == Keys.V)
                {
                    IDataObject iData = Clipboard.GetDataObject();
                    if (iData.GetDataPresent(DataFormats.Text))
                    {
                        string str = (String)iData.GetData(DataFormats.Text);
                        int s = 0;
                        if (int.TryParse(str, out s))
                        {
                            txtbox.Text = s.ToString();
                        }
                    }
                }
                else if (e.KeyCode == Keys.C)
                {
                    if (txtbox.SelectedText != "")
                    {
                        Clipboard.SetData(DataFormats.Text, txtbox.SelectedText);
                    }
                }
            }
        }

        /// <summary>
        /// Attaches the three date handlers as a set. Attaching twice doubles each handler, and
        /// each call to RemoveEventByDateTextBoxBase removes one copy; fresh delegates work for
        /// removal because delegates to the same static method compare equal.
        /// </summary>
        public static void AddEventByDateTextBoxBase(TextBoxBase textBoxBase)
        {
            if (textBoxBase != null)
            {
                textBoxBase.KeyPress += new KeyPressEventHandler(OnKeyPressByDateType);
                textBoxBase.KeyDown += new KeyEventHandler(OnKeyDownByCancelDelKey);
                textBoxBase.Validating += new CancelEventHandler(OnValidatingByDateTextBoxBase);
            }
        }
        /// <summary>
        /// Attaches the same set with OnKeyPressByOnlyDay in place of OnKeyPressByDateType. The
        /// matching Remove must run before switching modes; otherwise both key-press handlers act
        /// on every key.
        /// </summary>
        public static void AddEventByDateTextBoxBaseOnlyEditDay(TextBoxBase textBoxBase)
        {
            if (textBoxBase != null)
            {
                textBoxBase.KeyPress += new KeyPressEventHandler(OnKeyPressByOnlyDay);
                textBoxBase.KeyDown += new KeyEventHandler(OnKeyDownByCancelDelKey);
                textBoxBase.Validating += new CancelEventHandler(OnValidatingByDateTextBoxBase);
            }
        }
        public static void RemoveEventByDateTextBoxBaseOnlyEditDay(TextBoxBase textBoxBase)
        {
            if (textBoxBase != null)
            {
                textBoxBase.KeyPress -= new KeyPressEventHandler(OnKeyPressByOnlyDay);
                textBoxBase.KeyDown -= new KeyEventHandler(OnKeyDownByCancelDelKey);
                textBoxBase.Validating -= new CancelEventHandler(OnValidatingByDateTextBoxBase);
            }
        }
        public static void RemoveEventByDateTextBoxBase(TextBoxBase textBoxBase)
        {
            if (textBoxBase != null)
            {
                textBoxBase.KeyPress -= new KeyPressEventHandler(OnKeyPressByDateType);
                textBoxBase.KeyDown -= new KeyEventHandler(OnKeyDownByCancelDelKey);
                textBoxBase.Validating -= new CancelEventHandler(OnValidatingByDateTextBoxBase);
            }
        }

        /// <summary>
        /// The box must already hold the full ten-character value, because GetDateString replaces
        /// characters and never inserts. Every digit and backspace is marked handled, so the box
        /// itself never edits the text.
        /// </summary>
        private static void OnKeyPressByDateType(object sender, KeyPressEventArgs e)
        {
            //除數字和Backspace鍵,都過濾掉
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                TextBoxBase textBoxBase = (TextBoxBase)sender;
                string newStr = "";
                int index = textBoxBase.SelectionStart;
                if (e.KeyChar == 8)
                {
                    //刪除當前字符
                    if (index > 1 && index <= 10)
                    {
                        if (textBoxBase.Text.Substring(index - 1, 1) != "-")
                        {
                            CommFunc.GetDateString('0', textBoxBase.Text, index - 1, out newStr);
                            textBoxBase.Text = newStr;
                        }
                        textBoxBase.SelectionStart = index - 1;
                        textBoxBase.SelectionLength = 1;
                    }
                    e.Handled = true;
                }
                else
                {
                    //輸入字符
                    if (index < 10)
                    {
                        // A digit typed onto a dash only moves the caret past it and is dropped.
                        // Otherwise the digit overwrites the character at the caret and is kept
                        // only if the shape still holds. Example: key 4 at caret 3 on 2013-10-01
                        // gives 2014-10-01 with the dash selected; key 5 at caret 5 would make
                        // month 50, so nothing changes.
                        if (index < textBoxBase.Text.Length && textBoxBase.Text.Substring(index, 1) == "-")
                        {
                            textBoxBase.SelectionStart = index + 1;
                            textBoxBase.SelectionLength = 1;
                        }
                        else if (CommFunc.GetDateString(e.KeyChar, textBoxBase.Text, textBoxBase.SelectionStart, out newStr))
                        {
                            textBoxBase.Text = newStr;
                            textBoxBase.SelectionStart = index + 1;
                            textBoxBase.SelectionLength = 1;
                        }
                    }
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Keeps year and month fixed. A digit typed before position 8 only moves the caret forward
        /// and is dropped, digits at 8 and 9 overwrite the day, and backspace works only at caret 9
        /// or 10. Example: key 3 at caret 8 on 2013-10-01 gives 2013-10-31. The shape check lets
        /// day 39 through, and IsDate rejects it on validation.
        /// </summary>
        private static void OnKeyPressByOnlyDay(object sender, KeyPressEventArgs e)
        {
            //除數字和Backspace鍵,都過濾掉
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                TextBoxBase textBoxBase = (TextBoxBase)sender;
                string newStr = "";
                int index = textBoxBase.SelectionStart;
                if (e.KeyChar == 8)
                {
                    //刪除當前字符
                    if (index == 9 || index == 10)
                    {
                        CommFunc.GetDateString('0', textBoxBase.Text, index - 1, out newStr);
                        textBoxBase.Text = newStr;
                        textBoxBase.SelectionStart = index - 1;
                        textBoxBase.SelectionLength = 1;
                    }
                    e.Handled = true;
                }
                else
                {
                    //輸入字符
                    if (index < 8)
                    {
                        textBoxBase.SelectionStart = index + 1;
                        textBoxBase.SelectionLength = 1;
                    }
                    else if (index < 10)
                    {
                        if (CommFunc.GetDateString(e.KeyChar, textBoxBase.Text, textBoxBase.SelectionStart, out newStr))
                        {
                            textBoxBase.Text = newStr;
                            textBoxBase.SelectionStart = index + 1;
                            textBoxBase.SelectionLength = 1;
                        }
                    }
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Delete would remove a character and break the fixed ten-character layout the key-press
        /// handlers depend on. Clearing goes through backspace instead, which writes '0'.
        /// </summary>
        private static void OnKeyDownByCancelDelKey(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                e.Handled = true;
        }
        /// <summary>
        /// Runs the full calendar check when the box loses focus. On failure it shows an info box
        /// and cancels validation, which keeps focus in the box. Example: 2013-02-30 has a valid
        /// shape but fails because that February has 28 days.
        /// </summary>
        private static void OnValidatingByDateTextBoxBase(object sender, CancelEventArgs e)
        {
            if (!CommFunc.IsDate(((TextBoxBase)sender).Text))
            {
                ShowInfoBox("當前值不是有效日期，請重輸入。");
                e.Cancel = true;
            }
        }

        #endregion Valid 事件
        #endregion
    }
}
