using System;
namespace Model
{
    /// <summary>
    /// A2004Model
    /// </summary>
    [Serializable]
    public class A2004Model
    {
        /// <summary>
        /// The three fields are declared together above their properties inside the region.
        /// </summary>
        public A2004Model()
        { }
        #region Model
        private string _mat_type;
        private string _uom;
        /// <summary>
        /// Non-nullable, so it defaults to 0; the comment reads it as a flag, but any integer is
        /// accepted.
        /// </summary>
        private Int32 _is_int;
        /// <summary>
        /// 物料类型
        /// </summary>
        public string mat_type
        {
            set { _mat_type = value; }
            get { return _mat_type; }
        }
        /// <summary>
        /// 计量单位
        /// </summary>
        public string uom
        {
            set { _uom = value; }
            get { return _uom; }
        }
        /// <summary>
        /// 完成品出库是否换行
        /// </summary>
        public Int32 is_int
        {
            set { _is_int = value; }
            get { return _is_int; }
        }
        #endregion Model
    }
}
