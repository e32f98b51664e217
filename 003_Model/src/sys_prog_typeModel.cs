/*
 * Holds one program type as a code plus a description. Both strings stay null until assigned, and
 * nothing checks them.
 */
using System;

namespace Model
{
    /// <summary>
    /// 程序类型表Model
    /// </summary>
    [Serializable]
    public class sys_prog_typeModel
    {
        public sys_prog_typeModel() { }

        private string _code;
        /// <summary>
        /// 程序类型
        /// </summary>
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _descr;
        /// <summary>
        /// 描述
        /// </summary>
        public string descr
        {
            get { return _descr; }
            set { _descr = value; }
        }
    }
}
