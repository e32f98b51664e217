/*
 * Unit tests for the Common helpers that need no database. They cover the date, time and number
 * checks and conversions in CommFunc, list-to-DataTable mapping in DataConvert, FormFunc's
 * control-state switching and key filters, the error log writer and the Excel reader. Most cases
 * pin down edge inputs such as leap days, DBNull, sentinel dates, empty lists and missing cells.
 * The FormFunc tests build real WinForms controls and drive key handlers through reflection, and
 * SysExceptionTests writes to a fixed file path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Common;
using Common.Excel;
using Model;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Tests
{
    public class CommFuncTests
    {
        [Fact]
        public void DateChecks()
        {
            Assert.True(CommFunc.IsDate("2024-02-29"));
            // 2023 is not a leap year, so a well-formed string with an impossible day is rejected.
            Assert.False(CommFunc.IsDate("2023-02-29"));
            // Each of the following cases breaks the four-digit yyyy-MM-dd shape in one way: a bad
            // month, a short year, other or missing separators, or letters.
            Assert.False(CommFunc.IsDate("2013/13/01"));
            Assert.False(CommFunc.IsDate("13-01-01"));
            Assert.False(CommFunc.IsDate("1899.12.31"));
            Assert.False(CommFunc.IsDate("20130101"));
            Assert.False(CommFunc.IsDate("2013-0101"));
            Assert.False(CommFunc.IsDate("2013-01/01"));
            Assert.False(CommFunc.IsDate("2013-ab-01"));
            Assert.False(CommFunc.IsDate("abcd-01-01"));

            string s;
            // Overwrites the character at index 9 (the last day digit) with 5 and returns the new
            // string.
            Assert.True(CommFunc.GetDateString('5', "2013-10-01", 9, out s));
            Assert.Equal("2013-10-05", s);
            // Index 10 is past the end of the ten-character date, and 'a' is not a digit, so both
            // calls fail.
            Assert.False(CommFunc.GetDateString('5', "2013-10-01", 10, out s));
            Assert.False(CommFunc.GetDateString('a', "2013-10-01", 0, out s));
        }

        [Fact]
        public void TimeAndNumberChecks()
        {
            // A single-digit hour and minute are accepted; hour 24, a missing colon and an empty
            // string are not.
            Assert.True(CommFunc.IsTime("7:5"));
            Assert.False(CommFunc.IsTime("24:00"));
            Assert.False(CommFunc.IsTime("12"));
            Assert.False(CommFunc.IsTime(""));
            Assert.True(CommFunc.IsNum("123"));
            Assert.False(CommFunc.IsNum("12a"));
            Assert.False(CommFunc.IsNum(" "));
            Assert.True(CommFunc.isDecimal("1.5"));
            Assert.False(CommFunc.isDecimal("x"));
            Assert.True(CommFunc.isDateTime("2024-01-02 10:00"));
            Assert.False(CommFunc.isDateTime("2024-13-02"));
            // Left-pads 7 with zeros to a length of 3.
            Assert.Equal("007", CommFunc.Fill_strL("7", 3, "0"));
            Assert.Equal(DateTime.Now.ToString("yyyy-MM") + "-01", CommFunc.GetFirstDay());
        }

        [Fact]
        public void Conversions()
        {
            Assert.Equal("", CommFunc.ConvertDBNullToString(DBNull.Value));
            // Non-null values are trimmed.
            Assert.Equal("a", CommFunc.ConvertDBNullToString(" a "));
            Assert.Equal("", CommFunc.ConvertNullString(null));
            // A decimal string is accepted by the integer conversion.
            Assert.Equal(3, CommFunc.ConvertDBNullToInt32("3.0"));
            Assert.Equal(0, CommFunc.ConvertDBNullToInt32(DBNull.Value));
            // An unparsable string gives 0 instead of throwing.
            Assert.Equal(0m, CommFunc.ConvertDBNullToDecimal("abc"));
            Assert.Equal(2.5m, CommFunc.ConvertDBNullToDecimal("2.5"));
            Assert.Equal(2.5, CommFunc.ConvertDBNullToDouble("2.5"));
            Assert.Equal(0f, CommFunc.ConvertDBNullToFloat(""));
            // DBNull and bad text map to different values: the 1900 sentinel for DBNull, and
            // DateTime.MinValue for text that does not parse.
            Assert.Equal(new DateTime(1900, 1, 1), CommFunc.ConvertDBNullToDateTime(DBNull.Value));
            Assert.Equal(DateTime.MinValue, CommFunc.ConvertDBNullToDateTime("not a date"));

            // The formats come from the DateFormatSet and DateTimeFormatSet settings.
            Assert.Equal("yyyy-MM-dd", CommFunc.GetDateFormat());
            Assert.Equal("2024-03-05", CommFunc.ConvertDateToString(new DateTime(2024, 3, 5, 8, 9, 10)));
            Assert.Equal("2024-03-05 08:09:10", CommFunc.ConvertDateTimeToString(new DateTime(2024, 3, 5, 8, 9, 10)));
            // The 1900 sentinel from ConvertDBNullToDateTime formats as empty, and so does null.
            Assert.Equal("", CommFunc.ConvertDateToString(new DateTime(1900, 1, 1)));
            Assert.Equal("", CommFunc.ConvertDateTimeToString(null));
        }

        [Fact]
        public void Fractions()
        {
            // 0.75 reduces to 3/4, and the denominator and numerator are also available on their
            // own; a whole number keeps a denominator of 1.
            Assert.Equal("3/4", CommFunc.ConvertToFraction(0.75f));
            Assert.Equal(4, CommFunc.ConvertToFractionParent(0.75f));
            Assert.Equal(3, CommFunc.ConvertToFractionSon(0.75f));
            Assert.Equal("5/1", CommFunc.ConvertToFraction(5f));
        }
    }

    public class DataConvertTests
    {
        [Fact]
        public void ListToTableAndBack()
        {
            var list = new List<sys_user_roleModel>
            {
                new sys_user_roleModel { user_id = "U1", role_code = "ADMIN" },
                new sys_user_roleModel { user_id = "U2", role_code = "CLERK" }
            };
            // Columns come from the model's properties, and the table is named after the type.
            DataTable dt = DataConvert.FillDataTable(list);
            Assert.Equal("sys_user_roleModel", dt.TableName);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("CLERK", dt.Rows[1]["role_code"]);

            // Maps rows back to entities by column name.
            List<sys_user_roleModel> back = DataConvert.DT2EntityList<sys_user_roleModel>(dt);
            Assert.Equal("U2", back[1].user_id);
            // An empty list, or a table with no rows, yields null rather than an empty result, so
            // callers must check for null.
            Assert.Null(DataConvert.FillDataTable(new List<sys_user_roleModel>()));
            Assert.Null(DataConvert.DT2EntityList<sys_user_roleModel>(dt.Clone()));
        }

        [Fact]
        public void NullableColumnsTakeTheirUnderlyingType()
        {
            // Nullable properties become columns of their underlying type, because DataTable
            // columns cannot be Nullable<T>.
            DataTable dt = DataConvert.CreateData(new sys_programModel());
            Assert.Equal(typeof(DateTime), dt.Columns["design_ok"].DataType);
            Assert.Equal(typeof(int), dt.Columns["ndate"].DataType);
            dt = DataConvert.FillDataTable(new List<sys_programModel> { new sys_programModel { code = "A1" } });
            // An unset nullable value is stored as DBNull.
            Assert.Equal(DBNull.Value, dt.Rows[0]["design_ok"]);
        }
    }

    public class FormFuncTests
    {
        [Fact]
        public void ControlStatesFollowTheFormState()
        {
            using (Form form = new Form())
            {
                TextBox text = new TextBox { Text = "old" };
                ComboBox combo = new ComboBox { Text = "x", Tag = 1 };
                CheckBox check = new CheckBox { Checked = true };
                Button button = new Button();
                ToolStrip strip = new ToolStrip();
                ToolStripButton save = new ToolStripButton { Name = "toolButtonSave" };
                ToolStripButton exit = new ToolStripButton { Name = "toolButtonExit" };
                strip.Items.AddRange(new ToolStripItem[] { save, new ToolStripSeparator(), exit });
                Panel panel = new Panel();
                panel.Controls.AddRange(new Control[] { text, combo, check, button });
                // The inputs sit inside a panel, so SetControlInitialization has to walk nested
                // containers to reach them.
                form.Controls.AddRange(new Control[] { panel, strip });

                // State 1 locks the inputs but keeps their values and leaves buttons enabled.
                FormFunc.SetControlInitialization(form, 1);
                Assert.True(text.ReadOnly);
                Assert.Equal("old", text.Text);
                Assert.False(combo.Enabled);
                Assert.False(check.AutoCheck);
                Assert.True(button.Enabled);

                // State 2 unlocks and clears the inputs, clears the combo's Tag and unchecks
                // boxes. It disables plain buttons and the save tool button, but the exit tool
                // button stays enabled.
                FormFunc.SetControlInitialization(form, 2);
                Assert.False(text.ReadOnly);
                Assert.Equal("", text.Text);
                Assert.True(combo.Enabled);
                Assert.Null(combo.Tag);
                Assert.False(check.Checked);
                Assert.True(check.AutoCheck);
                Assert.False(button.Enabled);
                Assert.False(save.Enabled);
                Assert.True(exit.Enabled);

                text.Text = "kept";
                // State 3 leaves the typed value in place.
                FormFunc.SetControlInitialization(form, 3);
                Assert.Equal("kept", text.Text);
                // State 0 locks and clears the inputs and re-enables save.
                FormFunc.SetControlInitialization(form, 0);
                Assert.True(text.ReadOnly);
                Assert.Equal("", text.Text);
                Assert.True(save.Enabled);
            }
        }

        [Fact]
        public void GridColumnsPaintedNotEditableStayReadOnly()
        {
            using (Form form = new Form())
            {
                DataGridView grid = new DataGridView();
                grid.Columns.Add("a", "a");
                grid.Columns.Add("b", "b");
                grid.Columns["a"].DefaultCellStyle.BackColor = FormFunc.sys_notEditColor;
                form.Controls.Add(grid);
                form.Show();

                // A column painted with the not-editable back colour stays read-only even when the
                // grid is opened for editing.
                FormFunc.SetControlInitialization(form, 2);
                Assert.False(grid.ReadOnly);
                Assert.True(grid.Columns["a"].ReadOnly);
                Assert.False(grid.Columns["b"].ReadOnly);

                grid.Columns["b"].DefaultCellStyle.BackColor = FormFunc.sys_notEditColor;
                // With every column painted, state 3 leaves the whole grid read-only and without
                // the new-row line.
                FormFunc.SetControlInitialization(form, 3);
                Assert.True(grid.ReadOnly);
                Assert.False(grid.AllowUserToAddRows);
            }
        }

        [Fact]
        public void KeyFilters()
        {
            TextBox box = new TextBox { Text = "1.5" };
            KeyPressEventArgs letter = new KeyPressEventArgs('a');
            // Handled set to true means the key is swallowed: the integer filter lets digits
            // through but drops letters and the dot.
            FormFunc.OnKeyPressByIntType(box, letter);
            Assert.True(letter.Handled);
            KeyPressEventArgs digit = new KeyPressEventArgs('5');
            FormFunc.OnKeyPressByIntType(box, digit);
            Assert.False(digit.Handled);
            KeyPressEventArgs dot = new KeyPressEventArgs('.');
            FormFunc.OnKeyPressByIntType(box, dot);
            Assert.True(dot.Handled);

            dot = new KeyPressEventArgs('.');
            // The decimal filter allows only one dot, so it is refused while the text holds 1.5
            // and accepted for 15.
            FormFunc.OnKeyPressByDecimalType(box, dot);
            Assert.True(dot.Handled);
            box.Text = "15";
            dot = new KeyPressEventArgs('.');
            FormFunc.OnKeyPressByDecimalType(box, dot);
            Assert.False(dot.Handled);
        }

        /// <summary>
        /// KeyPress cannot be raised from outside a control, so this calls the protected OnKeyPress
        /// to run the handlers the test attached.
        /// </summary>
        private static void Press(TextBox box, char c)
        {
            typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(box, new object[] { new KeyPressEventArgs(c) });
        }

        [Fact]
        public void DateBoxOverwritesDigits()
        {
            TextBox box = new TextBox { Text = "2013-10-01" };
            // Once attached, the handler overwrites the digit at the caret instead of inserting a
            // new one.
            FormFunc.AddEventByDateTextBoxBase(box);
            box.SelectionStart = 9;
            // Index 9 is the last day digit: 5 replaces it and the caret moves past it to 10.
            Press(box, '5');
            Assert.Equal("2013-10-05", box.Text);
            Assert.Equal(10, box.SelectionStart);

            // On a separator the digit is dropped and the caret moves on.
            box.SelectionStart = 4;
            Press(box, '9');
            Assert.Equal("2013-10-05", box.Text);
            Assert.Equal(5, box.SelectionStart);

            // A digit that breaks the pattern is refused; backspace zeroes the previous digit.
            box.SelectionStart = 5;
            Press(box, '7');
            Assert.Equal("2013-10-05", box.Text);
            box.SelectionStart = 10;
            // Backspace at the end turns the digit before the caret into 0 instead of deleting it,
            // so the text keeps its ten characters.
            Press(box, '\b');
            Assert.Equal("2013-10-00", box.Text);

            // Removed first so that the full-date handler and the day-only handler do not both
            // run.
            FormFunc.RemoveEventByDateTextBoxBase(box);
            FormFunc.AddEventByDateTextBoxBaseOnlyEditDay(box);
            // Index 2 lies in the year, which the day-only handler leaves unchanged, but the caret
            // still moves on.
            box.SelectionStart = 2;
            Press(box, '1');
            Assert.Equal("2013-10-00", box.Text);
            Assert.Equal(3, box.SelectionStart);
            // Index 8 is the first day digit, so 2 gives day 20.
            box.SelectionStart = 8;
            Press(box, '2');
            Assert.Equal("2013-10-20", box.Text);
        }
    }

    public class SysExceptionTests
    {
        [Fact]
        public void WritesADatedEntry()
        {
            string stamp = Guid.NewGuid().ToString();
            // The entry is the date in yyyy.MM.dd form on one line and the message on the next;
            // the GUID tells this run's entry apart from older ones.
            SysException.WriteErrLog("entry " + stamp);
            string log = File.ReadAllText("c:\\tempWMS\\txt");
            Assert.Contains(DateTime.Now.ToString("yyyy.MM.dd") + Environment.NewLine + "entry " + stamp, log);

            // For an exception, the message is followed by two <br> tags.
            SysException.WriteErrLog(new Exception("never thrown " + stamp));
            Assert.Contains("never thrown " + stamp + "<br><br>", File.ReadAllText("c:\\tempWMS\\txt"));
        }
    }

    public class XlsOpareteTests
    {
        [Theory]
        [InlineData(".xls")]
        [InlineData(".xlsx")]
        public void ReadsTheFirstSheetByHeaderCaptions(string ext)
        {
            // Both workbook formats go through the same reader.
            IWorkbook book = ext == ".xls" ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow header = sheet.CreateRow(0);
            header.CreateCell(0).SetCellValue("产品编码");
            header.CreateCell(1).SetCellValue("箱数");
            IRow row = sheet.CreateRow(1);
            row.CreateCell(0).SetCellValue("P001");
            row.CreateCell(1).SetCellValue(12);
            // Row 2 is never created, so the reader must skip the gap and take P002 as the second
            // data row.
            sheet.CreateRow(3).CreateCell(0).SetCellValue("P002");
            // A second sheet that the reader must ignore.
            book.CreateSheet("Other").CreateRow(0).CreateCell(0).SetCellValue("ignored");
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ext);
            using (FileStream fs = File.Create(path))
            {
                book.Write(fs);
            }

            // The first row supplies the column names, and the cells below it are read as text.
            DataTable dt = new XlsOparete().XlsToDataTable(path);
            Assert.Equal(new[] { "产品编码", "箱数" }, new[] { dt.Columns[0].ColumnName, dt.Columns[1].ColumnName });
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("P001", dt.Rows[0]["产品编码"]);
            // The numeric 12 comes back as the string 12.
            Assert.Equal("12", dt.Rows[0]["箱数"]);
            // A cell that does not exist is read as an empty string.
            Assert.Equal("", dt.Rows[1]["箱数"]);
            File.Delete(path);
        }
    }
}
