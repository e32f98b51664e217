/*
 * Links one user account to one team code as a pair of plain strings; sys_user_steamModel has the
 * same two properties.
 */
using System;

namespace Model
{
    /// <summary>
    /// sys_user_pteamModel 的摘要说明。
    /// </summary>
    [Serializable]
    public class sys_user_pteamModel
    {
        public sys_user_pteamModel()
        { }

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
        /// 班组代号
        /// </summary>
        public string team_cd
        {
            get { return _team_cd; }
            set { _team_cd = value; }
        }
        
    }
}
