/*
 * Describes one registered program: its code, type, whether it is a form or a report, a related
 * query program, its name and remark. It also keeps a development trail: the designer, coder,
 * tester and last updater with their matching dates, the requester, and three further settings.
 * All the dates are nullable, so a step with no date can be left null instead of holding a
 * sentinel date. The class does no checking. type and form_report are separate fields, so keeping
 * them consistent is up to callers.
 */
using System;

namespace Model
{
    /// <summary>
    /// 程序注册表Model
    /// </summary>
    [Serializable]
    public class sys_programModel
    {
        public sys_programModel() { }

        private string _code;
        /// <summary>
        /// 程序编号
        /// </summary>
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// A free-form string; the listed codes are not enforced here, and both RRR and BRR are
        /// described as reports.
        /// </summary>
        private string _type;
        /// <summary>
        /// 程序类型 AAA: 窗体, RRR: 报表, BBB: Browse, BRR: 报表
        /// </summary>
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// A plain int, so values other than 0 and 1 are accepted. A new instance reads 0, which
        /// means form.
        /// </summary>
        private int _form_report;
        /// <summary>
        /// 窗体(0)或者报表(1)
        /// </summary>
        public int form_report
        {
            get { return _form_report; }
            set { _form_report = value; }
        }

        /// <summary>
        /// Holds another program's code as a string; it keeps no link to a sys_programModel
        /// instance.
        /// </summary>
        private string _ref_no;
        /// <summary>
        /// 相关查询程序编号
        /// </summary>
        public string ref_no
        {
            get { return _ref_no; }
            set { _ref_no = value; }
        }

        private string _descr;
        /// <summary>
        /// 程序名称
        /// </summary>
        public string descr
        {
            get { return _descr; }
            set { _descr = value; }
        }

        private string _remark;
        /// <summary>
        /// 说明
        /// </summary>
        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        private string _design_by;
        /// <summary>
        /// 设计人
        /// </summary>
        public string design_by
        {
            get { return _design_by; }
            set { _design_by = value; }
        }

        private DateTime? _design_ok;
        /// <summary>
        /// 设计完成
        /// </summary>
        public DateTime? design_ok
        {
            get { return _design_ok; }
            set { _design_ok = value; }
        }

        private string _assign_to;
        /// <summary>
        /// 分配编码人
        /// </summary>
        public string assign_to
        {
            get { return _assign_to; }
            set { _assign_to = value; }
        }

        private DateTime? _complete_dt;
        /// <summary>
        /// 编码完成
        /// </summary>
        public DateTime? complete_dt
        {
            get { return _complete_dt; }
            set { _complete_dt = value; }
        }

        private string _test_by;
        /// <summary>
        /// 测试人
        /// </summary>
        public string test_by
        {
            get { return _test_by; }
            set { _test_by = value; }
        }

        private DateTime? _test_dt;
        /// <summary>
        /// 测试完成
        /// </summary>
        public DateTime? test_dt
        {
            get { return _test_dt; }
            set { _test_dt = value; }
        }

        private string _lupd_by;
        /// <summary>
        /// 修改人
        /// </summary>
        public string lupd_by
        {
            get { return _lupd_by; }
            set { _lupd_by = value; }
        }

        /// <summary>
        /// lupd_by and lupd_dt are set separately; nothing updates the date when the name changes.
        /// </summary>
        private DateTime? _lupd_dt;
        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime? lupd_dt
        {
            get { return _lupd_dt; }
            set { _lupd_dt = value; }
        }

        private string _apply_by;
        /// <summary>
        /// 申请人
        /// </summary>
        public string apply_by
        {
            get { return _apply_by; }
            set { _apply_by = value; }
        }

        /// <summary>
        /// Starts at 0 rather than null, so a new instance reports 0 until a caller sets it,
        /// possibly to null.
        /// </summary>
        private int? _ndate = 0;
        /// <summary>
        /// 默认时间
        /// </summary>
        public int? ndate
        {
            get { return _ndate; }
            set { _ndate = value; }
        }

        /// <summary>
        /// An undocumented nullable date that starts null.
        /// </summary>
        private DateTime? _mon_start_dt;
        public DateTime? mon_start_dt
        {
            get { return _mon_start_dt; }
            set { _mon_start_dt = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so callers can read it without a null check
        /// unless null is assigned to it.
        /// </summary>
        private string _namespace_ = "";
        /// <summary>
        /// 命名空间全路径
        /// </summary>
        public string namespace_
        {
            get { return _namespace_; }
            set { _namespace_ = value; }
        }
    }
}
