/*
 * Describes one group: its code, name, an enable flag and the product line it belongs to. It has
 * the same four properties as sys_streamModel, but not that class's user_id and team_cd.
 */
using System;

namespace Model
{
    /// <summary>
    /// steam Model
    /// </summary>
    [Serializable]
    public class steam
    {
        public steam()
        {}
        private string _code;
        /// <summary>
        /// 组别编号
        /// </summary>
        public string code
        {
            set{ _code=value;}
            get{return _code;}
        }

        private string _descr;
        /// <summary>
        /// 组别名称
        /// </summary>
        public string descr
        {
            set{ _descr=value;}
            get{return _descr;}
        }

        /// <summary>
        /// A nullable int, so "not set" (null) stays distinct from 0.
        /// </summary>
        private int? _enable;
        /// <summary>
        /// 是否生效
        /// </summary>
        public int? enable
        {
            set{ _enable=value;}
            get{return _enable;}
        }

        private string _pdt_line;
        /// <summary>
        /// 产品线
        /// </summary>
        public string pdt_line
        {
            set{ _pdt_line=value;}
            get{return _pdt_line;}
        }

    }
}
