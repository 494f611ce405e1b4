/*
 * Runs user-administration stored procedures through the Assistance.Data base class. One procedure
 * disables a user by name and returns its int result. The other lists users filtered by access
 * level and name, and gives back a table or null.
 */
using System.Data.SqlClient;
using WelmeFen.NS.Assistance;
using System.Data;

namespace WelmeFen.NS.News.Import
{
    /// <summary>
    /// 2005/02/15
    /// 2005/03/07
    /// </summary>
    public class User : WelmeFen.NS.Assistance.Data
    {
        /// <summary>
        /// 禁用用户
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <returns></returns>
        public int ForbiddenUser(string userName)
        {
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@userName",userName)
            };
            int result = 0;
            // The procedure's int output is returned unchanged, so its meaning is set by the
            // procedure.
            ExecuteProcedure("Proc_NS_User_ForbiddenUser", param, out result);
            return result;
        }

        /// <summary>
        /// 获取用户列表
        /// </summary>
        /// <param name="access">管理员权限(1为超级管理员，2为一般管理员，3为普通用户)</param>
        /// <param name="userName">用户名(空字符串表示获取所有用户)</param>
        /// <returns>用户列表(DataTable)</returns>
        public DataTable GetUserList(string access, string userName)
        {
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@Access",access),
                new SqlParameter("@userName",userName)
            };
            DataSet ds = new DataSet();
            ExecuteProcedure("Proc_NS_User_GetUserList", param, ref ds);
            // No tables or no rows both yield null, so callers must check for null before reading
            // rows.
            if (ds != null && (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0))
            {
                ds.Dispose();
                ds = null;
                return null;
            }
            else
            {
                // Only the first table is returned, even if the procedure produces more.
                return ds.Tables[0];
            }
        }
    }
}
