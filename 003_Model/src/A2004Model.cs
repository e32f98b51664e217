/*
 * Carries three values for one material type: the type code, its unit of measure and an integer
 * flag. The class only stores what callers assign, and it is marked serializable.
 */
using System;
namespace Model
{
    /// <summary>
    /// A2004Model
    /// </summary>
    [Serializable]
    public class A2004Model
    {
        public A2004Model()
        { }
        #region Model
        private string _mat_type;
        private string _uom;
        /// <summary>
        /// This flag is stored as an Int32 rather than a bool, so it reads 0 until a caller sets
        /// it.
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
