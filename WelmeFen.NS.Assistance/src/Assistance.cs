/*
 * Wraps the site's stored procedures for news title pictures, content pictures, attachments,
 * comments, per-type fees, templates, columns and users behind the IData interface, and adds a few
 * string helpers for stripping tags, line breaks and dates. Every database method follows one
 * pattern: it builds a SqlParameter array whose names must match the procedure's parameters, calls
 * an ExecuteProcedure overload inherited from DataCore, and returns what that call yields.
 * Write-style methods return the int that comes back through the out argument. List methods fill a
 * DataSet and pass it through GetTableFromDataSet, so an empty result reaches callers as null
 * rather than as an empty table. Business and Config are empty subclasses of BizCore and
 * ConfigCore.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using WelmeFen.NS.BaseClass;

namespace WelmeFen.NS.Assistance
{
    /// <summary>
    /// Contract for the data layer, implemented by Data below; each member either runs a stored
    /// procedure or is a local string routine.
    /// </summary>
    public interface IData
    {
        //添加头条图片 2011-12-30
        int AddTitlePic(string NewsID, string PicName, string PicPath);
        /// <summary>
        /// Deletes one title picture by the picture's own ID, not by news ID.
        /// </summary>
        int DeleteTitlePic(string TitlePicID);
        /// <summary>
        /// Links title pictures to a news item; the ID list travels as one string and is not parsed
        /// here.
        /// </summary>
        int SetTitlePic(string NewsID, string TitlePicIDs);
        /// <summary>
        /// Returns null, not an empty table, when the news item has no title pictures.
        /// </summary>
        DataTable GetTitlePics(string NewsID);

        //添加内容图片 2011-12-30
        int AddContentPic(string NewsID, string PicName, string PicPath);
        /// <summary>
        /// Same one-string ID list as SetTitlePic, for content pictures.
        /// </summary>
        int SetContentPic(string NewsID, string ContentPicIDs);
        DataTable GetContentPics(string NewsID);
        int DeleteContentPic(string ContentPicID);

        //添加附件 2012-01-01
        int AddAttach(string NewsID, string AttachName, string AttachPath);
        /// <summary>
        /// Same one-string ID list, for attachments.
        /// </summary>
        int SetAttach(string NewsID, string AttachIDs);
        DataTable GetAttaches(string NewsID);
        int DeleteAttach(string AttachID);

        //添加评论 2012-01-02
        int AddComment(string newsID, string userName, string userIP, string commentText);
        int DeleteComment(string commentID);
        DataTable GetAllComments(string newsID);

        //添加投稿收费信息管理 2012-01-03
        int AddPayForType(String money, String typeID, String grade);
        int DeletePayOfType(string typemoneyID);
        /// <summary>
        /// Only the amount can be changed; the type and grade of the fee entry stay as they are.
        /// </summary>
        int UpdatePayOfType(string typemoneyID, string money);
        /// <summary>
        /// Times are passed as strings, so their format is up to the procedure.
        /// </summary>
        DataTable GetUsersFeeList(String fromTime, String toTime);
        DataTable GetPayForEachType();

        //添加系统辅助类 2012-01-04
        string OurTrim(string txt);
        /// <summary>
        /// Both OurRespace overloads keep the text between the first '&gt;' and the next '&lt;';
        /// the ref overload also returns the cut-off tags.
        /// </summary>
        string OurRespace(string txt);
        string OurRespace(string txt, ref string ltxt, ref string rtxt);
        /// <summary>
        /// Expects a string that Convert.ToDateTime can parse.
        /// </summary>
        string TrimTime(string txt);

        //添加模板处理 2012-01-04
        int AddTemplate(string typeID, string path, string name);
        int DeleteTemplate(string TemplateID);
        /// <summary>
        /// Returns null when there are no templates at all.
        /// </summary>
        DataTable GetTemplateList();
        DataTable GetTemplateListByTypeName(string TypeName);
        string GetPathByTemplateName(string TemplateName);

        //添加栏目处理 2012-01-04
        int AddType(string Name);
        int DeleteType(string ID);
        int UpdateType(string ID, string Name);
        DataTable GetTypeListAll();
        /// <summary>
        /// Returns the ID as text even though the procedure yields an int.
        /// </summary>
        string GetTypeIDByTypeName(string typeName);

        //添加用户处理 2012-01-04
        int RegisterNewUser(string userName, string userNickName, string userPwd, string userEmail, string userAccess);
        int IsExistsUser(string userName);
        string GetUserNameByUserID(string userID);
        string GetUserIDByUserName(string userName);
        int UpdateUserPwd(string userID, string oldPwd, string userPwd);
        int SetUserPwd(string userID, string userPwd);
        /// <summary>
        /// The result code comes straight from the login procedure; its meaning is defined there.
        /// </summary>
        int UserLogin(string userName, string userPwd);
        int SetUserAccess(string userID, string userAccess);
        int SetUserInfo(string userID, string userName, string userEmail);
        int SetUserName(string userID, string userName);
    }

    // 数据操作类
    public class Data : DataCore, IData
    {
        #region 构造函数

        /// <summary>
        /// Does nothing itself; any setup comes from the DataCore constructor.
        /// </summary>
        public Data()
        {
        }

        #endregion

        #region 头条图片管理

        //添加头条图片
        public int AddTitlePic(string NewsID, string PicName, string PicPath)
        {
            // No argument is validated here; empty or null strings go straight to the procedure.
            SqlParameter[] s = new SqlParameter[]{
		    new SqlParameter("@NewsID",NewsID),
            new SqlParameter("@PicName",PicName),
            new SqlParameter("@PicPath",PicPath)
            };
            int rtn;
            // rtn holds whatever int the procedure call reports; this method passes it on without
            // interpreting it.
            this.ExecuteProcedure("Proc_NS_TitlePicture_AddTitlePic", s, out rtn);
            return rtn;
        }

        //删除某个头条图片
        public int DeleteTitlePic(string TitlePicID)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@TitlePicID",TitlePicID)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_TitlePicture_DeleteTitlePic", s, out rtn);
            return rtn;
        }

        //根据新闻ID，将该新闻的头条图片ID设置进去
        public int SetTitlePic(string NewsID, string TitlePicIDs)
        {
            // The ID list is bound as a single string value, so any splitting is up to the
            // procedure.
            SqlParameter[] s = new SqlParameter[]{
		    new SqlParameter("@NewsID",NewsID),
            new SqlParameter("@TitlePicIDs",TitlePicIDs)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_TitlePicture_SetTitlePic", s, out rtn);
            return rtn;
        }

        //根据新闻ID，获取该新闻中的所有头条图片
        public DataTable GetTitlePics(string NewsID)
        {
            // A fresh DataSet is filled by reference; GetTableFromDataSet may dispose it and null
            // this local when no rows come back.
            DataSet ds = new DataSet();
            SqlParameter[] s = new SqlParameter[]{
		    new SqlParameter("@NewsID",NewsID),
            };
            this.ExecuteProcedure("Proc_NS_TitlePicture_GetTitlePics", s, ref ds);
            // Index 0 selects the first result set; a null return means no rows.
            return this.GetTableFromDataSet(ref ds, 0);
        }

        #endregion
        #region 内容图片管理

        //添加内容图片
        public int AddContentPic(string NewsID, string PicName, string PicPath)
        {
            SqlParameter[] s = new SqlParameter[]{
		    new SqlParameter("@NewsID",NewsID),
            new SqlParameter("@PicName",PicName),
            new SqlParameter("@PicPath",PicPath)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_ContentPicture_AddContentPic", s, out rtn);
            return rtn;
        }

        //根据新闻ID，将该新闻的内容图片ID设置进去
        public int SetContentPic(string NewsID, string ContentPicIDs)
        {
            // ContentPicIDs is sent unparsed, as one string.
            SqlParameter[] s = new SqlParameter[]{
		    new SqlParameter("@NewsID",NewsID),
            new SqlParameter("@ContentPicIDs",ContentPicIDs)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_ContentPicture_SetContentPic", s, out rtn);
            return rtn;
        }

        //根据新闻ID，获取该新闻中的所有内容图片
        public DataTable GetContentPics(string NewsID)
        {
            DataSet ds = new DataSet();
            SqlParameter[] s = new SqlParameter[]{
		    new SqlParameter("@NewsID",NewsID),
            };
            this.ExecuteProcedure("Proc_NS_ContentPicture_GetContentPics", s, ref ds);
            return this.GetTableFromDataSet(ref ds, 0);
        }

        //删除某个内容图片
        public int DeleteContentPic(string ContentPicID)
        {
            // The ID is bound to @ContentPicID; the SQL parameter name is what the procedure
            // matches on.
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@ContentPicID",ContentPicID)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_ContentPicture_DeleteContentPic", s, out rtn);
            return rtn;
        }
        #endregion
        #region 附件管理
        //添加附件
        public int AddAttach(string NewsID, string AttachName, string AttachPath)
        {
            SqlParameter[] s = new SqlParameter[]{
		    new SqlParameter("@NewsID",NewsID),
            new SqlParameter("@AttachName",AttachName),
            new SqlParameter("@AttachPath",AttachPath)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_Attach_AddAttach", s, out rtn);
            return rtn;
        }

        //根据新闻ID，将该新闻的附件ID设置进去
        public int SetAttach(string NewsID, string AttachIDs)
        {
            SqlParameter[] s = new SqlParameter[]{
		    new SqlParameter("@NewsID",NewsID),
            new SqlParameter("@AttachIDs",AttachIDs)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_Attach_SetAttach", s, out rtn);
            return rtn;
        }

        //根据新闻ID，获取该新闻中的所有附件
        public DataTable GetAttaches(string NewsID)
        {
            DataSet ds = new DataSet();
            SqlParameter[] s = new SqlParameter[]{
		    new SqlParameter("@NewsID",NewsID),
            };
            this.ExecuteProcedure("Proc_NS_Attach_GetAttaches", s, ref ds);
            return this.GetTableFromDataSet(ref ds, 0);
        }

        //删除某个附件
        public int DeleteAttach(string AttachID)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@AttachID",AttachID)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_Attach_DeleteAttach", s, out rtn);
            return rtn;
        }
        #endregion
        #region 评论管理

        //添加评论
        public int AddComment(string newsID, string userName, string userIP, string commentText)
        {
            // userIP and commentText are stored as received; nothing here checks their length or
            // format.
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@newsID",newsID),
                new SqlParameter("@userName",userName),
                new SqlParameter("@userIP",userIP),
                new SqlParameter("@commentText",commentText),
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_Comment_AddComment", s, out rtn);
            return rtn;
        }

        //删除某个评论
        public int DeleteComment(string commentID)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@commentID",commentID)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_Comment_DeleteComment", s, out rtn);
            return rtn;
        }

        //根据新闻ID，获取该新闻中的所有评论
        public DataTable GetAllComments(string newsID)
        {
            DataSet ds = new DataSet();
            SqlParameter[] s = new SqlParameter[]{
		    new SqlParameter("@NewsID",newsID),
            };
            this.ExecuteProcedure("Proc_NS_Comment_GetAllComments", s, ref ds);
            return this.GetTableFromDataSet(ref ds, 0);
        }
        #endregion

        #region 投稿收费信息管理


        //添加某投稿类型的收费信息
        public int AddPayForType(String money, String typeID, String grade)
        {
            // money and grade are sent as strings, so any conversion to numbers happens on the
            // server side.
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@money",money),
                new SqlParameter("@typeID",typeID),
                new SqlParameter("@grade",grade)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_TypeMoney_AddPayForType", s, out rtn);
            return rtn;
        }

        //删除投稿类型收费信息
        public int DeletePayOfType(string typemoneyID)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@typemoneyID",typemoneyID)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_TypeMoney_DeletePayOfType", s, out rtn);
            return rtn;
        }

        //修改投稿类型收费信息
        public int UpdatePayOfType(string typemoneyID, string money)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@typemoneyID",typemoneyID),
                new SqlParameter("@money",money)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_TypeMoney_UpdatePayOfType", s, out rtn);
            return rtn;
        }

        //获取投稿收费信息列表（两个时间之间审核通过的稿件，每个作者的稿件数与稿费）
        public DataTable GetUsersFeeList(String fromTime, String toTime)
        {
            DataSet ds = new DataSet();
            // Both bounds go as strings and are parsed by the server, so a malformed time fails in
            // the procedure call.
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@fromTime",fromTime),
                new SqlParameter("@toTime",toTime)
            };
            this.ExecuteProcedure("Proc_NS_TypeMoney_GetUsersFeeList", s, ref ds);
            return this.GetTableFromDataSet(ref ds, 0);
        }

        //获取各种投稿类型的收费信息列表
        public DataTable GetPayForEachType()
        {
            DataSet ds = new DataSet();
            // null stands for a procedure that takes no parameters.
            this.ExecuteProcedure("Proc_NS_TypeMoney_GetPayForEachType", null, ref ds);
            return this.GetTableFromDataSet(ref ds, 0);
        }

        
        #endregion

        #region 系统辅助类
        //删除字符串两端回车符号
        public string OurTrim(string txt)
        {
            // Only carriage returns and line feeds are trimmed; spaces and tabs stay. A null txt
            // throws NullReferenceException.
            return txt.Trim('\r', '\n');
        }
        //去除字符串前后的标签，取标签中的文字
        public string OurRespace(string txt)
        {
            // Text with no '<' comes back unchanged. Example: "<b>Hi</b>" becomes "Hi</b>" after
            // the first cut and "Hi" after the second.
            if (txt.IndexOf('<') >= 0)
            {
                int idx = txt.IndexOf(">");
                // If there is no '>', idx is -1, and this Substring keeps the whole string.
                txt = txt.Substring(idx + 1, txt.Length - idx - 1);
                idx = txt.IndexOf("<");
                // If '<' is at the start or is missing, there is no trailing tag to cut. For
                // example, "<p>" becomes an empty string and is returned here.
                if (idx <= 0) return txt;
                txt = txt.Substring(0, idx);
            }
            return txt;
        }

        /// <summary>
        /// 取标签中的文字，前面的标签放入ltxt，后面的标签放入rtxt
        /// </summary>
        public string OurRespace(string txt, ref string ltxt, ref string rtxt)
        {
            // Follows the same steps as the one-argument overload, but writes back the cut-off
            // pieces: for "<b>Hi</b>", ltxt becomes "<b>", rtxt becomes "</b>" and the result is
            // "Hi".
            if (txt.IndexOf('<') >= 0)
            {
                int idx = txt.IndexOf(">");
                // Unlike the other overload, a missing '>' or one at position 0 returns the input
                // untouched, and ltxt and rtxt keep the values the caller passed in.
                if (idx <= 0) return txt;
                ltxt = txt.Substring(0, idx + 1);
                txt = txt.Substring(idx + 1, txt.Length - idx - 1);
                idx = txt.IndexOf("<");
                // With no trailing tag, ltxt has already been set but rtxt keeps its incoming
                // value.
                if (idx <= 0) return txt;
                rtxt = txt.Substring(idx, txt.Length - idx);
                txt = txt.Substring(0, idx);
            }
            return txt;
        }

        //时间只留月日，如(2-14)
        public string TrimTime(string txt)
        {
            // Parsing uses the current culture, and "M-d" drops leading zeros, so "2012-01-04"
            // gives "(1-4)". A null string yields DateTime.MinValue and "(1-1)"; an unparsable
            // string throws FormatException.
            return "(" + Convert.ToDateTime(txt).ToString("M-d") + ")";
        }

        #endregion

        #region 模板管理

        //添加新模板
        public int AddTemplate(string typeID, string path, string name)
        {
            // path and name bind to @templatePath and @templateName, not to names that match the
            // C# parameters.
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@typeID",typeID),
                new SqlParameter("@templatePath",path),
                new SqlParameter("@templateName",name)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_Template_AddTemplate", s, out rtn);
            return rtn;
        }

        //删除某模板
        public int DeleteTemplate(string TemplateID)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@TemplateID",TemplateID)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_Template_DeleteTemplate", s, out rtn);
            return rtn;
        }

        //获取所有模板
        public DataTable GetTemplateList()
        {
            DataSet ds = new DataSet();
            // No parameters are needed, so null is passed instead of an array.
            this.ExecuteProcedure("Proc_NS_Template_GetTemplateList", null, ref ds);
            return this.GetTableFromDataSet(ref ds, 0);
        }

        //获取某模板类型下的模板
        public DataTable GetTemplateListByTypeName(string TypeName)
        {
            DataSet ds = new DataSet();
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@TypeName",TypeName)
                };
            // Returns null when the type name matches no templates.
            this.ExecuteProcedure("Proc_NS_Template_GetTemplateListByTypeName", s, ref ds);
            return this.GetTableFromDataSet(ref ds, 0);
        }

        //通过模板名称获取模板路径
        public string GetPathByTemplateName(string TemplateName)
        {
            // 输出参数放在最后，ExecuteProcedure 返回它的值；没有该模板时为 null
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@TemplateName",TemplateName),
                new SqlParameter("@TemplatePath",SqlDbType.NVarChar,255)
            };
            // The direction must be set before the call so the procedure can fill the value; the
            // size of 255 caps the length of the path that can come back.
            s[1].Direction = ParameterDirection.Output;
            // The as cast yields null for DBNull or any other non-string result instead of
            // throwing.
            return this.ExecuteProcedure("Proc_NS_Template_GetPathByTemplateName", s) as string;
        }

        #endregion

        #region 栏目管理

        //增加一个栏目
        public int AddType(string Name)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@typeName",Name)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_Type_AddType", s, out rtn);
            return rtn;
        }

        //删除某栏目
        public int DeleteType(string ID)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@typeID",ID)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_Type_DeleteType", s, out rtn);
            return rtn;
        }

        //修改某栏目
        public int UpdateType(string ID, string Name)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@typeID",ID),
                new SqlParameter("@typeName",Name)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_Type_UpdateType", s, out rtn);
            return rtn;
        }

        //获取全部栏目
        public DataTable GetTypeListAll()
        {
            DataSet ds = new DataSet();
            // Parameterless procedure, so the array argument is null.
            this.ExecuteProcedure("Proc_NS_Type_GetTypeListAll", null, ref ds);
            return this.GetTableFromDataSet(ref ds, 0);
        }

        //通过栏目名称获取栏目ID
        public string GetTypeIDByTypeName(string typeName)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@typeName",typeName)
                };
            int rtn;
            this.ExecuteProcedure("Proc_NS_Type_GetTypeIDByTypeName", s, out rtn);
            // A string is always returned, so an unknown name shows up as whatever number the call
            // reports, never as null.
            return rtn.ToString();
        }
        #endregion

        #region 用户管理


        //注册新用户
        public int RegisterNewUser(string userName, string userNickName, string userPwd, string userEmail, string userAccess)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@userName",userName),
                new SqlParameter("@userNickName",userNickName),
                new SqlParameter("@userPwd",userPwd),
                new SqlParameter("@userEmail",userEmail),
                new SqlParameter("@userAccess",userAccess)
            };
            int rtn;
            // The result code of the add procedure is returned unchanged; this method does not
            // check for duplicate names itself.
            this.ExecuteProcedure("Proc_NS_User_AddUser", s, out rtn);
            return rtn;
        }
        //是否存在某用户名的用户
        public int IsExistsUser(string userName)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@userName",userName)
                };
            int rtn;
            // Returns an int rather than a bool; the procedure decides which values mean present
            // or absent.
            this.ExecuteProcedure("Proc_NS_User_IsExistsUser", s, out rtn);
            return rtn;
        }

        //通过用户ID获取用户名
        public string GetUserNameByUserID(string userID)
        {
            // 输出参数放在最后，ExecuteProcedure 返回它的值；没有该用户时为 null
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@userID",userID),
                new SqlParameter("@userName",SqlDbType.NVarChar,50)
                };
            // The output direction is set before executing, and the name that comes back is
            // limited to 50 characters.
            s[1].Direction = ParameterDirection.Output;
            return this.ExecuteProcedure("Proc_NS_User_GetUserNameByUserID", s) as string;
        }

        //通过用户名获取用户ID
        public string GetUserIDByUserName(string userName)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@userName",userName)
                };
            int rtn;
            this.ExecuteProcedure("Proc_NS_User_GetUserIDByUserName", s, out rtn);
            // The int result is turned into text, so the caller gets a number string even when no
            // user matches.
            return rtn.ToString();
        }
        
        //修改用户密码
        public int UpdateUserPwd(string userID, string oldPwd, string userPwd)
        {
            // 旧密码不对时不修改，返回 0
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@userID",userID),
                new SqlParameter("@oldPwd",oldPwd),
                new SqlParameter("@userPwd",userPwd)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_User_UpdateUserPwd", s, out rtn);
            return rtn;
        }

        //设置用户密码
        public int SetUserPwd(string userID, string userPwd)
        {
            // Sets the password without checking the old one, unlike UpdateUserPwd.
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@userID",userID),
                new SqlParameter("@userPwd",userPwd)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_User_SetUserPwd", s, out rtn);
            return rtn;
        }
        //判断用户登陆信息
        public int UserLogin(string userName, string userPwd)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@userName",userName),
                new SqlParameter("@userPwd",userPwd)
            };
            int rtn;
            // The procedure's code is passed on unchanged; this layer makes no login decision of
            // its own.
            this.ExecuteProcedure("Proc_NS_User_UserLogin", s, out rtn);
            return rtn;
        }

        //设置用户权限
        public int SetUserAccess(string userID, string userAccess)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@userID",userID),
                new SqlParameter("@userAccess",userAccess)
            };
            int rtn;
            // The procedure name does not follow the method's Set naming, so look for ActiveUser
            // when tracing this call in the database.
            this.ExecuteProcedure("Proc_NS_User_ActiveUser", s, out rtn);
            return rtn;
        }

        //设置用户姓名和邮箱信息
        public int SetUserInfo(string userID, string userName, string userEmail)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@userID",userID),
                new SqlParameter("@userName",userName),
                new SqlParameter("@userEmail",userEmail)
            };
            int rtn;
            // Updates both name and e-mail in one call; SetUserName below changes the name alone.
            this.ExecuteProcedure("Proc_NS_User_SetUserInfo", s, out rtn);
            return rtn;
        }
        //设置用户姓名
        public int SetUserName(string userID, string userName)
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@userID",userID),
                new SqlParameter("@userName",userName)
            };
            int rtn;
            this.ExecuteProcedure("Proc_NS_User_SetUserName", s, out rtn);
            return rtn;
        }
        #endregion

        #region private funciton

        /// <summary>
        /// Turns a filled DataSet into the table that callers see. ds is passed by reference so the
        /// no-rows branch can dispose it and clear the caller's variable.
        /// </summary>
        private DataTable GetTableFromDataSet(ref DataSet ds, int index)
        {
            if (ds == null)
            {
                return null;
            }
            // The order of the checks matters: the Count test stops Tables[index] from being read
            // on an empty set. A table with zero rows is reported as null, the same as no table at
            // all.
            if (ds.Tables.Count == 0 || ds.Tables[index] == null || ds.Tables[index].Rows.Count == 0)
            {
                // The DataSet is disposed only here; when rows exist, the table is returned and
                // its DataSet stays alive.
                ds.Dispose();
                ds = null;
                return null;
            }
            // The returned table still belongs to the DataSet filled by the caller.
            return ds.Tables[index];
        }
        #endregion
    }
    //业务操作类
    public interface IBusiness
    {
    }

    /// <summary>
    /// Empty subclass; all behaviour comes from BizCore.
    /// </summary>
    public class Business : BizCore, IBusiness
    {
        public Business()
        {
        }
    }

    public interface IConfig
    {
    }

    /// <summary>
    /// Empty subclass; all behaviour comes from ConfigCore.
    /// </summary>
    public class Config : ConfigCore, IConfig
    {
        public Config()
        {
        }
    }
}
