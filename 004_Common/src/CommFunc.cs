/*
 * Static helpers shared by the forms and data code: string checks for dates, times, numbers and
 * decimals; conversions from database or text-box values that tolerate null and DBNull; turning a
 * decimal into a fraction through a Euclid divisor; sending HTML mail through an SMTP server named
 * in appSettings; and playing wave files from the application folder. The date methods work as a
 * pair. GetDateString overwrites one character of a yyyy-MM-dd string and checks only its shape.
 * IsDate and checkDatePart then decide whether the value is a real calendar date. The date
 * converter and the date formatters share the year 1900 as the line at or below which a date is
 * shown blank.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Configuration;
using System.Net.Mail;
using System.Net;
using System.Data;
using DBUtility;
using System.Windows.Forms;

namespace Common
{
    public class CommFunc
    {
        #region DateTimeTextBase
        /// <summary>
        /// Returns text with the character at index replaced by c. The result is true only when
        /// that string still has the yyyy-MM-dd shape the regex demands. The date key handlers in
        /// FormFunc rely on this to type in overwrite mode. Example: text 2013-10-01, index 3 and c
        /// '4' give 2014-10-01 and true. An index at or past the end returns false and leaves
        /// dateString empty.
        /// </summary>
        public static bool GetDateString(Char c, string text, int index, out string dateString)
        {
            dateString = string.Empty;
            if (index == 0)
            {
                dateString = c.ToString() + text.Substring(index + 1, text.Length - index - 1);
            }
            else if (index < text.Length)
            {
                dateString = text.Substring(0, index) + c.ToString() + text.Substring(index + 1, text.Length - index - 1);
            }
            else
                return false;

            // This checks shape only: four year characters, a dash, a month whose first digit is 0
            // or 1, a dash, and a day whose first digit is 0 to 3. Calendar validity is left to
            // IsDate.
            Regex regex = new Regex(@"^[1|2][\d+]{3}-[0-1][\d+]-[0-3][\d+]$");
            return regex.IsMatch(dateString);
        }
        /// <summary>
        /// Splits at the first separator found and requires four characters of year and exactly two
        /// each of month and day, then lets checkDatePart test the calendar. Example: 2013/02/30
        /// splits into 2013, 02 and 30 and passes every check here, then fails in checkDatePart
        /// because that February has 28 days. 2013-2-3 fails at once on the two-character month
        /// rule. Everything after the second separator is the day, so a trailing separator makes
        /// the day too long. A null input throws from IndexOf.
        /// </summary>
        public static bool IsDate(string strInput)
        {
            string mystr = strInput;
            string Testday, Testmonth, Testyear;
            string[] Tslash = { "/", "-", "." };
            string theslash = "";

            for (int i = 0; i < Tslash.Length; i++)
            {
                // A separator at position 0 is ignored, and the first of '/', '-', '.' found wins.
                if (mystr.IndexOf(Tslash[i]) > 0)
                {
                    theslash = Tslash[i];
                    break;
                }
            }
            if (theslash != "")
            {
                short number;
                // short.TryParse also accepts a sign, so -999 gets through the four-character test
                // here and is stopped later by the 1900 to 2099 year range.
                Testyear = mystr.Substring(0, mystr.IndexOf(theslash));
                if (Testyear.Length != 4 || !short.TryParse(Testyear, out number))
                    return false;
                mystr = mystr.Substring(mystr.IndexOf(theslash) + 1);
                if (mystr.IndexOf(theslash) < 0)
                    return false;
                Testmonth = mystr.Substring(0, mystr.IndexOf(theslash));
                if (Testmonth.Length != 2 || !short.TryParse(Testmonth, out number) || number > 12)
                {
                    return false;
                }
                mystr = mystr.Substring(mystr.IndexOf(theslash) + 1);
                Testday = mystr;
                if (Testday.Length != 2 || !short.TryParse(Testday, out number) || number > 31)
                {
                    return false;
                }
                return checkDatePart(Testyear, Testmonth, Testday);

            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 判断时间年月日是否正确
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        private static bool checkDatePart(string year, string month, string day)
        {
            // These Int16 conversions cannot fail, because IsDate has already parsed each part as
            // a short.
            int Testyear = Convert.ToInt16(year);
            int Testmonth = Convert.ToInt16(month);
            int Testday = Convert.ToInt16(day);
            // The range checks must run before DaysInMonth, which throws for a month outside 1 to
            // 12. A month of 00 passes IsDate and is stopped by the month test. DaysInMonth
            // handles leap years, so day 29 of month 02 passes in 2012 and fails in 2013.
            if (Testyear > 2099 || Testyear < 1900)
            {
                return false;
            }
            if (Testmonth > 12 || Testmonth < 1)
            {
                return false;
            }
            if (Testday > DateTime.DaysInMonth(Testyear, Testmonth) || Testday < 1)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region TimeSpanTextBase

        /// <summary>
        /// Same one-character overwrite as GetDateString, but the result must have the HH:mm shape:
        /// hour's first digit 0 to 2, minute's first digit 0 to 5. This is shape only, so 29:00
        /// passes here.
        /// </summary>
        static bool GetTimeString(Char c, string text, int index, out string dateString)
        {
            dateString = string.Empty;
            if (index == 0)
            {
                dateString = c.ToString() + text.Substring(index + 1, text.Length - index - 1);
            }
            else if (index < text.Length)
            {
                dateString = text.Substring(0, index) + c.ToString() + text.Substring(index + 1, text.Length - index - 1);
            }
            else
                return false;

            Regex regex = new Regex(@"^[0-2][\d+]:[0-5][\d+]$");
            return regex.IsMatch(dateString);
        }
        /// <summary>
        /// Requires exactly one colon, with both parts parsing as integers in range. 08:30 and 8:5
        /// are true; 24:00 and 12:60 are false. 08:30:00 splits into three parts and is false.
        /// Unlike GetTimeString, it does not require two-digit parts.
        /// </summary>
        public static bool IsTime(string strInput)
        {
            if (string.IsNullOrEmpty((strInput)))
                return false;
            String[] val = strInput.Split(':');
            if (val.Length != 2)
                return false;
            int hour = 0, minute = 0;
            if (!int.TryParse(val[0], out hour))
                return false;
            if (!int.TryParse(val[1], out minute))
                return false;
            if (minute >= 0 && minute < 60 && hour >= 0 && hour < 24)
                return true;
            return false;
        }
        #endregion
        /// <summary>
        /// 判断输入是否数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsNum(string str)
        {
            // Text that is only whitespace is rejected here, but the digit loop runs over the
            // untrimmed string, so a leading or trailing space also returns false. Char.IsNumber
            // accepts any Unicode numeric character, not only ASCII digits. A null str throws from
            // Trim.
            if (str.Trim().Equals(""))
                return false;
            else
            {
                for (int i = 0; i < str.Length; i++)
                {
                    if (!Char.IsNumber(str, i))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 字符串补齐
        /// </summary>
        /// <param name="str">被补齐字符串</param>
        /// <param name="len">长度</param>
        /// <param name="rpl">左侧补齐字符</param>
        /// <returns>返回被左侧对齐字符串</returns>
        public static string Fill_strL(string str, int len, string rpl)
        {
            string strtmp;
            int strlen = str.Trim().Length;

            strtmp = "";
            // Repeats rpl once for each position between the trimmed length and len, so
            // Fill_strL("5", 2, "0") loops once and returns 05. Input already at or over len comes
            // back trimmed but not cut. A multi-character rpl is added whole on each pass, so the
            // result can exceed len.
            for (int i = strlen + 1; i <= len; i++)
            {
                strtmp = strtmp.Trim() + rpl.Trim();
            }
            return strtmp.Trim() + str.Trim();
        }

        public static string GetFirstDay()
        {
            // Builds the first day of the current month from DateTime.Now, zero-padding the month
            // through Fill_strL, so month 3 gives the year followed by -03-01.
            string year = DateTime.Now.Year.ToString();
            string month = DateTime.Now.Month.ToString();
            month = CommFunc.Fill_strL(month, 2, "0");
            return year + "-" + month + "-01";
        }
      
        /// <summary>
        /// 验证是否datatime
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool isDateTime(string str)
        {
            bool rint;
            try
            {
                // Parsing follows the current culture. A null string converts to DateTime.MinValue
                // without throwing, so null counts as a date.
                Convert.ToDateTime(str);
                rint = true;
            }
            catch
            {
                rint = false;
            }
            return rint;
        }
        /// <summary>
        /// 验证是否decimal
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool isDecimal(string str)
        {
            bool rint;
            try
            {
                // A null string converts to zero without throwing, so it returns true. The decimal
                // separator follows the current culture.
                Convert.ToDecimal(str);
                rint = true;
            }
            catch
            {
                rint = false;
            }
            return rint;
        }
        
        /// <summary>
        /// 转换空字符串
        /// </summary>
        /// <param name="str1"></param>
        /// <returns></returns>
        public static string ConvertNullString(string str1)
        {
            if (str1 == null)
                return "";
            else
                return str1.Trim();
        }

        public static string ConvertDBNullToString(Object obj1)//把传入的Object转为String,如果为null返回""
        {
            if (obj1 == null || Convert.IsDBNull(obj1))
            {
                return "";
            }
            else
            {
                return obj1.ToString().Trim();
            }
        }
        public static int ConvertDBNullToInt32(Object obj1)
        {
            int returnInt = 0;
            if (obj1 == null || Convert.IsDBNull(obj1))
            {
                returnInt = 0;
            }
            else
            {
                if (obj1.ToString().Trim().Length > 0)
                {
                    // The value is parsed as a double and then rounded to an int with banker's
                    // rounding: 12.7 gives 13 and 2.5 gives 2. Text that is only whitespace stays
                    // 0. Non-numeric text throws FormatException, and values past the int range
                    // throw OverflowException to the caller.
                    returnInt = Convert.ToInt32(Convert.ToDouble(obj1.ToString()));
                }
            }
            return returnInt;
        }
        public static decimal ConvertDBNullToDecimal(Object obj1)
        {
            Decimal returnDecimal = 0;
            if (obj1 == null || Convert.IsDBNull(obj1))//如果文本框或数据库为null
            {
                returnDecimal = 0;
            }
            else
            {
                //如果文本框或数据库不为null
                if (obj1.ToString().Trim().Length > 0)
                {
                    // TryParse leaves 0 when parsing fails, so text such as abc yields 0 instead
                    // of throwing, unlike ConvertDBNullToInt32.
                    Decimal.TryParse(obj1.ToString(), out returnDecimal);
                }
            }
            return returnDecimal;
        }

        public static double ConvertDBNullToDouble(Object obj1)
        {
            double returnObject = 0;
            if (obj1 == null || Convert.IsDBNull(obj1))//如果文本框或数据库为null
            {
                returnObject = 0;
            }
            else
            {
                //如果文本框或数据库不为null
                if (obj1.ToString().Trim().Length > 0)
                {
                    // Follows the same zero-on-failure rule as the decimal version.
                    double.TryParse(obj1.ToString(), out returnObject);
                }
            }
            return returnObject;
        }
        public static float ConvertDBNullToFloat(Object obj1)
        {
            float returnFloat = 0;
            if (obj1 == null || Convert.IsDBNull(obj1) || obj1.ToString() == "")//如果文本框或数据库为null
            {
                returnFloat = 0;
            }
            else
            {
                //如果文本框或数据库不为null
                if (obj1.ToString().Trim().Length > 0)
                {
                    float.TryParse(obj1.ToString(), out returnFloat);
                }
            }
            return returnFloat;
        }
        public static DateTime ConvertDBNullToDateTime(Object obj1)
        {
            DateTime returnDateTime = new DateTime();
            // Null and DBNull give the year-1900 value. Text that is only whitespace keeps new
            // DateTime(), and text that fails to parse gets DateTime.MinValue from TryParse; both
            // are year 1. The formatters below print all of these cases as blank.
            if (obj1 == null || Convert.IsDBNull(obj1))//如果文本框或数据库为null
            {
                returnDateTime = new DateTime(1900,1,1);
            }
            else
            {
                //如果文本框或数据库不为null
                if (obj1.ToString().Trim().Length > 0)
                {
                    DateTime.TryParse(obj1.ToString(), out returnDateTime);
                }
            }
            return returnDateTime;
        }
        /// <summary>
        ///  将日期数据转换为字符串
        /// </summary>
        /// <param name="dt1"></param>
        /// <returns></returns>
        public static String ConvertDateTimeToString(DateTime? dt1)
        {
            String s1 = "";
            if (dt1 != null)
            {
                // Only years after 1900 are formatted, so both the null value from
                // ConvertDBNullToDateTime and DateTime.MinValue come back as an empty string. The
                // pattern comes from ClassTools.
                if (dt1.Value.Year > 1900)
                {
                    s1 = dt1.Value.ToString(ClassTools.GetDateTimeFormat());
                }
            }
            return s1;
        }
        /// <summary>
        ///  将日期数据转换为字符串
        /// </summary>
        /// <param name="dt1"></param>
        /// <returns></returns>
        public static String ConvertDateToString(DateTime? dt1)
        {
            String s1 = "";
            if (dt1 != null)
            {
                // Uses the same year-1900 cutoff as ConvertDateTimeToString, with the date-only
                // pattern.
                if (dt1.Value.Year > 1900)
                {
                    s1 = dt1.Value.ToString(ClassTools.GetDateFormat());
                }
            }
            return s1;
        }
        /// <summary>
        /// 转换时间格式
        /// </summary>
        /// <returns></returns>
        public static string GetDateFormat()
        {
            return ClassTools.GetDateFormat();
        }
        public static string GetDateTimeFormat()
        {
            return ClassTools.GetDateTimeFormat();
        }
        /// <summary>
        ///  将小数点数据转换为分数
        /// </summary>
        /// <param name="fNum"></param>
        /// <returns></returns>
        public static int ConvertToFractionParent(float fNum)
        {
            //分母
            int iParent = 1;
            // Multiplies by ten until the value equals its Int32 rounding, adding the same power
            // of ten to the denominator, then reduces by the greatest common divisor. Example:
            // 0.75 becomes 7.5, then 75, giving 75/100; the divisor is 25, so the denominator is
            // 4. A whole number such as 3 skips the loop and gives 1.
            while (Convert.ToInt32(fNum) != fNum)
            {
                fNum *= 10;
                iParent *= 10;
            }
            //分子
            int iSon = Convert.ToInt32(fNum);
            //最大公约数
            int iMax = MaxCommonDivisor(iSon, iParent);

            int iRndParent = iParent / iMax;

            return iRndParent;
        }
        /// <summary>
        ///  将小数点数据转换为分数
        /// </summary>
        /// <param name="fNum"></param>
        /// <returns></returns>
        public static int ConvertToFractionSon(float fNum)
        {
            //分母
            int iParent = 1;
            // Uses the same scaling but returns the reduced numerator: 0.75 gives 75/25 = 3. 0
            // gives 0, because MaxCommonDivisor(0, 1) is 1.
            while (Convert.ToInt32(fNum) != fNum)
            {
                fNum *= 10;
                iParent *= 10;
            }
            //分子
            int iSon = Convert.ToInt32(fNum);
            //最大公约数
            int iMax = MaxCommonDivisor(iSon, iParent);

            int iRndSon = iSon / iMax;

            return iRndSon;
        }

        /// <summary>
        ///  将小数点数据转换为分数
        /// </summary>
        /// <param name="fNum"></param>
        /// <returns></returns>
        public static string ConvertToFraction(float fNum)
        {
            //分母
            int Parent = 1;
            // Joins the two reduced parts: 2.5 becomes 25/10, the divisor is 5, and the string is
            // 5/2. The value 3 gives 3/1.
            while (Convert.ToInt32(fNum) != fNum)
            {
                fNum *= 10;
                Parent *= 10;
            }
            //分子
            int Son = Convert.ToInt32(fNum);
            //最大公约数
            int Max = MaxCommonDivisor(Son, Parent);

            string RndSon = (Son / Max).ToString();
            string RndParent = (Parent / Max).ToString();
            return RndSon + "/" + RndParent;
        }

        /// <summary>
        /// 求最大公约数
        /// </summary>
        /// <param name="iNum1">数1</param>
        /// <param name="iNum2">数2</param>
        /// <returns>最大公约数</returns>
        private static int MaxCommonDivisor(int iNum1, int iNum2)
        {
            int a = iNum1;
            int b = iNum2;
            // Euclid's remainder loop. For 75 and 100, the first pass swaps them to 100 and 75,
            // then 75 and 25, then 25 and 0, returning 25. A zero first argument returns the
            // second, so a zero numerator never divides by zero.
            while (b != 0)
            {
                int c = a % b;
                a = b;
                b = c;
            }
            return a;
        }

        /// <summary>
        /// 發送郵件
        /// </summary>
        public static void SendMail( string subj1 ,string mailcont1,string fromEmail , List<string> listReceipts, List<string> listCCs, List<string> listAttachments)
        {
            string mailFrom;

            mailFrom = ConfigurationManager.AppSettings["MailFrom"];

            // A blank fromEmail falls back to the MailFrom setting. A null fromEmail throws from
            // Trim before anything is sent.
            if (string.IsNullOrEmpty(fromEmail.Trim()))
                fromEmail = mailFrom;

            //寫信人
            MailAddress myMailAddress = new MailAddress(fromEmail);

            MailMessage myMail = new MailMessage();

            myMail.DeliveryNotificationOptions =
                DeliveryNotificationOptions.OnFailure;

            // Everything after this runs inside try/finally: failures are written through
            // ClassTools.WriteLog and swallowed, so the caller is not told. The sender address
            // above is parsed outside that block, so a malformed sender throws to the caller.
            SmtpClient mySmtp = new SmtpClient();

            //邮件发送失败处理 
            try
            {
                string smtpHost, username, passWord;
                smtpHost=ConfigurationManager.AppSettings["SmtpHost"];
                username=ConfigurationManager.AppSettings["SmtpUser"];
                // Host, user and password are read from appSettings on every call. The stored
                // password passes through ClassTools.get_DecryptText before it becomes the SMTP
                // credential.
                passWord=ClassTools.get_DecryptText(ConfigurationManager.AppSettings["SmtpPassword"]);
                //mail參數
                myMail.Subject = subj1;
                myMail.From = myMailAddress;
                myMail.Body = mailcont1;
                myMail.BodyEncoding = System.Text.Encoding.UTF8;
                myMail.IsBodyHtml = true;
                myMail.Priority = MailPriority.Normal;
                // Blank entries in the recipient, CC and attachment lists are skipped. A malformed
                // address, a missing attachment file or a null list throws inside the try, which
                // drops the whole message.
                foreach (String item in listReceipts)
                {
                    if (item.Trim() != string.Empty)
                    {
                        myMail.To.Add(new MailAddress(item));
                    }
                }
                foreach (String item in listCCs)
                {
                    if (item.Trim() != string.Empty)
                    {
                        myMail.CC.Add(new MailAddress(item));
                    }
                }
                //附件
                if (listAttachments.Count > 0)
                {
                    foreach (String item in listAttachments)
                    {
                        if (item.Trim() != string.Empty)
                        {
                            // Each attachment is opened from a file path. The myMail.Dispose in
                            // finally releases those files even when sending fails.
                            myMail.Attachments.Add(new Attachment(item));
                        }
                    }
                }

                   //** 指定你所使用的SMTP Server
                mySmtp.Host = smtpHost;

                mySmtp.UseDefaultCredentials = false;
                mySmtp.Credentials = new NetworkCredential(username, passWord);

                mySmtp.DeliveryMethod = SmtpDeliveryMethod.Network;

                // Send is synchronous and blocks the calling thread until the server answers or
                // the client times out.
                mySmtp.Send(myMail);
            }
            catch (Exception ex)
            {
                //邮件发送失败后处理
                string strMail = string.Format("郵件發送失敗:{0}\r\n{1}", ex.Message,ex.StackTrace);
                ClassTools.WriteLog(strMail);
            }
            finally
            {
                myMail.Dispose();
                mySmtp.Dispose();
            }
        }
        /// <summary>
        /// 自定义属性
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static String AppSettings(String key)
        {
            // Returns null when the key is absent.
            return ConfigurationManager.AppSettings[key];
        }

        public static void soundplay()
        {
            System.Media.SoundPlayer sp = new System.Media.SoundPlayer();
            // Load reads the file synchronously and throws if it is missing from the startup
            // folder. Play then runs asynchronously, so the method returns before the sound ends.
            sp.SoundLocation = Application.StartupPath + "/Error.wav";
            sp.Load();
            sp.Play();
        }

        public static void soundplay_q()
        {
            System.Media.SoundPlayer sp = new System.Media.SoundPlayer();
            // Works like soundplay, but plays the other wave file in the startup folder.
            sp.SoundLocation = Application.StartupPath + "/正确声.wav";
            sp.Load();
            sp.Play();
        }
    }
}
