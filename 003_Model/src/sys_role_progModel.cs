/*
 * Binds one role to one program and records four permission flags for the pair: read, write (add),
 * delete and approve. Each flag is an int that starts at 0, so a new binding has every flag at 0
 * until a caller sets one.
 */
using System;

namespace Model
{
    /// <summary>
    /// 角色程序绑定表Model
    /// </summary>
    [Serializable]
    public class sys_role_progModel
    {
        /// <summary>
        /// Typed as object, so any value can be stored, including a number or DBNull. Callers must
        /// cast when they read it.
        /// </summary>
        public object user_id { get; set; }

        public object team_cd { get; set; }

        public sys_role_progModel() { }

        private string _role_code;
        /// <summary>
        /// 角色代码
        /// </summary>
        public string role_code
        {
            get { return _role_code; }
            set { _role_code = value; }
        }

        private string _prog_id;
        /// <summary>
        /// 程序名
        /// </summary>
        public string prog_id
        {
            get { return _prog_id; }
            set { _prog_id = value; }
        }

        /// <summary>
        /// Any int is accepted; the only thing set here is the starting value of 0.
        /// </summary>
        private int _read_ = 0;
        /// <summary>
        /// 查询
        /// </summary>
        public int read_
        {
            get { return _read_; }
            set { _read_ = value; }
        }

        private int _write_ = 0;
        /// <summary>
        /// 新增
        /// </summary>
        public int write_
        {
            get { return _write_; }
            set { _write_ = value; }
        }

        private int _delete_ = 0;
        /// <summary>
        /// 删除
        /// </summary>
        public int delete_
        {
            get { return _delete_; }
            set { _delete_ = value; }
        }

        private int _approve = 0;
        /// <summary>
        /// 审核
        /// </summary>
        public int approve
        {
            get { return _approve; }
            set { _approve = value; }
        }

    }
}
