/*
 * Defines the menu-edit, navigator-button and form-state enumerations, plus static session values
 * that any code can read or overwrite as process-wide state. It also has three methods that read
 * settings from the application config's appSettings section.
 */
using System.Configuration;

namespace Model
{
    public enum MenuOprateEnum
    {
        /// <summary>
        /// 添加子菜单
        /// </summary>
        AddChild = 1,        
        /// <summary>
        /// 添加兄弟菜单
        /// </summary>
        AddBrother = 2,
        /// <summary>
        /// 插入兄弟菜单
        /// </summary>
        InsertBrother = 3,
        /// <summary>
        /// 编辑菜单
        /// </summary>
        EditMenu = 4,
        /// <summary>
        /// 显示菜单
        /// </summary>
        DisplayMenu = 5
    }

    /// <summary>
    /// 更改主界面指示按钮可见性及生效
    /// </summary>
    public enum NavigatorButtonEnum
    {
        TOP = 1,
        PREV = 2,
        NEXT = 3,
        BOTTOM = 4,
        BROWSE = 5,
        CURR = 6
    }

    /// <summary>
    /// 窗体状态
    /// </summary>
    public enum FormState
    {
        /// <summary>
        /// The values are explicit, so stored or compared numbers stay fixed. Other jumps to 99,
        /// and no named member has 4 to 98.
        /// </summary>
        Init = 0,
        Normal = 1,
        Add = 2,
        Edit = 3,
        Other = 99,
    }

    public class SysComm
    {
        public static string sys_role = "";        
        /// <summary>
        /// Set once, when the class is first used, by reading the config. Later config changes are
        /// not picked up, and a missing AdminRoleName key leaves it null.
        /// </summary>
        public static string AdminRoleName = getAdminRoleName();
        public static string sys_ledger = "";//当前账套
        public static string sys_pdtline = "";//当前产品线
        public static string sys_ledger_e = "";//当前账套(英文)
        /// <summary>
        /// Has no initializer, so it is null until set, unlike the fields around it, which start as
        /// empty strings.
        /// </summary>
        public static string sys_uid; //当前用户账号
        public static string sys_UserName = "";//当前用户姓名
        public static string sys_language = "zh";//当前语言

        /// <summary>
        /// 返回AdminRole中设置的角色名
        /// </summary>
        /// <returns></returns>
        public static string getAdminRoleName()
        {
            return ConfigurationManager.AppSettings["AdminRoleName"];
        }

        /// <summary>
        /// Reads DateFormatSet on every call with no caching, and returns null when the key is
        /// absent.
        /// </summary>
        public static string GetDateFormat()
        {
            return ConfigurationManager.AppSettings["DateFormatSet"];
        }

        public static string GetDateTimeFormat()
        {
            return ConfigurationManager.AppSettings["DateTimeFormatSet"];
        }

    }
}
