/*
 * Holds a user's name, password and access level as plain properties; the string getters return
 * fixed fallback text when the stored value is null.
 */
namespace WelmeFen.NS.News.Import
{
    /// <summary>
    /// 用户结构体，用于用户登录时并存储在session中.目前使用的比较简单,如果需要添加字段需要修改login方法
    /// </summary>
    public class UserObject
    {
        public UserObject()
        {
        }
        //---------------------------------------------
        public UserObject(string userName,string userPwd,int userAccess)
        {
            this.UserName = userName;
            this.UserPwd = userPwd;
            this.UserAccess = userAccess;
        }

        private string userName;
        private string userPwd;
        private int userAccess;

        //--------------------------------------------------
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get
            {
                // A null name reads as "demo_user", so this getter never returns null.
                return userName == null ? "demo_user" : userName;
            }
            set
            {
                userName = value;
            }
        }
        /// <summary>
        /// 用户密码
        /// </summary>
        public string UserPwd
        {
            get
            {
                // A null password reads as the four-letter text "null", not as a null reference.
                return userPwd == null ? "null" : userPwd;
            }
            set
            {
                userPwd = value;
            }
        }
        /// <summary>
        /// 管理员权限：1，超级管理员；2，一般管理员；3，普通用户
        /// </summary>
        public int UserAccess
        {
            get
            {
                // Reads 0 when never set, which is outside the documented range of 1 to 3.
                return userAccess;
            }
            set
            {
                userAccess = value;
            }
        }
    }
}
