/*
 * Holds one menu node: its id, Chinese and English captions, parent id, sort order, program code,
 * remark, a parameter value and a privilege code. Nodes are tied to a parent through p_menuid,
 * which holds another node's menu_id, and order_id gives the position. The class only stores these
 * values and checks none of them.
 */
using System;

namespace Model
{
    [Serializable]
    public class sys_menuModel
    {
        public sys_menuModel()
        { }

        /// <summary>
        /// Starts at 0 until it is assigned.
        /// </summary>
        private int _menu_id;
        public int menu_id
        {
            get { return _menu_id; }           
            set { _menu_id = value; }
        }

        private string _menu_text;
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string menu_text
        {
            get { return _menu_text; }            
            set { _menu_text = value; }
        }

        private string _menu_text_e;
        /// <summary>
        /// 菜单名称(英文)
        /// </summary>
        public string menu_text_e
        {
            get { return _menu_text_e; }
            set { _menu_text_e = value; }
        }

        /// <summary>
        /// A plain int, so a node with no parent cannot hold null; an unset value reads 0.
        /// </summary>
        private int _p_menuid;
        /// <summary>
        /// 父节点ID
        /// </summary>
        public int p_menuid
        {
            get { return _p_menuid; }            
            set { _p_menuid = value; }
        }

        private int _order_id;
        /// <summary>
        /// 排列顺序
        /// </summary>
        public int order_id
        {
            get { return _order_id; }            
            set { _order_id = value; }
        }

        private string _prog_code;
        /// <summary>
        /// 代码区
        /// </summary>
        public string prog_code
        {
            get { return _prog_code; }            
            set { _prog_code = value; }
        }

        private string _remark;
        /// <summary>
        /// 说明
        /// </summary>
        public string remark
        {
            get { return _remark; }            
            set { _remark = value; }
        }

        /// <summary>
        /// para_value and privi_code have no description; both are plain strings, stored as given.
        /// </summary>
        private string _para_value;
        public string para_value
        {
            get { return _para_value; }
            set { _para_value = value; }
        }

        private string _privi_code;
        public string privi_code
        {
            get { return _privi_code; }
            set { _privi_code = value; }
        }
    }
}
