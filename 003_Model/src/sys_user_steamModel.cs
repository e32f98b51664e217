/*
 * Links one user account to one team code. Its two string properties match sys_user_pteamModel
 * exactly, and both start null.
 */
using System;

namespace Model
{
    /// <summary>
    /// 用户班组表Model
    /// </summary>
    [Serializable]
    public class sys_user_steamModel
    {
        public sys_user_steamModel() { }

        private string _user_id;
        /// <summary>
        /// 用户域帐号
        /// </summary>
        public string user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        private string _team_cd;
        /// <summary>
        /// 班组代码
        /// </summary>
        public string team_cd
        {
            get { return _team_cd; }
            set { _team_cd = value; }
        }

    }
}
