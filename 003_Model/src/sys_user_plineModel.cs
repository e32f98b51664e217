/*
 * Links one user to one ledger and one product line. All three strings stay null until set and are
 * not checked. SysComm keeps the current ledger and product line as separate static strings.
 */
using System;

namespace Model
{
    /// <summary>
    /// sys_user_plineModel 的摘要说明。
    /// </summary>
    [Serializable]
    public class sys_user_plineModel
    {
        public sys_user_plineModel()
        { }

        /// <summary>
        /// Documented as an employee number, while the other link models describe user_id as a
        /// domain account.
        /// </summary>
        private string _user_id;
        /// <summary>
        /// 员工号
        /// </summary>
        public string user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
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
        
    }
}
