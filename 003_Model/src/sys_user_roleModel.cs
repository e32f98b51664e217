/*
 * Links one user account to one role code. A user with several roles needs one instance per role,
 * since each instance holds a single role_code string.
 */
using System;

namespace Model
{
    /// <summary>
    /// 系统用户角色表Model
    /// </summary>
    [Serializable]
    public class sys_user_roleModel
    {
        public sys_user_roleModel() { }

        private string _user_id;
        /// <summary>
        /// 用户域帐号
        /// </summary>
        public string user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        private string _role_code;
        /// <summary>
        /// 角色代码
        /// </summary>
        public string role_code
        {
            get { return _role_code; }
            set { _role_code = value; }
        }

    }
}
