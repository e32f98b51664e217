/*
 * Pairs one user account with one program code as a single favourites entry. Both strings start
 * null and are only stored and returned.
 */
namespace Model
{
    /// <summary>
    /// 个人收藏夹表Model
    /// </summary>
    public class User_favoritesModel
    {
        public User_favoritesModel() { }

        private string _user_id;
        /// <summary>
        /// 域帐号
        /// </summary>
        public string user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        private string _prog_id;
        /// <summary>
        /// 程序代码
        /// </summary>
        public string prog_id
        {
            get { return _prog_id; }
            set { _prog_id = value; }
        }
    }
}
