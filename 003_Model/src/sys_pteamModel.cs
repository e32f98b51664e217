/*
 * Holds one team: its code, its name and an enable flag.
 */
using System;

namespace Model
{
    /// <summary>
    /// sys_pteamModel 的摘要说明。
    /// </summary>
    [Serializable]
    public class sys_pteamModel
    {
        public sys_pteamModel()
        { }

        private string _code;
        /// <summary>
        /// 班组代号
        /// </summary>
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _descr;
        /// <summary>
        /// 班组名称
        /// </summary>
        public string descr
        {
            get { return _descr; }
            set { _descr = value; }
        }

        /// <summary>
        /// Starts at 1, so a newly built team counts as enabled until set otherwise. Unlike
        /// steam.enable, this is a non-nullable int.
        /// </summary>
        private int _enable = 1;
        /// <summary>
        /// 是否生效
        /// </summary>
        public int enable
        {
            get { return _enable; }
            set { _enable = value; }
        }
    }
}
