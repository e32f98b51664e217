/*
 * Holds one role: its code, a remark and a boolean flag. The strings stay null until set.
 */
using System;

namespace Model
{
    /// <summary>
    /// 系统角色表Model
    /// </summary>
    [Serializable]
    public class sys_roleModel
    {
        public sys_roleModel() { }

        private string _role_code;
        /// <summary>
        /// 角色代码
        /// </summary>
        public string role_code
        {
            get { return _role_code; }
            set { _role_code = value; }
        }
     
        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

         /// <summary>
         /// Defaults to false, so a new role starts with this flag cleared.
         /// </summary>
         private bool _disabled_= false;
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool disabled_
        {
            get { return _disabled_; }
            set { _disabled_ = value; }
        }

    }
}
