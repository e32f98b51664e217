/*
 * Holds one user account: domain account, employee number, name, initial password, department,
 * team, an approval permission value, document and backup directories, email and a signature
 * image. sys_userPageModel has the same fields, except for the image and the Serializable
 * attribute. Nothing is checked, and properties return exactly what was assigned.
 */
using System;

namespace Model
{
    /// <summary>
    /// 系统用户表Model
    /// </summary>
    [Serializable]
    public class sys_userModel
    {
        public sys_userModel() { }

        private string _uid;
        /// <summary>
        /// 域帐号
        /// </summary>
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        private string _emp_no;
        /// <summary>
        /// 工号
        /// </summary>
        public string emp_no
        {
            get { return _emp_no; }
            set { _emp_no = value; }
        }

        private string _name;
        /// <summary>
        /// 姓名
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _passwd;
        /// <summary>
        /// 初始化密码
        /// </summary>
        public string passwd
        {
            get { return _passwd; }
            set { _passwd = value; }
        }

        private string _dept;
        /// <summary>
        /// 所属部门
        /// </summary>
        public string dept
        {
            get { return _dept; }
            set { _dept = value; }
        }

        /// <summary>
        /// Holds a single team string, while sys_user_steamModel and sys_user_pteamModel each pair
        /// a user with a team code as separate records.
        /// </summary>
        private string _team;
        /// <summary>
        /// 班组
        /// </summary>
        public string team
        {
            get { return _team; }
            set { _team = value; }
        }

        /// <summary>
        /// A plain int that starts at 0; this class does not define what other values mean.
        /// </summary>
        private int _accp;
        /// <summary>
        /// 审核权限
        /// </summary>
        public int accp
        {
            get { return _accp; }
            set { _accp = value; }
        }

        private string _def_dir;
        /// <summary>
        /// 文档存放目录
        /// </summary>
        public string def_dir
        {
            get { return _def_dir; }
            set { _def_dir = value; }
        }

        private string _bup_dir;
        /// <summary>
        /// 备份文档目录
        /// </summary>
        public string bup_dir
        {
            get { return _bup_dir; }
            set { _bup_dir = value; }
        }

        private string _email;
        /// <summary>
        /// 邮箱地址
        /// </summary>
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// The getter returns the same array reference that was set, so changing the bytes through
        /// either reference changes what the model holds.
        /// </summary>
        private byte[] _sign_image;
        /// <summary>
        /// 签名图片
        /// </summary>
        public byte[] sign_image
        {
            get { return _sign_image; }
            set { _sign_image = value; }
        }

    }
}
