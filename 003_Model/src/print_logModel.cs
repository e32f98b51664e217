/*
 * Records one print of a report: the ledger and product line it ran under, the form and report
 * identifiers, a description, a numeric log type, who printed it, when, and under which print
 * number. The class is a plain serializable container with no behavior, and values pass in and out
 * unchanged.
 */
using System;

namespace Model
{
    /// <summary>
    /// print_log 的摘要说明。
    /// </summary>
    [Serializable]
    public class print_logModel
    {
        public print_logModel()
        { }

        /// <summary>
        /// This integer id has no description. It starts at 0, so an unsaved instance cannot be
        /// told apart from one whose id is 0 by this value alone.
        /// </summary>
        private int _log_id;
        public int log_id
        {
            get { return _log_id; }
            set { _log_id = value; }
        }
        
        private string _ledger;
        /// <summary>
        /// 公司简称
        /// </summary>
        public string ledger
        {
            get { return _ledger; }
            set { _ledger = value; }
        }
        
        private string _pdt_line;
        /// <summary>
        /// 产品线
        /// </summary>
        public string pdt_line
        {
            get { return _pdt_line; }
            set { _pdt_line = value; }
        }
        
        private string _form_id;
        /// <summary>
        /// 单别
        /// </summary>
        public string form_id
        {
            get { return _form_id; }
            set { _form_id = value; }
        }
        
        private string _report_id;
        /// <summary>
        /// 报表编号
        /// </summary>
        public string report_id
        {
            get { return _report_id; }
            set { _report_id = value; }
        }
        
        private string _descr;
        /// <summary>
        /// 报表描述
        /// </summary>
        public string descr
        {
            get { return _descr; }
            set { _descr = value; }
        }
        
        /// <summary>
        /// Kept as a plain int; this class does not define what each value means.
        /// </summary>
        private int _log_type;
        /// <summary>
        /// 日志类型
        /// </summary>
        public int log_type
        {
            get { return _log_type; }
            set { _log_type = value; }
        }
        
        private string _print_by;
        /// <summary>
        /// 打印人
        /// </summary>
        public string print_by
        {
            get { return _print_by; }
            set { _print_by = value; }
        }
        
        /// <summary>
        /// A non-nullable DateTime, so it reads DateTime.MinValue rather than null when it is never
        /// set.
        /// </summary>
        private DateTime _print_time;
        /// <summary>
        /// 报表打印时间
        /// </summary>
        public DateTime print_time
        {
            get { return _print_time; }
            set { _print_time = value; }
        }
        
        private string _print_no;
        /// <summary>
        /// 打印编号
        /// </summary>
        public string print_no
        {
            get { return _print_no; }
            set { _print_no = value; }
        }
        
    }
}
