/*
 * Holds one group: its code, name, a nullable enable flag and a product line, the same four
 * properties as steam. It adds two auto-properties typed as object, user_id and team_cd.
 */
using System;

namespace Model
{
    /// <summary>
    /// 产出工序表Model
    /// </summary>
    [Serializable]
    public class sys_streamModel
    {
        /// <summary>
        /// These auto-properties are typed as object, so readers must cast, and a null or DBNull
        /// value passes through unchecked.
        /// </summary>
        public object user_id { get; set; }

        public object team_cd { get; set; }

        public sys_streamModel() { }

        /// <summary>
        /// 组别编码
        /// </summary>
        private string _code;
        /// <summary>
        /// 组别编号
        /// </summary>
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _descr;
        /// <summary>
        /// 组别名称
        /// </summary>
        public string descr
        {
            get { return _descr; }
            set { _descr = value; }
        }

        /// <summary>
        /// Nullable, so null stays distinct from 0.
        /// </summary>
        private int? _enable;
        /// <summary>
        /// 是否生效
        /// </summary>
        public int? enable
        {
            get { return _enable; }
            set { _enable = value; }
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

        
    }
}
