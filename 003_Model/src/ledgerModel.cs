/*
 * Holds the details of one ledger: its short code, the company name and address in English and
 * Chinese, and contact fields for email, homepage, contact person, phone and fax. Every property
 * is a plain string backed by a private field, with no checks, so values are kept exactly as
 * assigned and stay null until set. The Serializable attribute lets the .NET runtime serialize
 * instances.
 */
using System;

namespace Model
{
    /// <summary>
    /// ledgerModel 的摘要说明。
    /// </summary>
    [Serializable]
    public class ledgerModel
    {
        public ledgerModel()
        { }

        private string _code;
        /// <summary>
        /// 代码（简称）
        /// </summary>
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// The English and Chinese names are separate fields, and nothing keeps them in step.
        /// </summary>
        private string _co_e;
        /// <summary>
        /// 公司名称-英文
        /// </summary>
        public string co_e
        {
            get { return _co_e; }
            set { _co_e = value; }
        }

        private string _co_c;
        /// <summary>
        /// 公司名称-中文
        /// </summary>
        public string co_c
        {
            get { return _co_c; }
            set { _co_c = value; }
        }

        /// <summary>
        /// Each language has a single address field here; there is no second address property.
        /// </summary>
        private string _add_e1;
        /// <summary>
        /// 地址-英文
        /// </summary>
        public string add_e1
        {
            get { return _add_e1; }
            set { _add_e1 = value; }
        }

        private string _add_c1;
        /// <summary>
        /// 地址-中文
        /// </summary>
        public string add_c1
        {
            get { return _add_c1; }
            set { _add_c1 = value; }
        }

        private string _email;
        /// <summary>
        /// 电子信箱
        /// </summary>
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }

        private string _homepage;
        /// <summary>
        /// 公司网址
        /// </summary>
        public string homepage
        {
            get { return _homepage; }
            set { _homepage = value; }
        }

        private string _contact;
        /// <summary>
        /// 联系人
        /// </summary>
        public string contact
        {
            get { return _contact; }
            set { _contact = value; }
        }

        private string _tel;
        /// <summary>
        /// 电话
        /// </summary>
        public string tel
        {
            get { return _tel; }
            set { _tel = value; }
        }

        private string _fax;
        /// <summary>
        /// 传真
        /// </summary>
        public string fax
        {
            get { return _fax; }
            set { _fax = value; }
        }
    }
}
